using UnityEngine;

public class PushCountScript : MonoBehaviour {

	public static int PushCount;
	public static bool LunchPushFlag;
	/// <summary>
	/// 1000 slots means press number 1000 runs past the end of the array.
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

			Pushtime[PushCount] = Time.time;
			// Three presses within 4 seconds count as a rapid-press pause trigger.
			if(PushCount > 3 && (Pushtime[PushCount] - Pushtime[PushCount-3]) < 4)
			{
				Pause();
			}
		}

	}

	void Pause()
	{
	
	}
}
