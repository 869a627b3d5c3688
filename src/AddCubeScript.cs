using UnityEngine;

public class AddCubeScript : MonoBehaviour {

		public GameObject cube; //キューブ
		public int wide; //壁の幅
		public float hight; //高さ
		public float depth; //奥行き
		private float cubesize; //キューブの大きさ

		public static bool flatflag; //壁生成フラグ
		private float sPos = 52; //壁の始点
	// Use this for initialization
	void Awake () {
		// flatflag is static, so once set it removes this wall on every later scene load.
		if(flatflag)
		{
			Destroy(gameObject);
		}
	}
	void Start () {
			// Int Range excludes 17, so wide is 14..16 and hight becomes 12..14.
			wide = Random.Range (14, 17); //壁の最大幅をランダムに変更
			
			cubesize = cube.transform.localScale.x; //キューブの大きさ取得
			sPos = (GameObject.Find ("EnemyFortress").transform.position.x - GameObject.Find ("Player").transform.position.x) / 2 - cubesize * wide / 2; //見た目が中心になるように求める
			hight = wide - 2; //高さは幅によって変えてみた
	
			for (int hcount = 0; hcount < hight; hcount ++) {
					for (int dcount = 0; dcount <= depth; dcount++) {
							// The loops use <=, so each row has wide + 1 cubes and depth + 1
							// layers.
							for (int wcount = 0; wcount <= wide; wcount++) {
									GameObject cloneObj = (GameObject)Instantiate (cube, new Vector3 (wcount * cubesize + 1.0f + cubesize / 2 + sPos, hcount * cubesize + 1.0f + cubesize / 2 + 3.5f, dcount * cubesize + 1.0f + cubesize / 2 + 93f), transform.rotation); //キューブ複製
									cloneObj.transform.parent = transform; //自分の子オブジェクトにする
							}
					}
					// Each row shifts half a cube right and loses one cube, forming a stepped
					// pyramid.
					sPos += cubesize / 2; //左右に縮小
					wide --; //幅を一つずつ削る
			}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
