/*
 * Counts and sounds player hits on an obstacle, and in challenge mode offsets its spawn height by
 * the elapsed time.
 */
using UnityEngine;

public class HitSound : MonoBehaviour {
	public static int hitcount;
	// Use this for initialization
	void Start () {
		if (BardFly.challengeMode) {
			Vector3 pos = transform.position;
			float time = BardFly.timescore;
			// The cap at 80 limits the offset to 0.8; for example, 50 seconds moves it 0.5.
			if (time > 80f) {
				time = 80;
			}

			if (transform.name == "DokanDown") {
				pos.y += time / 100;
			} else {
				pos.y -= time / 100;
			}
				
			transform.position = pos;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.tag == "Player") {
			hitcount++;
			GetComponent<AudioSource> ().Play ();
		}
	}
}
