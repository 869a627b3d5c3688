/*
 * Pushes the object left every physics step; in challenge mode, 10 gates give a speed of 2.7.
 */
using UnityEngine;

public class MoveObj : MonoBehaviour {
	private float speed = 1;

	void Awake(){
		if (BardFly.challengeMode) {
			speed = 2.2f + BardFly.GateCount * 0.05f;
			print (speed);
		} else {
			speed = 1;
		}
	}
	void FixedUpdate ()
	{
		GetComponent<Rigidbody> ().velocity = -Vector2.right * speed;
	}
}
