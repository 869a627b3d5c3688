/*
 * Swings a 40-point line back and forth like a needle in FixedUpdate until End stops it, and Lunch
 * resets it to angle 0; Update redraws the points from the current angle each frame.
 */
using UnityEngine;

public class HariLine : MonoBehaviour {

		private bool flag; //往復の向き
		private float angle; //針の角度
		private float rotation; //往復量
		private LineRenderer lineRenderer; //針描画用
		private bool pushflag; //針停止フラグ

		public Vector3 GetPosition(float angle, float radius){ //角度と半径から画面上の座標を求める
				float x = Mathf.Cos(angle * Mathf.Deg2Rad) * radius;
				float y = Mathf.Sin(angle * Mathf.Deg2Rad) * radius;
				// The centre is offset by a fraction of the screen size, so it moves with the
				// resolution.
				return new Vector3(x - Screen.width / 5.8f, y + Screen.height / 5.8f, -5f);
		}

		void Awake () {
				lineRenderer = GetComponent<LineRenderer>();
				lineRenderer.SetVertexCount(40);
		}

		void Start () {
				rotation = 0;
				flag = false;
				pushflag = false;
		}

		void Update () {
				for (int i = 0; i < 40; i++) { //針を描画
						lineRenderer.SetPosition(i, GetPosition(angle, i));
				}
		}

		void FixedUpdate () {
				if(!pushflag){ //停止中でなければ針を往復させる
						if(!flag){
								rotation += 0.1f;
								angle += 22f * Time.deltaTime;
						}
						if(flag){
								rotation -= 0.1f;
								angle -= 22f * Time.deltaTime;
						}
						// rotation flips after about 200 fixed steps; at a 0.02 s step the angle
						// sweeps about 200 × 0.02 × 22 = 88°.
						if(rotation > 20f){
								flag = true;
						}
						if(rotation < 0f){
								flag = false;
						}
				}
		}

		public void End(){ //針を止める
				pushflag = true;
		}

		public void Lunch(){ //発射後に針を初期化
				pushflag = false;
				rotation = 0;
				angle = 0;
		}
}
