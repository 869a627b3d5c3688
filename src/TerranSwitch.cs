using UnityEngine;

public class TerranSwitch : MonoBehaviour {
	public GameObject terran;
	public GameObject terran2;
	/// <summary>
	/// A static flag that survives scene loads; it picks which of the two terrain objects is kept.
	/// </summary>
	public static bool terranswich;

	// Use this for initialization
	void Awake () {
		// When the flag is true the first terrain is removed; otherwise the second one is.
		if(terranswich == true)
		{
			Destroy(terran.gameObject);
		}
		else
		{
			Destroy(terran2.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
