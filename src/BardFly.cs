/*
 * Moves the player body in one of two modes chosen by the static challengeMode flag. Challenge
 * mode ends the run on any collision or a fall below -6. The other mode counts hits and ends after
 * setTime seconds or when the body is pushed past x -10. Update turns a Fire1 press into
 * jumprequest, and FixedUpdate uses it to set the upward velocity, so the jump is applied on a
 * physics step. The static timescore and GateCount are reset in Start and read by the obstacles
 * and the result screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BardFly : MonoBehaviour {
	public bool jumprequest = false;
	private bool gameOverFlag = false;
	private float power = 1.2f;
	public Text scoreText;
	public static float timescore;
	public static bool challengeMode = true;
	public float setTime = 60f;

	public bool Log = false;
	private float GameTime, PushDeltaTime;
	private int pushcount;
	public static int GateCount;

	void Awake(){
		// Challenge mode removes this emitter before any Start runs.
		if (challengeMode) {
			Destroy (GameObject.Find ("Emitter_Grass_S_B"));
		}
	}
	// Use this for initialization
	void Start () {
		jumprequest = false;
		gameOverFlag = false;
		Time.timeScale = 1;
		GateCount = 0;
		timescore = 0;
		HitSound.hitcount = 0;
		GameTime = 0;
		PushDeltaTime = 0;
		pushcount = 0;

		if (challengeMode) {
			power = 4.2f;
		} else {
			power = 6f;
		}

		if (Log) {
			StartLog ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		GameTime += Time.deltaTime;
		PushDeltaTime += Time.deltaTime;

		if (!gameOverFlag) {
			timescore += Time.deltaTime;
			if(!challengeMode){
				// Remaining time is 60 minus timescore to one decimal, so 12.34 seconds elapsed
				// shows 47.7.
				scoreText.text = " 当たった回数： " + HitSound.hitcount + "     のこり時間: " + (60 - timescore).ToString ("f1");
			} else {
				scoreText.text = "スコア： " + GateCount + "     時間: " + timescore.ToString ("f1");
			}

			if (Input.GetButtonDown ("Fire1")) {
				jumprequest = true;
				GetComponent<AudioSource> ().Play ();
				pushcount++;
				if (Log) {
					PushLog ();
				}
				// Resetting after the log write makes each logged DeltaTime the gap since the
				// previous press.
				PushDeltaTime = 0;
			}
		} else {
			if (Input.GetButtonDown ("Fire1")) {
				GameObject.Find ("gameover").GetComponent<Text> ().enabled = false;
				GameObject.Find ("score").GetComponent<Text> ().enabled = false;
				GameObject.Find ("scorePanel").GetComponent<Image> ().enabled = false;

				// The game-over text and panels are hidden first, then scene 3 is added on top of
				// the current scene.
				Application.LoadLevelAdditive (3);
			}
		}

		// In non-challenge mode a fall below -4 bounces the body up instead of ending the game.
		if(transform.position.y < -4.0f && !gameOverFlag && !challengeMode) {
			GetComponent<Rigidbody2D> ().velocity = new Vector3 (0, 3, 0);
		}

		if (transform.position.y < -6.0f && !gameOverFlag && challengeMode) {
			GameOver ();
		}

		if(transform.position.y > 5.0f) {
			GetComponent<Rigidbody2D> ().velocity = new Vector3 (0, -2, 0);
		}

		// GameTime keeps counting after game over, so the flag check stops GameOver from running
		// again.
		if ((transform.position.x < -10.0f && !challengeMode && !gameOverFlag) || (GameTime > setTime && !challengeMode && !gameOverFlag)) {
			GameOver ();
		}

		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel (0);
		}
	}
	void GameOver()//終了処理
	{
		gameOverFlag = true;
		GameObject.Find ("gameover").GetComponent<Text> ().enabled = true;
	}

	void FixedUpdate()
	{
		if (jumprequest) {
			jumprequest = false;
			GetComponent<Rigidbody2D> ().velocity = new Vector3 (0, power, 0);
		}
	}

	/// <summary>
	/// With Log on, every collision is logged, but only challenge mode ends the run here.
	/// </summary>
	void OnCollisionEnter2D(Collision2D collision)
	{
		if (Log) {
			HitCount ();
		}
		if (challengeMode && !gameOverFlag) {
			GameObject.Find ("gameover").GetComponent<Text> ().enabled = true;
			gameOverFlag = true;
		}
	}

	public void OnTriggerExit2D (Collider2D collision)
	{
		GateCount++;
		}

	/// <summary>
	/// Each log method opens the file, appends one line and closes it, so written rows stay even if
	/// the game quits.
	/// </summary>
	void StartLog(){
		System.IO.StreamWriter SW;
		System.IO.FileInfo Fi = new System.IO.FileInfo (Application.dataPath + "Log.csv");
		SW = Fi.AppendText();

		SW.WriteLine(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\nTotalTime,GameTime,DeltaTime,PushCount,HitCount,DokanPos,DokanCount");
		SW.Flush();
		SW.Close();
	}
	void PushLog(){
		System.IO.StreamWriter SW;
		System.IO.FileInfo Fi = new System.IO.FileInfo (Application.dataPath + "Log.csv");
		SW = Fi.AppendText();

		SW.WriteLine(Time.time.ToString( "f2" ) + "," + GameTime.ToString( "f2" ) + "," + PushDeltaTime.ToString( "f2" ) + "," + pushcount );
		SW.Flush();
		SW.Close();
	}

	void HitCount(){
		if (Log) {
			System.IO.StreamWriter SW;
			System.IO.FileInfo Fi = new System.IO.FileInfo (Application.dataPath + "Log.csv");
			SW = Fi.AppendText();

			SW.WriteLine(Time.time.ToString( "f2" ) + "," + GameTime.ToString( "f2" ) + "," + PushDeltaTime.ToString( "f2" ) + "," + pushcount + "," + HitSound.hitcount);
			SW.Flush();
			SW.Close();
		}
	}

	public void DokanCreate(){
		if (Log) {
			System.IO.StreamWriter SW;
			System.IO.FileInfo Fi = new System.IO.FileInfo (Application.dataPath + "Log.csv");
			SW = Fi.AppendText();

			// Only this row fills all seven header columns, while push and hit rows leave the
			// trailing columns empty.
			SW.WriteLine(Time.time.ToString( "f2" ) + "," + GameTime.ToString( "f2" ) + "," + PushDeltaTime.ToString( "f2" ) + "," + pushcount + "," + HitSound.hitcount + "," + CreateObj.DokanYPos + "," + CreateObj.DokanCount );
			SW.Flush();
			SW.Close();
		}
	}
}
