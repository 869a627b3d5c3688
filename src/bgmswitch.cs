using UnityEngine;

public class bgmswitch : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// false means music on, so the default false leaves music playing.
		if (OptionScript.bgmflag == false) {
			GetComponent<AudioSource>().Play();
		} else {
			GetComponent<AudioSource>().Stop();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
