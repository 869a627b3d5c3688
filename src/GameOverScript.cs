/*
 * Hides its text at Start; End shows it and freezes time, after which a Fire1 press reloads the
 * current level.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour {

		private bool overflag;

		void Start () {
				overflag = false;
				gameObject.GetComponent<UnityEngine.UI.Text>().enabled = false;
		}
		
		// Update is called once per frame
		void Update () {
				
				// Input is still read while timeScale is 0.
				if (overflag && Input.GetButtonDown ("Fire1")) {
						Application.LoadLevel (Application.loadedLevel);
				}
		}
		public void End(){
				gameObject.GetComponent<UnityEngine.UI.Text> ().enabled = true;
						overflag = true;
						Time.timeScale = 0f;
		}
}
