using UnityEngine;
using UnityEngine.UI;

public class EnemyCannon : MonoBehaviour {
		
		public GameObject cannonPrefab; //プレハブ

		public static float enemypowervalue; //プレイヤー側へのログのための通信用のパワー

		private float time; //値変更の時間算出用
		public float timer; //値変更の最大時間
		
		private bool flag; //アフィン変換をするフラグ
		
		private float valuemin; //AI起動後の初期最小値
		private float valuemax; //AI起動後の初期最大値
		private float valuepowmin; //AI起動後の初期最小パワー
		private float valuepowmax; //AI起動後の初期最大パワー

		public GameObject player; //プレイヤーオブジェクト

		public static float enemyangle; //ログのための通信用の角度

		private bool logflag; //プレイヤー側へログ渡すかどうか ログ切り :途中プレー防止策
		
		void Start () {
				// Logging is switched off in web player builds.
				if(!Application.isWebPlayer){
						logflag = true;
				}else{
						logflag = false;
				}
				time = 0;
				valuemin = 20;
				valuemax = 200;
				valuepowmin = 50;
				valuepowmax = 100;
				flag = true;
		}		

		void Update () {
				if(flag){
						time += Time.deltaTime;
						// For timer seconds after each launch, the barrel turns at a random rate,
						// in degrees per second, from the narrowing range.
						if(time < timer){
								enemyangle = Random.Range(valuemin,valuemax); //AI値をランダムで変更
								transform.Rotate (new Vector3 (0.0f, 0.0f, enemyangle) * Time.deltaTime); //アフィン変換
						}
				}
				// The sweep stops here and waits for Lunch to start the next one.
				if (time > timer && flag) { //最大時間超えたら発射
						flag = false;
				}
		}


		void OnCollisionEnter(Collision collision){ //当たったら

			// Matches by clone name, so only instances of a prefab named shell end the game.
			if(collision.gameObject.name == "shell(Clone)"){ //弾なら

						if(logflag){ //プレイヤー側へログを送信
								player.SendMessage("Win");
						}

						GameObject go = GameObject.Find("GameEndText"); //ゲームUI表示
						go.GetComponent<Text>().text = "ヒット！\nあなたの勝ちです";
						go.GetComponent<Text>().enabled = true;
						GameObject.Find("Panel").GetComponent<Image>().enabled = true;

						// ScoreText watches isGameEnd to move and enlarge the score.
						cannon.isGameEnd = true;
						Time.timeScale = 0f; //ゲーム終了
						Destroy(gameObject); //削除
				}
		}

		public void Lunch(){ //AI起動

				GameObject cloneObj = (GameObject)Instantiate (cannonPrefab, transform.position, transform.rotation); //弾アタッチ
				// Translate reads the vector in the shell's local axes; it moves the shell 22
				// units along the barrel before the force is applied.
				cloneObj.transform.Translate(Vector3.up * 22);

				enemypowervalue = Random.Range (valuepowmin, valuepowmax); //ランダムで値を変更
				// The force is the random power times 70, e.g. 75 gives 5250 along the barrel's
				// up.
				cloneObj.GetComponent<Rigidbody> ().AddForce (transform.up * enemypowervalue*70); //座標とパワーを足して発射
				
				time = 0;  //各種初期化
				// Both ends close in by 1 per launch. The angle range 20..200 meets at 110 after
				// 90 launches, and power 50..100 meets at 75 after 25.
				valuemin ++; //だんだんAI調整していく
				valuemax --;
				valuepowmin ++;
				valuepowmax --;
				// Aim resets to -30 degrees before the next sweep.
				transform.eulerAngles = new Vector3 (0.0f, 0.0f, -30.0f);
				flag = true;

		}
}
