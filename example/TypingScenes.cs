// Typing board scenes built in code, as the host loads them.
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class TypingScenes
{
	/// <summary>
	/// Menu is build index 0 of typing; StartButton gets a Button with no listeners set here and a
	/// silent 0.5 s clip.
	/// </summary>
	public static void Menu()
	{
		var start = new GameObject("StartButton");
		start.AddComponent<AudioSource>().clip = Host.Clip("start");
		start.AddComponent<Button>();
		Slider("SpeedSlider", 0);
		Slider("WordSlider", 1);
	}

	public static void Board()
	{
		// Main Camera carries only the 60 s silent music clip.
		new GameObject("Main Camera").AddComponent<AudioSource>().clip = Host.Clip("bgm", 60);
		var end = new GameObject("EndText").AddComponent<Text>();
		end.text = "おわり";
		end.enabled = false;
		// GetManifestResourceStream gives null when no embedded resource has that name, and
		// StreamReader then throws, stopping the build; the using closes the stream once the whole
		// text is read.
		using (var words = new StreamReader(typeof(TypingScenes).Assembly.GetManifestResourceStream("Dictionary.txt")))
			new GameObject("Dictionary").AddComponent<Dictionary>().resouce = new TextAsset(words.ReadToEnd());

		// Both templates are made prefabs after they are filled, so StringButton's Text child goes
		// with it into the template.
		var cell = UI("StringButton");
		cell.AddComponent<Image>();
		new GameObject("Text").AddComponent<Text>().transform.SetParent(cell.transform, false);
		var theme = UI("ThemeText");
		theme.AddComponent<Text>();

		var board = new GameObject("TypingBoard");
		board.AddComponent<AudioSource>();
		board.AddComponent<MakeLog>();
		var make = board.AddComponent<MakeTypingBoard>();
		// Three silent 0.5 s clips, in the order right, column, clear.
		make.AudioClips = new[] { Host.Clip("right"), Host.Clip("column"), Host.Clip("clear") };
		make.ButtonPrefab = Engine.Prefab(cell);
		make.ThemeGameObject = Engine.Prefab(theme);
	}

	/// <summary>
	/// Unqualified, Slider here names the global Slider script, which wins over the using import,
	/// so the object gets both the UI slider and the script. The host's slide command writes the UI
	/// slider's value on this object by name.
	/// </summary>
	static void Slider(string name, int caseNum)
	{
		var go = new GameObject(name);
		go.AddComponent<UnityEngine.UI.Slider>();
		var slider = go.AddComponent<Slider>();
		slider.caseNum = caseNum;
		slider.ValText = new GameObject(name + "Text").AddComponent<Text>();
	}

	static GameObject UI(string name)
	{
		var go = new GameObject(name);
		go.AddComponent<RectTransform>();
		return go;
	}
}
