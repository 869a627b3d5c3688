/*
 * Draws a texture in the immediate-mode GUI, turned about a fixed screen point by an angle that
 * sweeps between the second and third Fire1 presses; the fifth press resets it.
 */
using UnityEngine;

public class meter2 : MonoBehaviour {
	public Texture2D texture;
	
	public float rotation = -5;
	public float value = 5;
	public float angle = -5;
	
	private Vector2 pivotPoint;
	
	private int flag;
	private int rotflag;
	
	void Update()
	{
		if(Input.GetButtonDown("Fire1"))
		{
			rotflag++;
			if(rotflag == 5)
			{
				rotation = 0;
				rotflag = 0;
			}
		}
		angle = rotation * 9;
	}
	
	void FixedUpdate()
	{
		if(rotflag == 2)
		{
			if(flag == 0)
			{
				rotation += 0.1f;
			}
			if(flag == 1)
			{
				rotation -= 0.1f;
			}
			if(rotation >= 0)
			{
				flag = 1;
			}
			if(rotation <= -20)
			{
				flag = 0;
			}
		}
	}
	
	void OnGUI()
	{
		pivotPoint = new Vector2(950f, 443f);
		Matrix4x4 backupMatrix = GUI.matrix;
		// With value 5, rotation -10 turns the texture by -10 / 2 * -1 * 5 = 25 degrees.
		GUIUtility.RotateAroundPivot(rotation / 2 * -1 * value, pivotPoint);
		GUI.DrawTexture(new Rect(865f, 390f, 120f, 120f), texture);
		GUI.matrix = backupMatrix;
	}
}
