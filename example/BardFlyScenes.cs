// BardFly scenes built in code, as the host loads them.
using UnityEngine;
using UnityEngine.UI;

public static class BardFlyScenes
{
	/// <summary>
	/// Title is build index 0 of bardfly in Host.Games; "Main", set as scenename below, is the name
	/// Host gives build index 1, the Game scene.
	/// </summary>
	public static void Title()
	{
		var button = new GameObject("StartButton");
		button.AddComponent<AudioSource>();
		var start = button.AddComponent<button1>();
		// Host.Clip gives a silent clip of the default 0.5 s, which the stub AudioSource counts as
		// playing for 0.5 s of real time, or 30 host frames.
		start.audioClip1 = Host.Clip("start");
		start.scenename = "Main";
	}

	public static void Game()
	{
		var player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<AudioSource>().clip = Host.Clip("jump");
		var bird = player.AddComponent<BardFly>();
		bird.Log = true;
		new GameObject("scorePanel").AddComponent<Image>();
		bird.scoreText = new GameObject("score").AddComponent<Text>();
		var gameover = new GameObject("gameover").AddComponent<Text>();
		gameover.text = "GAME OVER";
		gameover.enabled = false;
		new GameObject("Emitter_Grass_S_B").AddComponent<ParticleSystem>();

		var pipe = new GameObject("Dokan");
		// Rigidbody's useGravity starts true, so it is switched off for the pipe.
		pipe.AddComponent<Rigidbody>().useGravity = false;
		pipe.AddComponent<MoveObj>();
		// The halves sit 4 units below and above the pipe's origin, with the gate at the origin
		// between them; each half gets its own hit clip.
		Half(pipe, "DokanDown", -4);
		Half(pipe, "DokanUp", 4);
		Part(pipe, "gate", 0).AddComponent<Collider2D>();
		// Engine.Prefab takes the pipe and, through its transform, every child out of the scene,
		// so it must run after all three parts are parented; a part added later would stay a live
		// object.
		new GameObject("CreateObj").AddComponent<CreateObj>().prefab = Engine.Prefab(pipe);
	}

	public static void Results()
	{
		var result = new GameObject("ScoreResult");
		result.AddComponent<Text>();
		result.AddComponent<ScoreResult>();
	}

	/// <summary>
	/// Parenting with worldPositionStays false and then setting localPosition makes y an offset
	/// from the pipe: y = -4 lands 4 units below it wherever the pipe is placed.
	/// </summary>
	static GameObject Part(GameObject pipe, string name, float y)
	{
		var part = new GameObject(name);
		part.transform.SetParent(pipe.transform, false);
		part.transform.localPosition = new Vector3(0, y, 0);
		return part;
	}

	static void Half(GameObject pipe, string name, float y)
	{
		var half = Part(pipe, name, y);
		half.AddComponent<AudioSource>().clip = Host.Clip("hit");
		half.AddComponent<HitSound>();
	}
}
