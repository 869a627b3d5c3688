/*
 * Spawns the pipe prefab once at (60, 1.3) on Start, then every timer seconds at x 30 with a
 * random height of 0–4, storing the last height and the running count in statics and messaging the
 * Player object after each spawn; End stops spawning and freezes time every frame.
 */
using UnityEngine;

//飛行物生成のためのクラス
public class CreateObj : MonoBehaviour {

	public float timer; //生成までの最大間隔
	private float time; //生成までの間隔

	public GameObject prefab; //生成prefab
	private GameObject obj; //groundを代入する変数

	private bool flag; //ゲーム終了時処理

	public static float DokanYPos; //最後に生成した土管の高さ
	public static int DokanCount; //この回に生成した土管の数

 void Start () {
 		time = 0;
 		timer = 3;
 		flag = false;
 		DokanCount = 0;
 		Dokan(new Vector3(60f,1.3f,0f),Quaternion.identity);
 }
 
 void Update () {

 		if(!flag){
				time += Time.deltaTime; //時間を足していく
				if(time >timer){//最大間隔を超えたら描画
						Dokan(new Vector3(30f,Random.Range(0f,4f),0f),transform.rotation);
						time = 0; //間隔リセット
						timer = Random.Range(1.5f,2.5f); //生成までの最大間隔ランダムで再セット
				}
 		}

 		if(flag){ //ゲーム終了する
 				Time.timeScale = 0f;
 		}
 }

 //土管を生成してプレイヤーのログに渡す
 void Dokan(Vector3 pos, Quaternion rot){
 		Instantiate(prefab,pos,rot);
 		DokanYPos = pos.y;
 		DokanCount++;
 		GameObject.Find("Player").SendMessage("DokanCreate");
 }

 public void End(){ //外からフラグ制御
 		flag = true;
 }
}
