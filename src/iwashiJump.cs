using UnityEngine;

public class iwashiJump : MonoBehaviour {
	public bool jumprequest = false;
	public float power = 2f;
	// Use this for initialization
	void Start () {
		jumprequest = false;
	}
	
	// Update is called once per frame
	void Update () {
		// The press is stored here and used in FixedUpdate, so a press between physics steps is
		// not lost.
		if (Input.GetButtonDown ("Fire1")) {
			jumprequest = true;
		}
	}

	void FixedUpdate(){
		if (jumprequest) {
			jumprequest = false;
			GetComponent<Rigidbody> ().velocity = new Vector3 (0, power, 0);
		}
	}
}
