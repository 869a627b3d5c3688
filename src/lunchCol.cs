using UnityEngine;

public class lunchCol : MonoBehaviour {
	public GameObject fortress;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Passes collisions from this part up to the fortress, so hitting the child counts as hitting
	/// the fortress.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		fortress.SendMessage("OnCollisionEnter", collision);
	}
}
