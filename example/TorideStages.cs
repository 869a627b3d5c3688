// Toride scenes 1 (terrain stage) and 2 (wall stage), built in code as the host loads them.
using UnityEngine;
using UnityEngine.UI;

public static partial class TorideScenes
{
	/// <summary>
	/// TerrainStage is build index 1 (Stage1) in Host.Games.
	/// </summary>
	public static void TerrainStage()
	{
		// Each ground gets its own 513 by 513 heightmap, 1000 units square and 60 high:
		// TerrainData.GetHeight multiplies a sample by size.y, so a sample of 0.5 gives 30 units.
		GameObject Ground(string name)
		{
			var go = new GameObject(name);
			go.AddComponent<Terrain>().terrainData = new TerrainData { heightmapResolution = 513, size = new Vector3(1000, 60, 1000) };
			return go;
		}
		var terrain = Ground("Terrain");
		terrain.AddComponent<TerrainScript>().terrainFlag = true;
		// TerranSwitch gets both grounds, but only the first carries TerrainScript with
		// terrainFlag set.
		var terrainSwitch = new GameObject("TerranSwitch").AddComponent<TerranSwitch>();
		terrainSwitch.terran = terrain;
		terrainSwitch.terran2 = Ground("Terrain2");
		FortressStage();
	}

	public static void WallStage()
	{
		// Cube returns a prefab of edge size with a Rigidbody, plus a CubeScripts with cubesize =
		// piece when piece is above 0. Here the 2-unit cube names 1 and the 1-unit cube names 0.5,
		// while the 0.5 cube gets no script.
		GameObject Cube(float size, float piece)
		{
			var go = new GameObject("cube" + size);
			go.transform.localScale = Vector3.one * size;
			go.AddComponent<Rigidbody>();
			if (piece > 0) go.AddComponent<CubeScripts>().cubesize = piece;
			return Engine.Prefab(go);
		}
		// Floor has no components, only a transform centred at (170, 3, 96) and scaled 600 by 1 by
		// 100.
		var floor = new GameObject("Floor");
		floor.transform.position = new Vector3(170, 3, 96);
		floor.transform.localScale = new Vector3(600, 1, 100);
		var wall = new GameObject("Wall").AddComponent<AddCubeScript>();
		wall.cube = Cube(2, 1);
		// No collisions here hold the wall on the Floor, so its cubes stand without gravity.
		wall.cube.GetComponent<Rigidbody>().useGravity = false;
		wall.depth = 1;
		// The key is built from a float: + 1f gives "Prefabs/cube1", and + 0.5f gives
		// "Prefabs/cube0.5" only under a culture that writes a dot as the decimal point.
		Engine.Resources["Prefabs/cube" + 1f] = Cube(1, 0.5f);
		Engine.Resources["Prefabs/cube" + 0.5f] = Cube(0.5f, 0);
		FortressStage();
	}

	/// <summary>What both stages hold: the UI, the two fortresses, the shell, the forecast and the music.
	/// PauseArrow comes before Player, so PauseScript sees a press before cannon does.</summary>
	static void FortressStage()
	{
		Image Picture(string name, bool shown)
		{
			var image = new GameObject(name).AddComponent<Image>();
			image.enabled = shown;
			return image;
		}
		Text Label(string name, string text, bool shown)
		{
			var label = new GameObject(name).AddComponent<Text>();
			label.text = text;
			label.enabled = shown;
			return label;
		}
		Picture("blackgauge", true);
		var powerText = Label("powerText", "", true);
		Label("ScoreText", "", true).gameObject.AddComponent<ScoreText>();
		Label("GameEndText", "", false);
		Picture("Panel", false);
		var arrow = Picture("PauseArrow", false).gameObject;
		arrow.AddComponent<PauseScript>();
		arrow.AddComponent<AudioSource>().clip = Host.Clip("pause");
		Label("PauseTitle", "ポーズ", false);
		Label("PauseText", "ゲームにもどる\nタイトルにもどる", false);

		var explosion = new GameObject("explosion");
		explosion.AddComponent<ParticleSystem>();
		explosion.AddComponent<ParticleDestroy>();
		// Because ColDestroy.obj points at the explosion prefab, which lies outside the shell's
		// hierarchy, Instantiate's remapping leaves it alone, so every shell clone still refers to
		// that one prefab.
		var shell = new GameObject("shell") { tag = "ball" };
		shell.AddComponent<Rigidbody>();
		shell.AddComponent<ColDestroy>().obj = Engine.Prefab(explosion);
		shell.AddComponent<autoDestroy>();
		Engine.Prefab(shell);

		// Player stands at x 0 and EnemyFortress at x 340, both at y 3.5 and z 96, the z of the
		// Floor in the wall stage.
		var player = new GameObject("Player") { tag = "Player" };
		player.transform.position = new Vector3(0, 3.5f, 96);
		player.transform.localScale = new Vector3(3, 18, 3);
		var gun = player.AddComponent<cannon>();
		gun.cannonPrefab = shell;
		gun.powerText = powerText;
		player.AddComponent<LogSave>();

		var enemy = new GameObject("EnemyFortress");
		enemy.transform.position = new Vector3(340, 3.5f, 96);
		enemy.transform.eulerAngles = new Vector3(0, 0, -30);
		var enemyGun = enemy.AddComponent<EnemyCannon>();
		enemyGun.timer = 0.7f;
		enemyGun.cannonPrefab = shell;
		enemyGun.player = player;
		// EnemyWall is parented with worldPositionStays false, so it sits at the fortress's origin
		// and turns with it; lunchCol is given the fortress itself.
		var part = new GameObject("EnemyWall");
		part.transform.SetParent(enemy.transform, false);
		part.AddComponent<lunchCol>().fortress = enemy;

		// landdot is a child of ForecastLine at its origin.
		var line = new GameObject("ForecastLine");
		line.AddComponent<LineRenderer>();
		line.AddComponent<forecast>();
		new GameObject("landdot").transform.SetParent(line.transform, false);

		// The stage music is the same 60 s silent clip with bgmswitch, as in the menus.
		var bgm = new GameObject("bgm");
		bgm.AddComponent<AudioSource>().clip = Host.Clip("bgm", 60);
		bgm.AddComponent<bgmswitch>();
	}
}
