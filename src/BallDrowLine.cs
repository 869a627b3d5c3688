/*
 * Both Start and Update are empty, so the component does nothing.
 */
using UnityEngine;

public class BallDrowLine : MonoBehaviour {
	
		void Start () {
				
		}
		void Update () {
		
		}
}
