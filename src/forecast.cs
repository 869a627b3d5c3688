/*
 * Draws the predicted path of the player's shot and moves a marker to a predicted landing point.
 * Each frame Update reads the static cannon.angle and starts 15 units from the player along that
 * angle. It samples Velocity with speed 110 and gravity -30 at 100 times, 0.1 seconds apart, into
 * the attached LineRenderer.
 */
using UnityEngine;

public class forecast : MonoBehaviour {

	public static bool forcastflag =true;
	public float x;
	public float y;
	public float z;

	private Vector3 PlayerPos;
	private float stageZPos;
	private LineRenderer lineRenderer;
	private GameObject forecastDotObj;

	//軌道計算式
	public Vector3 Force(Vector3 start,Vector3 force,float mass,Vector3 gravity,float gravityScale,float time){
		//beat分のdeltaTimeを求めておく、速度計算のためx/mにかけている
		var beatX = force.x / mass * time ;
		var beatY = force.y / mass * time ;
		
		//重力計算を予め掛けておく、0.5は等加速度運動の計算から
		var gravityX = gravity.x * 0.5f * gravityScale;
		var gravityY = gravity.y * 0.5f * gravityScale;

		//時間と重力の二乗(Mathf.Pow(med, 2))を掛ける
		var deltaPosX = beatX * time + gravityX * Mathf.Pow(time, 2);
		var deltaPosY = beatY * time + gravityY * time*time;
		
		//現在の位置を返す
		return start + new Vector3(deltaPosX, deltaPosY, 0);
	}
	
	//初速計算式
	public Vector3 Velocity(Vector3 start,Vector3 velocity,Vector3 gravity,float gravityScale,float time){
		//軌道計算を抜粋
		var gravityX = gravity.x * 0.5f * gravityScale;
		var gravityY = gravity.y * 0.5f * gravityScale;
		
		var deltaPosX = velocity.x * time + gravityX * Mathf.Pow(time, 2);
		var deltaPosY = velocity.y * time + gravityY * Mathf.Pow(time, 2);
		
		//位置ベクトルで現在位置を出力
		return start + new Vector3(deltaPosX, deltaPosY,0);
	}

	void Awake()
	{
		if(forcastflag == false)
		{
				// Destroy is deferred to the end of the frame, so the setup below still runs.
				Destroy(gameObject);
		}
		lineRenderer = GetComponent<LineRenderer>();
		lineRenderer.SetVertexCount(100);
		PlayerPos = GameObject.Find("Player").transform.position;
		forecastDotObj = GameObject.Find("landdot");
		// The dot sits at the player's depth in scene 2 and at z 10 elsewhere.
		if(Application.loadedLevel==2)
		{ 
			stageZPos = PlayerPos.z;
		}
		else
		{
			stageZPos = 10;
		}
	}

	void Start () {
	  
	}

	void Update () {

		float mycannonAngle = cannon.angle;//cannon

		for (int i = 0; i < 100; i++)
		{
			// Speed 110 matches what cannon gives a shot with value 55; point i is the position
			// after i * 0.1 seconds.
			lineRenderer.SetPosition(i, Velocity(new Vector3(PlayerPos.x + Mathf.Cos(mycannonAngle * Mathf.Deg2Rad)*15, PlayerPos.y + Mathf.Sin(mycannonAngle * Mathf.Deg2Rad)*15, PlayerPos.z), new Vector3(110 * Mathf.Cos(mycannonAngle * Mathf.Deg2Rad), 110 * Mathf.Sin(mycannonAngle * Mathf.Deg2Rad), 0), new Vector3(0, -30, 0), 1.0f, i * 0.1f));
		}
		// Flight time for the dot is 224 * sin(angle) / 30; at 30 degrees that is 224 * 0.5 / 30 ≈
		// 3.73 seconds.
		forecastDotObj.transform.position = Velocity (new Vector3 (PlayerPos.x + Mathf.Cos (mycannonAngle * Mathf.Deg2Rad) * 15, PlayerPos.y + Mathf.Sin (mycannonAngle * Mathf.Deg2Rad) * 15, stageZPos), new Vector3 (110 * Mathf.Cos (mycannonAngle * Mathf.Deg2Rad), 110 * Mathf.Sin (mycannonAngle * Mathf.Deg2Rad), 0), new Vector3 (0, -30, 0), 1.0f, -224 * Mathf.Sin(mycannonAngle * Mathf.Deg2Rad)/-30);

	}
}
