using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScoreResult : MonoBehaviour {
	Text scoreText ;
	// Use this for initialization
	void Start () {
		scoreText = GetComponent<Text> ();
		if (BardFly.challengeMode) {
			// Static values from the finished run are still there because this scene loads on top
			// of it.
			scoreText.text = "プレイ時間：" + BardFly.timescore.ToString ("f1") + "\nスコア：" + BardFly.GateCount;
		} else {
			scoreText.text = "当った回数：" + HitSound.hitcount;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown ("Fire1")) {
			// Starts a new run; BardFly.Start resets the static counters.
			Application.LoadLevel (1);
		}
	}
}
