using UnityEngine;

public class ParticleDestroy : MonoBehaviour {
		public float timer = 5f;
		private ParticleSystem _particle;
		private float time;
		// Use this for initialization
		void Start () {
				time = 0;
		}
		
		// Update is called once per frame
		void Update () {
				time += Time.deltaTime;
				// Uses scaled time, so the countdown stops while timeScale is 0.
				if (time > timer) {
						Destroy (gameObject);
				}
		}
}
