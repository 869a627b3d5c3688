/*
 * Sets gamestarttime once per run as a yyyyMMddHHmmss stamp; GameStartFlag keeps later scene loads
 * from changing it until quitting clears the flag.
 */
using UnityEngine;

public class TitleSceneStart : MonoBehaviour {
	public static string gamestarttime; //ログのタイトルに使用
	public static bool GameStartFlag; //ログのタイトル初期化のために使用
	
	void Start () {
			if(!GameStartFlag){

				gamestarttime = System.DateTime.Now.ToString("yyyyMMddHHmmss"); //時刻算出&変換
						GameStartFlag = true;
				}
		}
		
		void Update () {
		}

		void OnApplicationQuit () {
				GameStartFlag = false; //一応ゲーム終了時に初期化
		}
}
