using UnityEngine;

/// <summary>
/// No members.
/// </summary>
public class PuseMenuScript : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
