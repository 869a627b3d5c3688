/*
 * Projectile that removes itself once out of bounds; on any collision it spawns an explosion for
 * floor, player or ball hits, dents the heightmap if an object named Terrain existed at Start,
 * then destroys itself.
 */
using UnityEngine;

//地面の取得したデータ制御のためのクラス
public class ColDestroy : MonoBehaviour {
	
		public const float DELETE_Y_POS = -5.0f; //落下削除位置
		public const float DELETE_X_POS = 500.0f; //忘却削除位置

		public GameObject obj; //爆発エフェクト
		
		private Terrain terrainComponent; //地面の情報
		private TerrainCollider terrainCollider;
		private TerrainData terrainData;

		private bool terrainTransFlag;

		private float[,] heights; //地面の高さデータ

		void Start () {
				if(GameObject.Find("Terrain")){ //地面が地形だった場合の情報取得
						terrainTransFlag = true;
						terrainComponent = GameObject.Find("Terrain").GetComponent<Terrain>();
						terrainData = terrainComponent.terrainData;
				}else{
						terrainTransFlag = false;
				}
		}
		
		void Update () {
				if(transform.position.y < DELETE_Y_POS || transform.position.x > DELETE_X_POS || transform.position.x < -DELETE_X_POS){ //範囲外は削除
						Destroy(gameObject);
				}
		}
		
		public void End(){ //ゲーム終了
				Time.timeScale = 0f;
		}
		
		void OnCollisionEnter(Collision collision){ //地面が地形だった場合に地面を変形させる
				if(collision.gameObject.name == "Floor" || collision.gameObject.tag == "Player" || collision.gameObject.tag == "ball"){ //地面と玉と壁に当たると爆発
						Instantiate(obj,transform.position,transform.rotation);
				}
				if(terrainTransFlag){
						int brushSize = 20; //砲弾の半径
						float depth = 0.001f; //地面へのへこみ大きさ
						
						int heightWidth = terrainData.heightmapWidth; //地形の大きさ
						int heightHeight = terrainData.heightmapHeight;
							
						int xx = (int)(collision.contacts[0].point.z * heightWidth / terrainData.size.x);//衝突地形の当たった中心座標
						int yy = (int)(collision.contacts[0].point.x * heightHeight / terrainData.size.z);
						
						int uSize = (int)(brushSize * heightWidth / terrainData.size.z);//地形の中の相対的な大きさに変換
						
						// Clamps j so that j + yy stays within 0 to heightHeight - 1; widthMin and
						// widthMax below do the same for i + xx.
						int heightMin = Mathf.Max(-uSize, -yy);//地形の中の最大相対位置
						int heightMax = Mathf.Min(uSize, -yy + heightHeight - 1);
						
						// Reads the whole heightmap on each hit and writes it all back after the
						// loops.
						heights = terrainData.GetHeights(0, 0, heightWidth, heightHeight);
						
						for (int j = heightMin; j <= heightMax; j++) { //座標中心から左と右に一つずつ見ていく
								// Half-width of the brush circle at row j, e.g. uSize 10 and j 6
								// give range 8.
								int range = (int)Mathf.Sqrt(uSize * uSize - j * j);//xとyの最大境界点を三平方の定理から求める
								
								int widthMin = Mathf.Max(-range, -xx);//地形の最大座標と異なる場合最大境界点を変更
								int widthMax = Mathf.Min(range, -xx + heightWidth - 1);
								
								for (int i = widthMin; i <= widthMax; i++) { //はみ出さない場合
										// Lowers each cell by depth times the circle half-height
										// at i, so the dent is deepest at i 0 (8 × 0.001 for range
										// 8), and never lets a height go below 0.
										heights[i + xx, j + yy] = Mathf.Max(0.0f, heights[i + xx, j + yy] - depth * Mathf.Sqrt(range * range - i * i));//格納値以下の場合、高さを0に
								}
						}
						terrainData.SetHeights(0, 0, heights);
				}
				// Runs on every collision, whether or not an explosion was spawned.
				Destroy(gameObject);
		}
}
