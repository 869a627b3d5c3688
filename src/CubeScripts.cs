/*
 * Breakable cube: a hit from a ball-tagged object replaces it with eight cubes loaded from
 * Resources by its size, each parented to the root object and pushed away from the ball.
 */
using UnityEngine;

public class CubeScripts : MonoBehaviour {
		public float speed = 50f; //打ち上げ力
		public float cubesize; //大きさ
		
		private GameObject _parent; //親となるオブジェクト 

	// Use this for initialization
	void Start () {
				_parent = transform.root.gameObject; //親オブジェクト取得
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision){ //玉に当たったとき
		if(collision.gameObject.tag == "ball"){
						Destroy(this.gameObject); //キューブ削除

						for (int x = 0; x < 2; x++) { //大きさの数だけずらしながらキューブを生成
								for (int y = 0; y < 2; y++) { 
										for (int z = 0; z < 2; z++) {
												// Offsets are ±cubesize/2 on each axis, e.g.
												// cubesize 1 gives -0.5 and 0.5; the path embeds
												// cubesize as text, such as Prefabs/cube1.
												GameObject chunkd = (GameObject)Instantiate (Resources.Load ("Prefabs/cube" + cubesize),transform.position + new Vector3 (-cubesize / 2 + x * cubesize, -cubesize / 2 + y * cubesize, -cubesize / 2 + z * cubesize),transform.rotation);
												chunkd.transform.parent = _parent.transform;//生成したキューブをルートオブジェクトの子にする
												Vector3 d = (chunkd.transform.position - collision.transform.position).normalized;//玉にぶつかった方向を求める
												// The push grows with both the ball's current speed
												// and the speed field.
												chunkd.GetComponent<Rigidbody> ().AddForce (d * collision.gameObject.GetComponent<Rigidbody> ().velocity.magnitude * speed);//玉の速さと大きさに比例してキューブを発射
										}
								}
						}
				}
	}
}
