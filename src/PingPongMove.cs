/*
 * Counts Fire1 clicks and, only while the count is exactly 1 + push (3 by default), oscillates
 * value between 0 and maxValue; vsmode resets at five clicks, and Lunch resets on the next Update.
 */
using UnityEngine;

public class PingPongMove : MonoBehaviour 
{	
		public float value; //マウス値
		public float maxValue = 1.0f; //最大値
		public float changeSpeed = 1.0f; //値変更の時間係数
		public int push = 2; //最初のクリックの通知回数
		
		private int flag; //処理を分岐させるフラグ
		
		public bool vsmode; //vsモードの通知に変更
		private bool lunch; //ゲーム終了後中断sendメッセージ
		private float pingtime; //値変更の時間算出用
		
		void Start ()
		{ //値の初期化
				lunch = false;
				// Undoes a timeScale of 0 left by End.
				Time.timeScale = 1;
		}
		
		void Update ()
		{ //ゲーム中
				if (Input.GetButtonDown ("Fire1")){ //クリックされたらフラグ追加
						flag++;
						if(flag == 1){ //最初のクリックなら時間初期化
								pingtime = 0;
						}
				}
				if (flag == 1 + push) { //指定回数超えたら値変更 maxValueの値間を往復
						pingtime += Time.deltaTime;
						// For example, pingtime 1.5 with changeSpeed 1 and maxValue 1 gives 0.5;
						// any further click freezes value.
						value = Mathf.PingPong (pingtime * changeSpeed, maxValue);
			
				}
				if(vsmode && flag == 5){ //vsモードに5回打つと値初期化して戻る
						flag = 0;
						value = 0;
				}
				if (lunch) { //ゲーム終了してリトライ選択時
						flag = 0;
						value = 0;
						lunch = false;

				}
		}
		
		public void Lunch ()
		{ //他スクリプトから変更不可のため、間接用関数
				lunch = true;
		}
		public void End(){ //ゲーム終了時の処理
				Time.timeScale = 0f;
		}
}
