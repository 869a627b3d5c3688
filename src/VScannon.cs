/*
 * Runs the second versus cannon on a Fire1 cycle with different steps from VSPlayer2. The barrel
 * sweeps from the start until the first press, and the power bounces until the second press. The
 * fourth press fires once, and the press after that resets the aim to 270 degrees. Lose and any
 * collision pass game-end messages to GameOver.
 */
using UnityEngine;
using UnityEngine.UI;

public class VScannon : MonoBehaviour {

	public GameObject cannonPrefab;
	private GameObject obj;
	private GameObject obj1;
	public GameObject desobj;
	private GameObject desobj1;
	
	public float maxValue = 100f;
	public float changeSpeed = 30f;
	
	private int pushflag;
	private int flag;
	private meterChange MeterChange;
	private float rotation;
	private float angle;
	private float value;
	
	public GameObject GameOver;
	private string strAngle1;
	private string strAngle2;
	private string strPower1;
	private string strPower2;

	public Text powerText;

	void Start () {
		rotation = 0;
	}
	
	void Update () {

		if(Input.GetButtonDown("Fire1"))
		{
			pushflag++;
		}
		// Power freezes at the second press; presses two and three only advance the count toward
		// firing.
		if(pushflag == 1)
		{
			Two();
		}
		if(pushflag == 4)
		{
			Attack();
		}
		if(pushflag == 6)
		{
			pushflag = 0;
			value = 0;
			rotation = 0;
			angle = 0;
			transform.eulerAngles = new Vector3 (0, 0, 270);
		}

		strAngle1 = angle.ToString("f1");//表示する小数点以下の桁数を指定する
		strPower1 = value.ToString("f1");
		
		powerText.text = "角度" + strAngle1 + "°\n強さ" + strPower1;

	}

	void OnGUI () 
	{
	
	} 

	public void Lose()
	{
		GameOver.SendMessage("Lose");//メソッド名で呼び出し
	} 

	void FixedUpdate()
	{
		if(pushflag == 0)
		{
			// Turns by +22 degrees per second while rotation climbs 0.1 per fixed update,
			// reversing once it passes 20.
			if(flag == 0)
			{
					rotation += 0.1f;
				transform.Rotate(new Vector3(0,0,22)*Time.deltaTime);
				angle += 22*Time.deltaTime;
			}
			
			if(flag == 1)
			{
					rotation -= 0.1f;
					transform.Rotate(new Vector3(0,0,-22)*Time.deltaTime);
				angle -= 22*Time.deltaTime;
			}
			if(rotation > 20)
			{
				flag = 1;
				
			}
			if(rotation < 0)
			{
				flag = 0;
			}
		}
	}

	void Two()
	{
		// With changeSpeed 30, at Time.time 5 the input is 150 and the value is 100 - 50 = 50.
		value = Mathf.PingPong(Time.time*changeSpeed,maxValue);
	}
	
	void Attack()
	{
		obj = Instantiate( cannonPrefab, transform.position, transform.rotation ) as GameObject;
		obj.transform.Translate(Vector3.up*22);
		obj.GetComponent<Rigidbody>().velocity = transform.up * value * 2;
		// Setting 5 keeps Attack from running again until the reset.
		pushflag = 5;
		
	}

	public void OnCollisionEnter(Collision collision)
	{

		desobj1 = Instantiate (desobj, transform.position, Quaternion.identity)as GameObject;
		desobj1.transform.Translate(desobj1.transform.up*5);
		desobj1.transform.localScale += new Vector3(50,50,50);
		//要塞→破壊
		GameOver.SendMessage("End");
		Destroy (gameObject);
	}

}
