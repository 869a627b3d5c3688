using UnityEngine;
using UnityEngine.UI;

public class OptionScript : MonoBehaviour {
	private float time = 0;
	
	//bgm switi between on and off
	public static bool bgmflag;

	// Use this for initialization
	void Start () {
		time = 0;
		// The label shows the current pause-menu setting and what choosing it will switch it to.
		if (cannon.isPause) {
			GameObject.Find ("menuText").GetComponent<Text>().text = "現在：ポーズメニューオン\nポーズメニューをオフに";
		} else {
			GameObject.Find ("menuText").GetComponent<Text>().text = "現在：ポーズメニューオフ\nポーズメニューをオンに";
		}

	}
	
	// Update is called once per frame
	void Update () {
	
		time += Time.deltaTime;
		// The cursor moves to the next option every 2 seconds and wraps after 6; the choice
		// follows the same windows.
		if (0<=time && time<2) {
			transform.localPosition = new Vector3(-255f,50f,0f);
		} else if (2<=time && time<4) {
			transform.localPosition = new Vector3(-255f,-50f,0f);
		} else if(4<=time && time<6) {
			transform.localPosition = new Vector3(-255f,-170f,0f);
		} else {
			// Resetting here moves the cursor back to the first option, which a release in this
			// frame picks.
			time = 0;
			transform.localPosition = new Vector3(-255f,50f,0f);
		}
		
		if (Input.GetButtonUp ("Fire1")) {
		
			GetComponent<AudioSource> ().Play ();
			
			
			if (0<=time && time<2) {
				cannon.isPause = !cannon.isPause;
				print (cannon.isPause);
				// Reloading the scene makes the label show the new setting.
				Application.LoadLevel (Application.loadedLevel);
			} else if (2<=time && time<4) {
				// bgmflag false means music plays; bgmswitch reads this on scene load.
				bgmflag = false;
				print (bgmflag);
				Application.LoadLevel (0);
			} else if (4<=time && time<6) {
				bgmflag = true;
				print (bgmflag);
				Application.LoadLevel (0);
			}
		}
		if (Input.GetKey (KeyCode.Escape)) {
			Application.Quit();
		}
	}
}
