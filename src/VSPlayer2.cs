/*
 * Runs one versus-mode cannon as a cycle of Fire1 presses counted in pushflag. The barrel sweeps
 * while the count is 2 and the power bounces while it is 3. The fourth press fires once, and the
 * press after that resets the aim to 90 degrees. Any collision shows an effect, sends End to
 * GameOver and removes the cannon.
 */
using UnityEngine;
using UnityEngine.UI;

public class VSPlayer2 : MonoBehaviour {
	public GameObject cannonPrefab;
	private GameObject obj;
	private GameObject obj1;
	public GameObject desobj;
	private GameObject desobj1;

	public float maxValue = 100f;
	public float changeSpeed = 100f;
	
	private int pushflag;
	private int flag;
	private meterChange MeterChange;
	private float rotation;
	private float angle;
	private float angle1;
	private float value;
	
	public GameObject GameOver;
	private string strAngle1;
	private string strAngle2;
	private string strPower1;
	private string strPower2;

	public Text powerText;

	void Start () {
		rotation = 0;
		pushflag = 0;
	}
	
	void Update () {

		if(Input.GetButtonDown("Fire1"))
		{
			pushflag++;
		}
		if(pushflag == 3)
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
			transform.eulerAngles = new Vector3 (0, 0, 90);
		}

		// angle goes negative as the sweep starts, so the display shows it negated.
		angle1 = angle*-1;

		strAngle2 = angle1.ToString("f1");
		strPower2 = value.ToString("f1");
		
		powerText.text = "角度" + strAngle2 + "°\n強さ" + strPower2;

	}

	void FixedUpdate()
	{
		if(pushflag == 2)
		{
			if(flag == 0)
			{
					// rotation only counts steps, 0.1 per fixed update, so each half of the sweep
					// lasts about 200 fixed updates at 22 degrees per second.
					rotation += 0.1f;
					transform.Rotate(new Vector3(0,0,-22)*Time.deltaTime);
				angle -= 22*Time.deltaTime;
			}

			if(flag == 1)
			{
					rotation -= 0.1f;
					transform.Rotate(new Vector3(0,0,22)*Time.deltaTime);
				angle += 22*Time.deltaTime;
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
		// PingPong bounces between 0 and maxValue; with the defaults, at Time.time 1.5 the value
		// is 100 - 50 = 50.
		value = Mathf.PingPong(Time.time*changeSpeed,maxValue);
	}
	
	void Attack()
	{
		obj = Instantiate( cannonPrefab, transform.position, transform.rotation ) as GameObject;
		// Translate reads the vector in local space, so the shell starts 22 units along the
		// barrel, away from the barrel's own collider.
		obj.transform.Translate(Vector3.up*22);
		// Launch speed is twice the power, so power 50 gives 100 units per second.
		obj.GetComponent<Rigidbody>().velocity = transform.up * value * 2;
		pushflag = 5;

	}
	
	void OnGUI () 
	{
	

	} 

	public void OnCollisionEnter(Collision collision)
	{

		desobj1 = Instantiate (desobj, transform.position, Quaternion.identity)as GameObject;
		desobj1.transform.Translate(desobj1.transform.up*5);
		desobj1.transform.localScale += new Vector3(50,50,50);
			GameOver.SendMessage("End");
		Destroy (gameObject);
	}

}
