/*
 * Once the object falls below y -5 or leaves x ±60, spawns its prefab at height 50 with an integer
 * x from -20 to 19 and destroys itself.
 */
using UnityEngine;

public class CreatePreFab : MonoBehaviour {

		public GameObject prefab;

		private float time;

		public const float DELETE_Y_POS = -5.0f;
		public const float DELETE_X_POS = 60.0f;

		void Start () {
	
		}
		
		void Update () {
			if(transform.position.y < DELETE_Y_POS ||transform.position.x >DELETE_X_POS || transform.position.x < -DELETE_X_POS) {

				Instantiate(prefab, new Vector3(Random.Range(-20,20),50,0),Quaternion.identity);
				Destroy(this.gameObject);
			}
		}
}
