// Toride scenes built in code, as the host loads them.
using UnityEngine;
using UnityEngine.UI;

public static partial class TorideScenes
{
	/// <summary>
	/// Title is build index 0 of toride. Labels passed false start with their Text disabled, and
	/// titlescript gets the GameObjects rather than the Text components.
	/// </summary>
	public static void Title()
	{
		var cursor = new GameObject("titlecursor");
		var menu = cursor.AddComponent<titlescript>();
		MenuSound(cursor);
		menu.text = MenuLabel("text", "ステージ1");
		menu.text2 = MenuLabel("text2", "ステージ2");
		menu.text3 = MenuLabel("text3", "ステージ2（壁なし）");
		menu.text4 = MenuLabel("text4", "ステージ1（予測線なし）", false);
		menu.text5 = MenuLabel("text5", "ステージ2（予測線なし）", false);
		menu.text6 = MenuLabel("text6", "ステージ2（壁なし・予測線なし）", false);
		menu.text7 = MenuLabel("text7", "あそびかた");
		menu.text8 = MenuLabel("text8", "予測線：あり");
		menu.text9 = MenuLabel("text9", "予測線：なし", false);
		new GameObject("TitleSceneStart").AddComponent<TitleSceneStart>();
		MenuBgm();
	}
	public static void Instructions()
	{
		new GameObject("Switchscene").AddComponent<Switchscene>();
	}
	public static void Options()
	{
		var cursor = new GameObject("optioncursor");
		cursor.AddComponent<OptionScript>();
		MenuSound(cursor);
		// menuText is made empty, and OptionScript gets no reference to it here.
		MenuLabel("menuText", "");
		MenuBgm();
	}

	/// <summary>
	/// Each cursor gets a silent 0.5 s clip named select.
	/// </summary>
	static void MenuSound(GameObject cursor) =>
		cursor.AddComponent<AudioSource>().clip = Host.Clip("select");

	/// <summary>
	/// A 60 s silent clip counts as playing for 3600 host frames, because each frame adds 1/60 s of
	/// real time.
	/// </summary>
	static void MenuBgm()
	{
		var bgm = new GameObject("bgm");
		bgm.AddComponent<AudioSource>().clip = Host.Clip("bgm", 60);
		bgm.AddComponent<bgmswitch>();
	}

	/// <summary>
	/// Returns the GameObject, not the Text, so callers must fetch the Text to change it.
	/// </summary>
	static GameObject MenuLabel(string name, string text, bool shown = true)
	{
		var go = new GameObject(name);
		var label = go.AddComponent<Text>();
		label.text = text;
		label.enabled = shown;
		return go;
	}
}
