/*
 * Drives the player's cannon in the single-player stage through alternating Fire1 presses counted
 * in the static totalpushcount. On an even count the barrel swings between 0 and 90 degrees above
 * its 270-degree rest. An odd press freezes the angle and starts the power gauge, and the next
 * even press fires with that power and resets the aim. Each frame the angle, the power and their
 * distance from fixed target values go into static strings, and a shell hitting the cannon ends
 * the game as a loss.
 */
using UnityEngine;
using UnityEngine.UI;

public class cannon : MonoBehaviour {

	public GameObject cannonPrefab;//砲弾のプレハブ
	private GameObject gaugeObj;
	public GameObject panel;
	private GameObject enemy;
	private GameObject pauseArrowObj;

	private float time;//振り子軸の現在時刻
	private int rotateFlag;
	private int scaleChangeVal;

	public static bool isGameEnd;//ゲーム終了判定
	private float value;//value
	public static float valuestr;//GUIに表示するパワー
	public static string str;//GUIに表示する角度
	public static string str1;//GUIに表示するパワー
	public static string AngleTargetError;//角度のずれを表示
	public static string PowerTargetError;//パワーのずれを表示
	public static float angle;//角度
	public static string f3angle;
	public static string f3power;
	public static bool isPause;	//pauseFlag
	private Vector3 defaultScale;//振り子の初期スケール(大きさ)
	public float maxValue = 100f;//振り子の最大値
	public float changeSpeed = 30f;//振り子の移動スピード
	public Text powerText;
	public static float deltatime;
	public static int totalpushcount;
	public static int pausePushCount;
	private float[] pushtime = new float[500];
	public static bool isPauseback;
	private bool Log;

	void Awake()
	{
		//ログ送信を行うかどうか
		if(Application.isWebPlayer == false || Application.isConsolePlatform == true )
		{
			// When Log is set, Push, Pause, Lunch and Lose are also sent to this object's own
			// components.
			Log = true;
		}
		
		gaugeObj = GameObject.Find("blackgauge"); //振り子ゲージを見つけている。。
		enemy = GameObject.Find ("EnemyFortress");	//敵要塞を見つけている。。
		panel = GameObject.Find ("Panel");
		pauseArrowObj = GameObject.Find("PauseArrow");//ポーズ矢印
		Time.timeScale = 1;//時間の進みを初期化
		totalpushcount = 0;//タッチ割合の初期化
		pausePushCount = 0;//ポーズ割合の初期化
		isGameEnd = false;//ゲーム終了フラグの初期化
		value = 50;//振り子ゲージの初期値設定
		isPause = false;/*ポーズフラグの初期化*/
		deltatime = 0;//記録開始前の初期化
		angle = 0;//記録開始前の初期化
		
		// Scene index 2 divides the gauge height by 20, other scenes by 18.
		if(Application.loadedLevel == 2)
		{
			scaleChangeVal = 20;
		}
		else
		{
			scaleChangeVal = 18;
		}
	}

	// Use this for initialization
	void Start () {
		defaultScale = transform.localScale;//振り子の大きさを記録しておく
	}
	
	// Update is called once per frame
	void Update () {
		// Seconds since the last shot; zeroed when a shell is fired.
		deltatime += Time.deltaTime;
		if(Input.GetButtonDown("Fire1") && isPause == false) { 
			// While isPauseback is set, the press is consumed; if it lands in the power phase, the
			// odd count is made even so aiming starts again without firing.
			if(isPauseback == true)
			{
				if(totalpushcount % 2 == 1)
				{
					totalpushcount++;
				}
				isPauseback = false;
				return;
			}

			totalpushcount++;
			pausePushCount++;
			// The array's 500 slots are used in turn, so a long stage wraps round to the first.
			pushtime[totalpushcount % 500] = Time.time;

			if(Log && totalpushcount % 2 == 1 && isGameEnd == false)
			{
				SendMessage("Push");
			}
			// Four presses within four seconds, counted afresh after a resume, open the pause menu.
			if(pausePushCount > 3 && (pushtime[totalpushcount % 500] - pushtime[(totalpushcount - 3) % 500]) < 4)
			{
				isPause = true;
				if(Log)
				{
					SendMessage ("Pause");
				}
				pauseArrowObj.GetComponent<PauseScript>().PauseStart();
			}
			if(totalpushcount % 2 == 1 && isGameEnd == false)
			{
				time = 0;
			}
			if(totalpushcount % 2 == 0 && isGameEnd == false)
			{
				GameObject obj = Instantiate( cannonPrefab, transform.position, transform.rotation ) as GameObject;//自身の位置、向きで砲弾生成
				obj.transform.Translate(Vector3.up*17);//砲弾の座標
				// Speed is twice value, so value 55 launches at 110 units per second.
				obj.GetComponent<Rigidbody>().velocity = transform.up * value * 2;//砲弾の制御、自身の向きから速度を生成

				if(isGameEnd == false)
				{
					enemy.SendMessage("Lunch");
				}
				value = 50;
				angle = 0;
				time = 0;
				transform.eulerAngles = new Vector3 (0, 0, 270);
				if(Log)
				{
					SendMessage("Lunch");//大砲への子オブジェクトの発射通知
				}
				deltatime = 0;
			}
		}
		if(totalpushcount % 2 == 0 && isPause == false) {
			time += Time.deltaTime;

			// Rises 22.5 degrees per second, reaching 90 after 4 seconds and returning to 0 after
			// 8.
			angle = Mathf.PingPong(22.5f*time,90);//時間と物体の初期係数から角度をだし補正をかけている

			transform.eulerAngles = new Vector3 (0, 0, angle+270);
		}
		if(totalpushcount % 2 == 1 && isPause == false) {
			//振り子ゲージの制御=============================
			time += Time.deltaTime;
			// time * Deg2Rad * 180 equals π * time, so with changeSpeed 30 a time of 5 seconds
			// gives sin(π/6) = 0.5, value 55 and shown power 50; at 15 seconds sin = 1 gives value
			// 60 and power 100; the gauge height follows 1 minus the same sine.
			value =50 + 10 * Mathf.PingPong(Mathf.Sin(time* Mathf.Deg2Rad * 180 / changeSpeed), maxValue);
			var hyoji = 1 - Mathf.PingPong(Mathf.Sin(time* Mathf.Deg2Rad * 180 / changeSpeed), maxValue);

			var scale = gaugeObj.transform.localScale;//Meterの大きさを初期化
			scale.y = defaultScale.y * hyoji / scaleChangeVal;
			gaugeObj.transform.localScale = scale;
		}
		
		//以下GUIにテキスト渡す
		valuestr = (value - 50)*10;
		str = angle.ToString("f1");
		f3angle = angle.ToString("f3");
		str1 = valuestr.ToString("f0");//GUIに変数valuestrを表示
		f3power = valuestr.ToString("f3");
		// Distance from the target angle 62.5 and the target power 55.
		float targetrange = Mathf.Abs(angle - 62.50f);
		AngleTargetError = targetrange.ToString("f3");
		PowerTargetError = Mathf.Abs(((value - 50)*10) - 55).ToString("f3");
		
		powerText.text = "角度" + str + "°強さ" + str1;//GUI表示 

	}

	void OnCollisionEnter(Collision collision)
	{
		// Only shells, matched by clone name or the ball tag, count as a hit.
		if(collision.gameObject.name=="shell(Clone)" || collision.gameObject.tag == "ball" )//砲弾の対象城が判定
		{
			if(Log)
			{
				SendMessage("Lose");
			}
			
			GameObject obj = GameObject.Find("GameEndText");//ゲーム終了テキスト
			obj.GetComponent<Text>().text = "ヒット！\nあなたの負けです";//テキストをこう書き換える
			obj.GetComponent<Text>().enabled = true;//trueにすると表示、falseだと消える
			panel.GetComponent<Image>().enabled = true;	//ポーズ画像を出す
			isGameEnd = true;//自城が壊れた(城ゲーム終了
			Time.timeScale = 0f;//時間を止める
			
			Destroy (gameObject);//自城の削除
		}
	}
}
