/*
 * Swings a meter cursor between rotation 0 and -20, by 0.1 per physics step while rotflag is 0,
 * and draws the texture turned by rotation * value / 2 around a fixed pivot; with value 5 that
 * spans 0 to -50 degrees. Each Fire1 press raises rotflag, which freezes the swing; in vsmode the
 * fifth press also resets rotation to 0. Lunch restarts the swing at 0.
 */
using UnityEngine;
public class meterChange : MonoBehaviour
{
	
	private Vector2 pivotPoint;
	public Texture2D texture;
	private int flag = 0;
 
	//carsol's angle
	public float rotation = -5f;
	public float value = 5f;
	public float angle = -5f;
	
	private int rotflag = 0;

	public bool vsmode = false;

	void Start ()	
	{
		//initial value
		Time.timeScale = 1;
	} 

	void Update ()
	{
		if (Input.GetButtonDown ("Fire1")) { 
			rotflag++;
			if (rotflag == 5 && vsmode  ==  true) {
				rotation = 0;
				rotflag = 0;
			}
		}
		
		angle = rotation * -9;
	}

	void FixedUpdate(){
		if(rotflag == 0){
			if(flag == 0){
				rotation += 0.1f;
			}
			
			if(flag == 1){
				rotation -= 0.1f;
			}
			
			if(rotation >= 0f){
				flag = 1;
			}
			
			if (rotation <= -20f){
				flag = 0;
			}
		}

	}

	void OnGUI(){
		pivotPoint = new Vector2 (10f,443f);

		Matrix4x4 holdMatrix = GUI.matrix;
		GUIUtility.RotateAroundPivot (rotation * value / 2, pivotPoint);
		GUI.DrawTexture (new Rect(-30f,390f,120f,120f),texture);
		GUI.matrix = holdMatrix;
	}
	
	
	public void Lunch(){
		//stop start 
		rotation = 0;
		rotflag = 0;
	}
	
	public void End(){
		//barugate stop
		Time.timeScale = 0;
	}
}
