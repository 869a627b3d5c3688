/*
 * Grows the LineRenderer by one vertex per frame, and once the count passes 100 resets it and
 * destroys all children; addColliderToLine fits a box collider along startPos to endPos, and
 * colliding rigidbodies are pushed upward while in contact.
 */
using UnityEngine;

public class DrowLine : MonoBehaviour {

		public LineRenderer line; //線描画用の変数
		
		private int count; //描画点カウント
		
		private Vector3 startPos; //始点
		private Vector3 endPos; //終点
		private Vector3 midPoint; //中点
		// Use this for initialization
		void Start () {
				count = 0;
				line.SetVertexCount (count); //カウントの数だけ描画する
		}
		
		// Update is called once per frame
		void Update () {
				// The vertex count cycles from 1 to 101, then drops back to 1 on the next frame.
				if (count > 100) { //100を超えたら描画を削除
						count = 0; 
						foreach (Transform n in transform) {
								Destroy (n.gameObject);
						}
				} 
				count++;
				line.SetVertexCount (count); //カウントの数だけ描画する
		}
		private void addColliderToLine(){ //線にも当たり判定をつける処理
				BoxCollider col = new GameObject ("Collider").AddComponent <BoxCollider> ();
				col.transform.parent = line.transform;
				
				float lineLength = Vector3.Distance (startPos, endPos);
				col.size = new Vector3 (lineLength, 10.0f, 10.0f); //線と当たり判定の広さ
				
				Vector3 midPoint = (startPos + endPos) / 2; //中点求める
				col.transform.position = midPoint;//中点にオブジェクト生成
				
				// Slope as a positive ratio, e.g. (0,0) to (2,2) gives 1, which Atan turns into
				// 45°.
				float angle = (Mathf.Abs (startPos.y - endPos.y)) / (Mathf.Abs (startPos.x - endPos.x)); //始点と終点の角度をもとめる
				// True when the segment descends from left to right.
				if ((startPos.y < endPos.y && startPos.x > endPos.x) || (endPos.y < startPos.y && endPos.x > startPos.x)) {
						angle *= -1; //右下がりの場合は符号を反転する
				} 
				angle = Mathf.Rad2Deg * Mathf.Atan (angle); //角度に変換
				col.transform.Rotate (0, 0, angle); //角度の分回転させる
		}
		void OnCollisionStay(Collision collision){ //当たり判定内にあるとき

				if(collision.rigidbody) //当たり判定を空気のように利用
					collision.rigidbody.AddForce(Vector3.up*100);
		}
}
