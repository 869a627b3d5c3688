// The host's part of Unity: loads a game's scene, then reads commands, one a line, until the
// input ends: press, key, wheel, wait, hit, pass, click, slide, show ('#' starts a comment).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>Each game's scene builders by build index, and the scenes' names.</summary>
	public static readonly Dictionary<string, (Action[] scenes, string[] names)> Games = new Dictionary<string, (Action[], string[])>
	{
		["toride"] = (new Action[] { TorideScenes.Title, TorideScenes.TerrainStage, TorideScenes.WallStage, TorideScenes.Instructions, TorideScenes.Options, TorideScenes.Versus },
			new[] { "Title", "Stage1", "Stage2", "Instructions", "Options", "Versus" }),
		["bardfly"] = (new Action[] { BardFlyScenes.Title, BardFlyScenes.Game, null, BardFlyScenes.Results },
			new[] { "Title", "Main", null, "Result" }),
		["typing"] = (new Action[] { TypingScenes.Menu, TypingScenes.Board }, new[] { "Menu", "Board" }),
	};

	public static void Main(string[] args)
	{
		Start(args[0], args.Length > 1 ? int.Parse(args[1]) : 0);
		string line;
		while (!Engine.Quitted && (line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>Starts the player afresh with the game's scenes and loads one.</summary>
	public static void Start(string game, int scene = 0)
	{
		Engine.Reset();
		(Engine.Scenes, Engine.SceneNames) = Games[game];
		if (game == "toride") Physics.gravity = new Vector3(0, -30, 0); // Toride's project setting, as forecast.cs draws it
		Engine.LoadLevel(scene);
	}

	public static void Run(string line)
	{
		var words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || Engine.Quitted) return;
		switch (words[0])
		{
			case "press":
				Engine.ButtonsDown.Add("Fire1");
				Engine.Frame();
				Engine.ButtonsUp.Add("Fire1");
				Engine.Frame();
				break;
			case "key":
				Engine.Keys.Add(words[1]);
				Engine.Frame();
				break;
			case "wheel":
				Engine.Wheel = Number(words[1]);
				Engine.Frame();
				break;
			case "wait":
				for (int i = (int)Math.Round(Number(words[1]) * 60); i > 0 && !Engine.Quitted; i--) Engine.Frame();
				break;
			case "hit":
				Engine.Frame(() => Engine.Hit(Find(words[1]), Find(words[2])));
				break;
			case "pass":
				Engine.Frame(() => Engine.Pass(Find(words[1]), Find(words[2])));
				break;
			case "click":
				Engine.Frame(() => Find(words[1]).SendMessage(words[2], words.Length > 3 ? Argument(words[3]) : null));
				break;
			case "slide":
				Engine.Frame(() => Find(words[1]).GetComponent<UnityEngine.UI.Slider>().value = Number(words[2]));
				break;
			case "show":
				Console.Write(words.Length > 1 ? Show(words[1]) : Show());
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	/// <summary>Every enabled Text (name: text) and Image of the scene.</summary>
	public static string Show()
	{
		var lines = Engine.Scene.SelectMany(o => o.GetComponents<Component>())
			.Where(c => c is Graphic g && g.enabled)
			.Select(c => c is Text t ? c.name + ": " + t.text.Replace("\n", "\\n") : c.name + ": image");
		return string.Concat(lines.Select(l => l + "\n"));
	}

	/// <summary>The object's position, rotation, scale, velocity and its scripts' public fields.</summary>
	public static string Show(string name)
	{
		var go = Find(name);
		if (go == null) return name + ": none\n";
		var t = go.transform;
		var s = $"{name}: position {t.position} rotation {t.eulerAngles} scale {t.localScale}";
		if (go.GetComponent<Rigidbody>() is Rigidbody body) s += " velocity " + body.velocity;
		if (go.GetComponent<Rigidbody2D>() is Rigidbody2D body2) s += " velocity " + body2.velocity;
		s += "\n";
		foreach (var script in go.GetComponents<Component>().OfType<MonoBehaviour>())
			foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				s += $"  {script.GetType().Name}.{f.Name} = {f.GetValue(script)}\n";
		return s;
	}

	/// <summary>A blank placeholder sound of the given length.</summary>
	public static AudioClip Clip(string name, float seconds = 0.5f) => AudioClip.Create(name, (int)(44100 * seconds), 1, 44100, false);

	static GameObject Find(string name) => GameObject.Find(name);

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static object Argument(string word) =>
		int.TryParse(word, out var i) ? i : bool.TryParse(word, out var b) ? b : (object)word;
}
