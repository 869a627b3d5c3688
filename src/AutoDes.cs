using UnityEngine;

public class AutoDes : MonoBehaviour {
	float time;
	public float timer = 30.0f;
	// Use this for initialization
	void Start () {
		time = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;

		// Destroys once elapsed time exceeds timer, e.g. 30 seconds after Start.
		if (timer < time) {
			Destroy (gameObject);
		}
	}
}
