/*
 * Each frame spawns the prefab as a child at x = -50 + count, with count rising by 0.5 per frame,
 * and clears all children once count passes 100; the scroll wheel separately adjusts mouseval,
 * clamped to 0–40.
 */
using UnityEngine;

public class BarCreate : MonoBehaviour {

	public float mouseval; //マウス値
	private float count; 
	private float count2;

	public float power = 75; //マウス値の調整値
	public GameObject prefab; //描画用prefab

	private GameObject obj; //prefabを代入する変数

	// Use this for initialization
	void Start () {
		mouseval = 0;
		count = 0;
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetAxisRaw("Mouse ScrollWheel")!=0){
			mouseval += Input.GetAxisRaw("Mouse ScrollWheel");
			if(Input.GetAxisRaw("Mouse ScrollWheel")>0){
				mouseval +=3;
			}
			if(Input.GetAxisRaw("Mouse ScrollWheel")<0){
				// A downward scroll divides after the delta was added, e.g. mouseval 10 with delta
				// -0.1 gives 9.9 / 75 = 0.132.
				mouseval /=power;
			}
			if(mouseval>=40){
				mouseval = 40;
			}
			if(mouseval<=0){
				mouseval =0;
			}

		}

		if(count > 100){
			count = 0;
			foreach(Transform n in transform){
				Destroy(n.gameObject);
			}
		}

		count += 0.5f;
		count2++;

		obj = (GameObject)Instantiate(prefab,new Vector3(-50+count,0,0),Quaternion.identity);
		obj.transform.parent = transform;
		count2 = 0;

	}
}
