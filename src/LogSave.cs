/*
 * Appends CSV rows to a file named TitleSceneStart.gamestarttime plus TorideLog.csv, resolved
 * against the working directory. Start writes a timestamp line and a header once while
 * titlescript.logStartFlag is set, then clears the flag. Every other method opens the file,
 * appends one row of timings and cannon state, and closes it again.
 */
using UnityEngine;

public class LogSave : MonoBehaviour {

	void Start () {
			if(titlescript.logStartFlag){
				System.IO.FileInfo fi = new System.IO.FileInfo(TitleSceneStart.gamestarttime+"TorideLog.csv");
				System.IO.StreamWriter sw;
				sw=fi.AppendText();
				// The embedded newline puts the timestamp and the header on separate lines.
				sw.WriteLine(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\n" + 
				             "GameTime,TotalTime,DeltaTime,Pushcount,Angle,Power,AngleTargetError,PowerTargetError,EnemyAngle,EnemyPower,");
				sw.Flush();
				sw.Close();
				titlescript.logStartFlag = false;
			}
	}

	public void Push(){
		System.IO.FileInfo fi = new System.IO.FileInfo(TitleSceneStart.gamestarttime+"TorideLog.csv");
		System.IO.StreamWriter sw;
		sw=fi.AppendText();
		// Push fills only the first four columns: game time, level time, cannon.deltatime and the
		// push count.
		sw.Write(Time.time.ToString("f3"));
		sw.Write(",");
		sw.Write(Time.timeSinceLevelLoad.ToString("f3"));
		sw.Write(",");
		sw.Write(cannon.deltatime.ToString("f3"));
		sw.Write(",");
		sw.Write(cannon.totalpushcount);
		sw.WriteLine(",");
		sw.Flush();
		sw.Close();
	}

	public void Lunch(){
		System.IO.FileInfo fi = new System.IO.FileInfo(TitleSceneStart.gamestarttime + "TorideLog.csv");
		System.IO.StreamWriter sw;
		sw=fi.AppendText();

		sw.Write(Time.time.ToString("f3"));
		sw.Write(",");
		sw.Write(Time.timeSinceLevelLoad.ToString("f3"));
		sw.Write(",");
		sw.Write (cannon.deltatime.ToString ("f3"));
		sw.Write(",");
		sw.Write(cannon.totalpushcount);
		sw.Write(",");

		// Lunch fills all ten header columns, ending with the enemy cannon's last angle and power.
		sw.Write(cannon.f3angle);
		sw.Write(",");

		sw.Write(cannon.f3power);
		sw.Write(",");
		sw.Write(cannon.AngleTargetError);
		sw.Write(",");
		sw.Write(cannon.PowerTargetError);
		sw.Write(",");
		sw.Write(EnemyCannon.enemyangle.ToString("f3"));
		sw.Write(",");
		sw.Write(EnemyCannon.enemypowervalue.ToString("f3"));
		sw.WriteLine(",");
		sw.Flush();
		sw.Close();
	}

	public void Lose(){
		System.IO.FileInfo fi = new System.IO.FileInfo(TitleSceneStart.gamestarttime+"TorideLog.csv");
		System.IO.StreamWriter sw;
		sw=fi.AppendText();
		sw.Write(Time.time.ToString("f3"));
		sw.Write(",");
		// Eight commas after the push count leave seven empty fields, so the marker lands in field
		// 12, past the ten named columns; Win and Pause use the same layout.
		sw.WriteLine(Time.timeSinceLevelLoad.ToString("f3")+","+cannon.deltatime.ToString("f3")+ ","+cannon.totalpushcount+",,,,,,,,Lose,");
		sw.Flush();
		sw.Close();
	}
	public void Win(){
		System.IO.FileInfo fi = new System.IO.FileInfo(TitleSceneStart.gamestarttime+"TorideLog.csv");
		System.IO.StreamWriter sw;
		sw=fi.AppendText();
		sw.Write(Time.time.ToString("f3"));
		sw.Write(",");
		sw.WriteLine(Time.timeSinceLevelLoad.ToString("f3")+","+cannon.deltatime.ToString("f3")+ ","+cannon.totalpushcount+",,,,,,,,Win,");
		sw.Flush();
		sw.Close();
	}
	/// <summary>
	/// Writes the same row layout as Lose, marked Pause.
	/// </summary>
	void Pause(){
		System.IO.FileInfo fi = new System.IO.FileInfo(TitleSceneStart.gamestarttime+"TorideLog.csv");
		System.IO.StreamWriter sw;
		sw=fi.AppendText();
		sw.Write(Time.time.ToString("f3"));
		sw.Write(",");
		sw.WriteLine(Time.timeSinceLevelLoad.ToString("f3")+","+cannon.deltatime.ToString("f3")+ ","+cannon.totalpushcount+",,,,,,,,Pause,");
		sw.Flush();
		sw.Close();
	}
}
