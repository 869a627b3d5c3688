/*
 * Produces a gauge value that scalechange2 reads. The first Fire1 press zeros the value, and after
 * push more presses it oscillates until Lunch clears the count. Pause freezes it and Pauseend
 * resumes it.
 */
using UnityEngine;

public class pingpong2 : MonoBehaviour {
	public float maxValue = 1;
	public float changeSpeed = 1;
	public float value;
	public int push = 2;

	private int flag;
	public bool vsmode;
	private bool lunch;
	private float pingtime;
	private bool stopflag;

	// Use this for initialization
	void Start () {
		stopflag = false;
		lunch = false;
		value = maxValue;
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("Fire1")){
			flag++;
			if(flag==1)
			{
				value = 0;
				pingtime = 0;
			}
		}
		if(flag == 1+push && stopflag == false)
		{
			pingtime += Time.deltaTime;
			// With the defaults, at pingtime 0.5 the sine is 1 and value is 1 - 1 = 0.
			value = maxValue - Mathf.PingPong(Mathf.Sin(pingtime * Mathf.Deg2Rad * 180 / changeSpeed), maxValue);
		}
		if(vsmode && flag == 5)
		{
			flag = 0;
			value = 0;
		}
	
		if(lunch)
		{
			flag = 0;
			lunch = false;

		}
	}

	public void Lunch()
	{
		lunch = true;

	}
	
	public void End()
	{
	}
	public void Pause()
	{
		stopflag = true;
	}
	public void Pauseend()
	{
		stopflag = false;
	}
}
