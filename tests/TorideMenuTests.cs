/*
 * Drives toride scenes 0, 3 and 4 through the shared host with timed waits, presses and keys, and
 * checks the texts shown, the cursor position, the loaded level and the static flags each choice
 * sets. Statics such as forecast.forcastflag and TitleSceneStart.gamestarttime carry over between
 * host starts, so the tests set the ones they read before starting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TorideMenuTests : HostTest
{
	[Fact]
	public void TitleCursorStepsAndEachPickDoesItsPart()
	{
		// Waiting 2*i+1 seconds lands the cursor on entry i, e.g. 5 seconds puts it on entry 2 at
		// y -120; entry 3 goes last because it keeps level 0 and switches the title to the other
		// texts.
		float[] places = { 0, -50, -120, -180, -260 };
		int[] levels = { 1, 2, 2, 0, 3 };
		string[] normal = { "text", "text2", "text3", "text8", "text7" }, other = { "text4", "text5", "text6", "text9" };
		foreach (int i in new[] { 0, 1, 2, 4, 3 })
		{
			Host.Start("toride");
			Run($"wait {2 * i + 1}");
			Assert.True(normal.All(Shown) && !other.Any(Shown));
			Assert.Equal(new Vector3(-250, places[i], 0), Find("titlecursor").transform.localPosition);
			Run("press");
			Assert.Equal(levels[i], Application.loadedLevel);
			// Entries 1 and 2 both load level 2, and only entry 2 sets the flat flag.
			if (i < 3) Assert.Equal(i == 2, AddCubeScript.flatflag);
		}
		Assert.True(other.All(Shown) && !normal.Take(4).Any(Shown) && Shown("text7"));
		Assert.False(forecast.forcastflag);
		Run("wait 7", "press");
		Assert.True(normal.All(Shown) && !other.Any(Shown) && forecast.forcastflag);
		Run("wait 1", "key escape");
		Assert.True(Engine.Quitted);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TitleTakesTheStartStampOncePerRunAndTurnsTheForecastOnEachVisit()
	{
		TitleSceneStart.GameStartFlag = false;
		Host.Start("toride");
		Run("wait 0.1");
		Assert.Matches(@"^\d{14}$", TitleSceneStart.gamestarttime);
		TitleSceneStart.gamestarttime = "first";
		forecast.forcastflag = false;
		// Nine seconds reaches entry 4, which loads level 3; escape there returns to the title,
		// which keeps the stamp it already took.
		Run("wait 9", "press", "key escape", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal("first", TitleSceneStart.gamestarttime);
		Assert.True(forecast.forcastflag && titlescript.logStartFlag);
		Run("key escape");
		Assert.False(TitleSceneStart.GameStartFlag);
	}

	[Fact]
	public void InstructionKeysLoadTheirScenes()
	{
		for (int k = 1; k <= 5; k++)
		{
			Host.Start("toride", 3);
			Run($"key {k}");
			Assert.Equal(k, Application.loadedLevel);
		}
		Host.Start("toride", 3);
		Run("key escape", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(Engine.Quitted);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void OptionsSwitchThePauseMenuAndTheMusic()
	{
		cannon.isPause = false;
		OptionScript.bgmflag = false;
		Host.Start("toride", 4);
		Run("wait 1");
		Assert.Equal("現在：ポーズメニューオフ\nポーズメニューをオンに", Text("menuText"));
		Run("press", "wait 0.1");
		Assert.True(cannon.isPause);
		Assert.Equal("現在：ポーズメニューオン\nポーズメニューをオフに", Text("menuText"));
		// Five more seconds bring the cursor to -170, whose entry returns to the title with the
		// music left off.
		Run("wait 5");
		Assert.Equal(-170, Find("optioncursor").transform.localPosition.y);
		Run("press");
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(Get<AudioSource>("bgm").isPlaying);
		Host.Start("toride", 4);
		Run("wait 3");
		Assert.Equal(-50, Find("optioncursor").transform.localPosition.y);
		Run("press");
		Assert.True(Get<AudioSource>("bgm").isPlaying);
		Assert.Empty(Engine.Errors);
		Host.Start("toride", 4);
		Run("key escape");
		Assert.True(Engine.Quitted);
	}
}
