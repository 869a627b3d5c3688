// Toride scenes built in code, as the host loads them.
using UnityEngine;
using UnityEngine.UI;

public static partial class TorideScenes
{
	/// <summary>
	/// Versus is build index 5. Here the shell prefab has only a Rigidbody, the explosion prefab is
	/// an empty object, and both players share the two.
	/// </summary>
	public static void Versus()
	{
		var shell = new GameObject("shell");
		shell.AddComponent<Rigidbody>();
		Engine.Prefab(shell);
		var explosion = Engine.Prefab(new GameObject("explosion"));
		// Both players are handed the same GameOver object, whose Text starts enabled, since Label
		// never disables it.
		var over = Label("GameOver");
		over.text = "ゲームオーバー";
		over.gameObject.AddComponent<GameOverScript>();

		// The two players stand 600 units apart, at x -300 and 300, turned 270 and 90 degrees
		// about z.
		var one = new GameObject("Player1");
		one.transform.position = new Vector3(-300, 0, 0);
		one.transform.eulerAngles = new Vector3(0, 0, 270);
		var first = one.AddComponent<VScannon>();
		first.cannonPrefab = shell;
		first.desobj = explosion;
		first.GameOver = over.gameObject;
		first.powerText = Label("powerText1");

		var two = new GameObject("Player2");
		two.transform.position = new Vector3(300, 0, 0);
		two.transform.eulerAngles = new Vector3(0, 0, 90);
		var second = two.AddComponent<VSPlayer2>();
		second.cannonPrefab = shell;
		second.desobj = explosion;
		second.GameOver = over.gameObject;
		second.powerText = Label("powerText2");

		// The meters get blank 64 by 64 textures, and three scripts have vsmode set.
		var needle = new GameObject("meterChange").AddComponent<meterChange>();
		needle.texture = new Texture2D(64, 64);
		needle.vsmode = true;
		new GameObject("meter2").AddComponent<meter2>().texture = new Texture2D(64, 64);
		var gauge = new GameObject("PingPongMove").AddComponent<PingPongMove>();
		gauge.push = 0;
		gauge.vsmode = true;
		var bar = new GameObject("pingpong2");
		bar.AddComponent<pingpong2>().vsmode = true;
		bar.AddComponent<scalechange2>().CHANGE_X = true;

		// A local function can be called above its declaration; each call makes a new object that
		// holds only a Text.
		Text Label(string name) => new GameObject(name).AddComponent<Text>();
	}
}
