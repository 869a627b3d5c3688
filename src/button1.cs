/*
 * Plays a click sound when OnClick is called and, after 0.1 seconds of frame time, loads the scene
 * named in scenename.
 */
using UnityEngine;

public class button1 : MonoBehaviour {

	public AudioClip audioClip1;
	private AudioSource audioSource;
	public string scenename;
	
	private float time;
	private int flag;

	// Use this for initialization
	public void Start () {

		// Needs an AudioSource on the same object.
		audioSource = this.gameObject.GetComponent<AudioSource>();
		audioSource.clip = audioClip1;
	}
	
	// Update is called once per frame
	public void Update () {
		if(flag == 1)
			{ 
				time += Time.deltaTime;
				if (time >= 0.1f) 
				{
					Application.LoadLevel(scenename);
				}
			}

	}

	//シーン切り替え
	public void OnClick(){
		flag = 1;
		audioSource.Play ();
	}
}
