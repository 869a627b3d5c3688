/*
 * Runs a pause menu whose arrow alternates between two choices every two seconds. The timing uses
 * real time because PauseStart sets Time.timeScale to 0. Pressing Fire1 while the arrow is on the
 * first choice calls PauseEnd, which restores the time scale, hides the four menu graphics and
 * updates cannon's pause fields. Releasing Fire1 on the second choice loads level 0. PauseStart
 * depends on Start having cached the audio source and graphics.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseScript : MonoBehaviour {
	private AudioSource _audio;

	private Image PausePanel;
	private Image PauseArrow;
	private Text PauseText;
	private Text PauseTitle;
	
	private float starttime;
	private float time;
	// Use this for initialization
	void Start () {
		_audio = GetComponent<AudioSource>();
		
		PauseTitle = GameObject.Find ("PauseTitle").GetComponent<Text> ();
		PauseText = GameObject.Find ("PauseText").GetComponent<Text> ();
		PauseArrow = GameObject.Find ("PauseArrow").GetComponent<Image> ();
		PausePanel = GameObject.Find ("Panel").GetComponent<Image> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown ("Fire1") && cannon.isGameEnd) {
			Application.LoadLevel(Application.loadedLevel);
		}
		if (cannon.isPause) {
			time = Time.realtimeSinceStartup - starttime;
			if (0<=time && time<2) {
				transform.localPosition = new Vector3 (-180f, -40f, 0f);
				if(Input.GetButtonDown ("Fire1")){
					PauseEnd ();
				}
			} 
			else if (2<=time && time<4) {
				transform.localPosition = new Vector3 (-180f, -114f, 0f);
				if(Input.GetButtonUp ("Fire1")){
					Application.LoadLevel(0);
				}
			} else {
				// Restarting the clock after four seconds puts the arrow back on the first choice
				// on the next frame.
				starttime = Time.realtimeSinceStartup;
			}
		}
	}
	public void PauseStart(){
		_audio.Play ();
		starttime = Time.realtimeSinceStartup;
		transform.localPosition = new Vector3 (-180f, -40f, 0f);
		PauseText.enabled = true;
		PauseArrow.enabled = true;
		PausePanel.enabled = true;
		PauseTitle.enabled = true;
		Time.timeScale = 0;
	}
	
	public void PauseEnd(){
		_audio.Play ();
		Time.timeScale = 1;
		cannon.isPause = false;
		cannon.isPauseback = true;
		time = 0;
		PauseText.enabled = false;
		PauseArrow.enabled = false;
		PausePanel.enabled = false;
		PauseTitle.enabled = false;
		cannon.pausePushCount = 0;
	}
}
