using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the cannon's push count and the elapsed time, counting only while the game is not paused,
/// and on game end moves and enlarges the text once.
/// </summary>
public class ScoreText : MonoBehaviour {
		
		public static int pushcountlog; //ログ用変数
		public static float timelog;

		private bool flag; // ゲーム終了用フラグ

		void Start () {
				timelog = 0;
				flag = false;
		}
		
		void Update () {
				if (!cannon.isPause) {
						// Time.deltaTime is 0 while timeScale is 0, so the count stops then.
						timelog += Time.deltaTime; //ゲーム開始から時間を加算
				}
				if (cannon.isGameEnd && !flag) {
						transform.localPosition = new Vector3 (0.0f, -200.0f, 0.0f);
						GetComponent<Text> ().fontSize = 38; //ゲーム終了後に時間と射撃回数の表示座標変更
						flag = true;
				}
				GetComponent<Text>().text = "発射回数: "+cannon.totalpushcount+ "   経過時間: "+timelog.ToString("F1"); //表示

		}
}
