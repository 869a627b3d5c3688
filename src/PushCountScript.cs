using UnityEngine;

public class PushCountScript : MonoBehaviour {

	public static int PushCount;
	public static bool LunchPushFlag;
	/// <summary>
	/// The 1000 slots are used in turn, so press number 1000 wraps round to the first.
	/// </summary>
	private float[] Pushtime = new float[1000];

	// Use this for initialization
	void Start () {
		PushCount = 0;
		LunchPushFlag = false;
	
	}
	
	// Update is called once per frame
	void Update() {

		if(Input.GetButtonDown("Fire1")){
			PushCount++;
			print(PushCount % 2);
			if(PushCount % 2 == 1)
			{
			}
			else if(PushCount % 2 == 0)
			{
				LunchPushFlag = true;
			}

			Pushtime[PushCount % 1000] = Time.time;
			// Three presses within 4 seconds count as a rapid-press pause trigger.
			if(PushCount > 3 && (Pushtime[PushCount % 1000] - Pushtime[(PushCount-3) % 1000]) < 4)
			{
				Pause();
			}
		}

	}

	void Pause()
	{
	
	}
}
