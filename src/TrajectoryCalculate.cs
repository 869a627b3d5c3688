/*
 * Predicts where a projectile is after a given time under constant, scaled gravity, starting
 * either from a force or from an initial velocity.
 */
using UnityEngine;

//経過時間から現在位置を取得
public class TrajectoryCalculate{
	//力Foeceから（開始地点、力、付与する物体の重量、重力、重力の倍率、経過時間
	public Vector3 Force(Vector3 start,Vector3 force,float mass,Vector3 gravity,float gravityScale,float time)
	{
		// The force is treated as acting for one physics step: force 100 on mass 2 with a 0.02 s
		// step gives a speed of 1.
		var stepX = force.x / mass * Time.fixedDeltaTime;
		var stepY = force.y / mass * Time.fixedDeltaTime;
		var stepZ = force.z / mass * Time.fixedDeltaTime;
		
		var gravityX = gravity.x * 0.5f * gravityScale;
		var gravityY = gravity.y * 0.5f * gravityScale;
		var gravityZ = gravity.z * 0.5f * gravityScale;
		
		var deltaPosX = stepX * time + gravityX * Mathf.Pow(time, 2);
		var deltaPosY = stepY * time + gravityY * Mathf.Pow(time, 2);
		var deltaPosZ = stepZ * time + gravityZ * Mathf.Pow(time, 2);
		
		//位置ベクトルで現在位置を出力
		return start + new Vector3(deltaPosX, deltaPosY, deltaPosZ);
	}


	//初速度velocityから（開始地点、初速度、重力、重力の倍率、経過時間）
	public Vector3 Velocity(Vector3 start,Vector3 velocity,Vector3 gravity,float gravityScale,float time)//時間による飛距離計算
	{
		var gravityX = gravity.x * 0.5f * gravityScale;
		var gravityY = gravity.y * 0.5f * gravityScale;
		var gravityZ = gravity.z * 0.5f * gravityScale;
		
		// Position = start + v*t + ½*g*scale*t²; for v.y = 10, g.y = -9.81, scale 1 and t = 1, y
		// rises 5.095.
		var deltaPosX = velocity.x * time + gravityX * Mathf.Pow(time, 2f);
		var deltaPosY = velocity.y * time + gravityY * Mathf.Pow(time, 2f);
		var deltaPosZ = velocity.z * time + gravityZ * Mathf.Pow(time, 2f);
		
		//位置ベクトルで現在位置を出力
		return start + new Vector3(deltaPosX, deltaPosY, deltaPosZ);
	}
}
