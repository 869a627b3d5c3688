/*
 * Plays toride stage scenes 1 and 2 through the host's scripted waits, presses, collisions and
 * keys, and checks aiming, firing, the win, loss and pause flows, the forecast line, the wall, the
 * terrain heightmap and the CSV log. The constructor resets the statics the title and options
 * would set, since they survive between tests, and Start reloads the scene after seeding Random so
 * terrain and enemy aim repeat. Fire and the scripts lean on the cannon's timing: the barrel
 * reaches 45° after two seconds, and four quick presses open the pause menu.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Toride scenes 1 (terrain) and 2 (wall).</summary>
public class TorideStageTests : HostTest
{
	const string Win = "ヒット！\nあなたの勝ちです";

	public TorideStageTests()
	{
		// The statics the title and options set, as they leave them after a fresh start.
		TitleSceneStart.gamestarttime = "20250101000000";
		titlescript.logStartFlag = false;
		forecast.forcastflag = true;
		AddCubeScript.flatflag = false;
		TerranSwitch.terranswich = false;
		OptionScript.bgmflag = false;
		cannon.isPauseback = false;
	}

	/// <summary>Starts the stage, then loads it again with Random seeded, so its terrain and the
	/// enemy's aim come out alike each run.</summary>
	static void Start(int scene)
	{
		Host.Start("toride", scene);
		Random.InitState(0);
		Engine.LoadLevel(scene);
	}

	/// <summary>Aims at 45° for two seconds, then starts the gauge and fires at once.</summary>
	static void Fire() => Run("wait 2", "press", "press");

	static GameObject[] Shells() => Engine.Scene.Where(o => o.name == "shell(Clone)").ToArray();

	/// <summary>
	/// Reads the whole 513 by 513 heightmap, indexed [z, x], with heights normalised to the
	/// terrain's 0 to 1 range.
	/// </summary>
	static float[,] Heights(TerrainData data) => data.GetHeights(0, 0, 513, 513);

	[Fact]
	public void BarrelSwingsGaugeRunsAndBothSidesFire()
	{
		Start(1);
		Run("wait 2");
		Assert.Equal(315, Find("Player").transform.eulerAngles.z, 1);
		Assert.Equal("角度45.0°強さ0", Text("powerText"));
		Run("press", "wait 1");
		Assert.Equal("角度45.0°強さ11", Text("powerText"));
		Assert.True(Find("blackgauge").transform.localScale.y < 0.95f);
		Run("press", "wait 0.1");
		var shells = Shells();
		Assert.Equal(2, shells.Length);
		Assert.True(shells[0].GetComponent<Rigidbody>().velocity.x > 50);
		Assert.True(shells[1].GetComponent<Rigidbody>().velocity.x < -50);
		AssertAlongTheBarrel(shells[0], "Player", 1);
		AssertAlongTheBarrel(shells[1], "EnemyFortress", 1);
		Assert.StartsWith("発射回数: 2", Text("ScoreText"));
		var fall = shells[0].GetComponent<Rigidbody>().velocity.y;
		Run("wait 1");
		Assert.InRange(fall - shells[0].GetComponent<Rigidbody>().velocity.y, 29, 31); // the forecast's gravity
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void HittingTheFortressWinsHittingThePlayerLosesAndAPressRestarts()
	{
		Start(2);
		Fire();
		Run("hit EnemyFortress shell(Clone)");
		Assert.Equal(Win, Text("GameEndText"));
		Assert.True(Shown("GameEndText") && Shown("Panel"));
		// A win freezes time and enlarges the score text, and the fortress is destroyed without an
		// explosion.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(38, Get<Text>("ScoreText").fontSize);
		Assert.Null(Find("EnemyFortress"));
		Assert.Equal(0, Count("explosion(Clone)"));
		Run("press");
		Assert.False(Shown("GameEndText") || Shown("Panel"));
		Assert.Equal(1, Time.timeScale);
		Fire();
		Run("hit Player shell(Clone)");
		Assert.Equal("ヒット！\nあなたの負けです", Text("GameEndText"));
		Assert.True(Shown("Panel"));
		Assert.Equal(0, Time.timeScale);
		Assert.Null(Find("Player"));
		Run("press");
		Assert.NotNull(Find("Player"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FourQuickPressesPauseAPressResumesOrGoesToTheTitle()
	{
		Start(1);
		// Four presses close together open the pause menu instead of aiming and firing; one more
		// press, with the arrow on its first entry, resumes.
		Run("press", "press", "press", "press");
		Assert.True(Shown("PauseTitle") && Shown("PauseText") && Shown("PauseArrow") && Shown("Panel"));
		Assert.Equal(0, Time.timeScale);
		Run("press");
		Assert.False(Shown("PauseTitle") || Shown("PauseArrow"));
		Assert.Equal(1, Time.timeScale);
		// Another 2.5 seconds moves the arrow to y -114, whose entry goes back to the title.
		Run("press", "press", "press", "press", "wait 2.5");
		Assert.True(Shown("PauseTitle"));
		Assert.Equal(-114, Find("PauseArrow").transform.localPosition.y);
		Run("press", "wait 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AfterAResumeSlowPressesDoNotPause()
	{
		Start(1);
		Run("press", "press", "press", "press", "press");
		for (int i = 0; i < 5; i++)
		{
			// Presses 1.5 seconds apart never build the quick run of four that a pause needs.
			Run("wait 1.5", "press");
			Assert.False(cannon.isPause);
		}
		Assert.False(Shown("PauseTitle"));
	}

	[Fact]
	public void TheLogHoldsTheHeaderAndARowForEachEvent()
	{
		titlescript.logStartFlag = true;
		Start(1);
		Run("press", "press", "press", "press", "press");
		Fire();
		Run("hit EnemyFortress shell(Clone)", "press");
		Fire();
		Run("hit Player shell(Clone)");
		var lines = File.ReadAllLines("20250101000000TorideLog.csv");
		Assert.Equal("GameTime,TotalTime,DeltaTime,Pushcount,Angle,Power,AngleTargetError,PowerTargetError,EnemyAngle,EnemyPower,", lines[1]);
		// Rows of five columns are presses and rows of eleven are shots; longer rows carry their
		// event name in column 11.
		var rows = lines.Skip(2).Select(l => l.Split(',')).Select(c => c.Length == 5 ? "push" : c.Length == 11 ? "shot" : c[11]);
		Assert.Equal("push shot push Pause shot push shot Win push shot Lose", string.Join(" ", rows));
	}

	[Fact]
	public void TheForecastFollowsTheAngleUnlessTurnedOff()
	{
		Start(1);
		Run("wait 1");
		var line = Get<LineRenderer>("ForecastLine");
		var p = Find("Player").transform.position;
		// The line starts 15 units out along the barrel; at 45° the dot would sit cos·(15 +
		// 110·224·sin/30) ≈ 0.707·(15 + 581) ≈ 421 units right of the player.
		float a = cannon.angle * Mathf.Deg2Rad, dot = Find("landdot").transform.position.x;
		Assert.Equal(100, line.positionCount);
		Assert.Equal(p.x + Mathf.Cos(a) * 15, line.GetPosition(0).x, 3);
		Assert.Equal(p.x + Mathf.Cos(a) * (15 + 110 * 224 * Mathf.Sin(a) / 30), dot, 2);
		Run("wait 1");
		Assert.True(Find("landdot").transform.position.x > dot + 50);
		forecast.forcastflag = false;
		Start(1);
		Assert.Null(Find("ForecastLine"));
		Assert.Null(Find("landdot"));
		Run("wait 1");
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheWallStandsUnlessFlatAndABallBreaksACubeIntoEight()
	{
		Start(2);
		Fire();
		var wall = Get<AddCubeScript>("Wall");
		// Row r holds (hight + 3 - r) * 2 cubes, so with hight 3 the wall has 12 + 10 + 8 = 30.
		int wide = (int)wall.hight + 2, cubes = 0;
		for (int row = 0; row < wall.hight; row++) cubes += (wide + 1 - row) * 2;
		Assert.Equal(cubes, Count("cube2(Clone)"));
		Run("hit cube2(Clone) shell(Clone)");
		Assert.Equal(cubes - 1, Count("cube2(Clone)"));
		var pieces = Engine.Scene.Where(o => o.name == "cube1(Clone)").ToArray();
		Assert.Equal(8, pieces.Length);
		// The hit cube is replaced by eight smaller pieces under the wall, each flung faster than
		// 50.
		Assert.All(pieces, c => Assert.True(c.transform.parent == wall.transform && c.GetComponent<Rigidbody>().velocity.magnitude > 50));
		Assert.Empty(Engine.Errors);
		AddCubeScript.flatflag = true;
		Start(2);
		Run("wait 0.1");
		Assert.Null(Find("Wall"));
		Assert.Equal(0, Count("cube2(Clone)"));
	}

	[Fact]
	public void TheTerrainIsShapedDentedAndWrittenBack()
	{
		Start(1);
		var data = Get<Terrain>("Terrain").terrainData;
		Assert.Null(Find("Terrain2"));
		Assert.Equal(0.3f, Heights(data).Cast<float>().Max(), 4);
		foreach (var name in new[] { "Player", "EnemyFortress" })
		{
			var p = Find(name).transform.position;
			Assert.True(p.y > 0);
			Assert.Equal(data.GetHeight((int)p.x, (int)p.z), p.y);
		}
		Fire();
		var shell = Find("shell(Clone)");
		var s = shell.transform.position;
		// Maps world position to a heightmap sample, 513 samples over 1000 units, so x 500 maps to
		// column 256.
		int z = (int)(s.z * 513 / 1000), x = (int)(s.x * 513 / 1000);
		float before = Heights(data)[z, x];
		Run("hit shell(Clone) Terrain");
		// A terrain hit lowers that sample by 0.01 and destroys the shell without an explosion,
		// while a hit on the player does explode.
		Assert.Equal(before - 0.01f, Heights(data)[z, x], 4);
		Assert.False(shell);
		Assert.Equal(0, Count("explosion(Clone)"));
		Run("hit shell(Clone) Player");
		Assert.Equal(1, Count("explosion(Clone)"));
		Run("press");
		// After the restart every height sample reads zero.
		Assert.Equal(0, Heights(data).Cast<float>().Max());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ShellsAndExplosionsAreRemoved()
	{
		AddCubeScript.flatflag = true;
		Start(2);
		Fire();
		Run("hit shell(Clone) Floor");
		Assert.Equal(1, Count("explosion(Clone)"));
		Assert.Single(Shells());
		// An explosion lasts between 4.8 and 5.2 seconds, and the other shell is gone within 20
		// more seconds.
		Run("wait 4.8");
		Assert.Equal(1, Count("explosion(Clone)"));
		Run("wait 0.4");
		Assert.Equal(0, Count("explosion(Clone)"));
		Run("wait 20");
		Assert.Empty(Shells());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ShellsOnShellsExplodeThePartWinsAndTheOtherTerrainCanBeKept()
	{
		AddCubeScript.flatflag = true;
		Start(2);
		Fire();
		var shells = Shells();
		Engine.Hit(shells[0], shells[1]);
		Engine.Frame();
		Assert.Equal(2, Count("explosion(Clone)"));
		Assert.Empty(Shells());
		Run("wait 3");
		Fire();
		// This Fire's two presses come over three seconds after the previous pair, so together
		// they never make a pause.
		Assert.False(cannon.isPause);
		// A hit on the enemy's wall part counts as a win too.
		Run("hit EnemyWall shell(Clone)");
		Assert.Equal(Win, Text("GameEndText"));
		// The terrain switch swaps the shaped Terrain for Terrain2; a hit on it removes only the
		// shell that struck.
		TerranSwitch.terranswich = true;
		Start(1);
		Assert.Null(Find("Terrain"));
		Assert.NotNull(Find("Terrain2"));
		Fire();
		Run("hit shell(Clone) Terrain2");
		Assert.Single(Shells());
		Assert.Empty(Engine.Errors);
	}
}
