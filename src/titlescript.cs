/*
 * Drives the title menu: a cursor steps through five positions every two seconds of scaled time,
 * and each Fire1 release plays the audio source and lets App act on the current choice. Start
 * resets the timer and the time scale and sets the static forecast.forcastflag and logStartFlag,
 * so each title visit begins with both true.
 */
using UnityEngine;
using UnityEngine.UI;

public class titlescript : MonoBehaviour {
	private float time = 0;
	private AudioSource _audio;
	
	public int pushflag = 0;
	public GameObject text;
	public GameObject text2;
	public GameObject text3;
	public GameObject text4;
	public GameObject text5;
	public GameObject text6;
	public GameObject text7;
	public GameObject text8;
	public GameObject text9;
	private bool normalflag;

	public static bool logStartFlag;

	// Use this for initialization
	void Start () {
		_audio = GetComponent<AudioSource> ();
		time = 0;
		pushflag = 0;
		Time.timeScale = 1 ;
		normalflag = false;

		forecast.forcastflag = true;
		logStartFlag = true;

	}	
	
	// Update is called once per frame
	void Update () {
	
		time += Time.deltaTime;
		if (0<=time && time<2) {
			transform.localPosition = new Vector3(-250f,0f,0f);
			pushflag = 0;
		} else if (2<=time && time<4) {
			transform.localPosition = new Vector3(-250f,-50f,0f);
			pushflag = 1;
		} else if(4<=time && time<6) {
			// Shares pushflag 1 with the second position, so both load the same level; App tells
			// them apart by the timer and sets AddCubeScript.flatflag only here.
			transform.localPosition = new Vector3(-250f,-120f,0f);
			pushflag = 1;
		} else if(6<=time && time<8) {
			transform.localPosition = new Vector3(-250f,-180f,0f);
			pushflag = 2;
		} else if(8<=time && time<10) {
			transform.localPosition = new Vector3(-250f,-260f,0f);
			// Seven is not a level offset; App checks it first and loads level 3.
			pushflag = 7;
		} else {
			time = 0;
		}
		
		//load each level
		if (Input.GetButtonUp ("Fire1")) {
			_audio.Play ();
			App ();
	}
		//quit
		if (Input.GetKey (KeyCode.Escape)) {
			Application.Quit();
		}
	}
	
	//load each level
	void App(){
		//instruction
		if(pushflag == 7){
			Application.LoadLevel(3);
			return;
		}
		
		//dot time
		if (4<=time && time<6) {
			AddCubeScript.flatflag = true;
		
		} else {
		
			AddCubeScript.flatflag = false;
		}
		
		// Choice 2 loads nothing: it swaps which text objects are shown and flips
		// forecast.forcastflag, then zeroes the timer so the cursor returns to the first position.
		if (pushflag == 2) {
			if (normalflag == false) {
					
				
				text.GetComponent<Text> ().enabled = false;
				text2.GetComponent<Text> ().enabled = false;
				text3.GetComponent<Text> ().enabled = false;
				text8.GetComponent<Text> ().enabled = false;
				text4.GetComponent<Text> ().enabled = true;
				text5.GetComponent<Text> ().enabled = true;
				text6.GetComponent<Text> ().enabled = true;
				text9.GetComponent<Text> ().enabled = true;
				normalflag = true;

				forecast.forcastflag = false;
			
			} else if (normalflag == true) {
				
				text.GetComponent<Text> ().enabled = true;
				text2.GetComponent<Text> ().enabled = true;
				text3.GetComponent<Text> ().enabled = true;
				text4.GetComponent<Text> ().enabled = false;
				text5.GetComponent<Text> ().enabled = false;
				text6.GetComponent<Text> ().enabled = false;
				text9.GetComponent<Text> ().enabled = false;
				text8.GetComponent<Text> ().enabled = true;
				normalflag = false;

				forecast.forcastflag = true;
				

				}
		
			time = 0;
		} else {
			// For example, pushflag 0 loads level 1, and pushflag 1 loads level 2.
			Application.LoadLevel (pushflag + 1);
		}
	}
	
	
}
