/*
 * Plays the typing scene, where a menu sets scan speed, word count and word mode, then a board
 * steps through lines of five letters and, after a press, through that line's letters, so two
 * presses pick one letter. Pick waits for the board's scan fields to reach a letter's place before
 * pressing, and the tests check the words shown, miss counting, the end and restart, and the CSV
 * log.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TypingTests : HostTest
{
	static MakeTypingBoard Board => Get<MakeTypingBoard>("TypingBoard");

	static string Theme => string.Concat(Engine.Scene.Where(o => o.name == "ThemeText(Clone)").Select(o => o.GetComponent<Text>().text));

	static void Menu(bool words, int count)
	{
		Host.Start("typing");
		// Speed slider 0 gives a 0.3 s scan, word slider count - 1 gives count words, and the
		// board is up within 0.6 s of the start press.
		Run("wait 0.05", "slide SpeedSlider 0", $"slide WordSlider {count - 1}", $"click StartButton WordMode {words}", "click StartButton ButtonPushed 1", "wait 0.6");
	}

	static void Until(string field, int value)
	{
		// Polls in 0.01 s steps, for at most 3000 steps, until the named board field reaches the
		// value.
		for (int i = 0; i < 3000 && (int)Field(Board, field) != value; i++) Run("wait 0.01");
	}

	static void Pick(char letter)
	{
		int k = Array.IndexOf(MakeTypingBoard.typingStrings, letter.ToString());
		Until("lineCount", k / 5);
		Run("press");
		Until("rowCount", k % 5);
		Run("press");
	}

	[Fact]
	public void MenuSetsSpeedWordCountAndModeThenLoadsTheBoardAfterTheSound()
	{
		Host.Start("typing");
		Run("wait 0.05", "slide SpeedSlider 2", "slide WordSlider 3", "click StartButton WordMode false");
		// Each speed step adds 0.1 s to a 0.3 s base, so step 2 gives 0.5, and the word count is
		// the slider value plus one.
		Assert.Equal(0.5f, MakeTypingBoard.setTime, 3);
		Assert.Equal(4, MakeTypingBoard.wordSize);
		Assert.Equal("スキャンそくど：0.5", Text("SpeedSliderText"));
		Assert.Equal("たんごすう：4", Text("WordSliderText"));
		Assert.False(MakeTypingBoard.isObjectWords);
		Run("click StartButton WordMode true", "click StartButton ButtonPushed 1", "wait 0.4");
		Assert.True(MakeTypingBoard.isObjectWords);
		Assert.Null(Find("TypingBoard"));
		Run("wait 0.2");
		Assert.NotNull(Find("TypingBoard"));
		Assert.Empty(Engine.Errors);
		Host.Start("typing");
		Run("key escape");
		Assert.True(Engine.Quitted);
	}

	[Fact]
	public void BoardStepsColumnsThenLettersAndPicksRightAndWrongLetters()
	{
		Menu(true, 2);
		Assert.Equal(10, Dictionary.words.Length);
		Assert.All(Dictionary.words, w => Assert.All(w, c => Assert.Contains(c.ToString(), MakeTypingBoard.typingStrings.Take(75))));
		Assert.Equal(75, Engine.Scene.Count(o => o.name.StartsWith("StringButton")));
		Until("lineCount", 1);
		Assert.Equal(Color.yellow, Get<Image>("StringButton14").color);
		Assert.Equal(Color.white, Get<Image>("StringButton04").color);
		var words = Dictionary.words;
		Assert.Equal(words[0], Theme);
		// A letter outside the word counts one miss, and the word's own letters are then picked in
		// full.
		Pick('ぽ');
		Assert.Equal(1, MakeTypingBoard.missCount);
		foreach (var c in words[0]) Pick(c);
		Assert.Equal(words[1], Theme);
		foreach (var c in words[1]) Pick(c);
		Assert.Contains("EndText: おわり", Host.Show());
		Assert.Equal(0, Count("StringButton00"));
		Run("press");
		Assert.NotNull(Find("StartButton"));
		Assert.Equal(1, MakeTypingBoard.missCount);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void RandomWordsAreFiveNewLettersEachGame()
	{
		Menu(false, 2);
		var first = Dictionary.randomWords.Take(2).ToArray();
		Assert.Equal(first[0], Theme);
		Run("key r", "wait 0.1");
		var second = Dictionary.randomWords.Take(2).ToArray();
		Assert.Equal(second[0], Theme);
		Assert.NotEqual(first, second);
		Assert.All(first.Concat(second), w => Assert.Equal(5, w.Length));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheLogHoldsSettingsTargetsPicksLoopsAndTheResult()
	{
		Menu(true, 1);
		var word = Dictionary.words[0];
		Pick('ぽ');
		Run("press", "wait 3.5");
		// The stray press and the 3.5 s wait leave pushCount even, the state a two-press Pick
		// starts from.
		Assert.Equal(0, (int)Field(Board, "pushCount") % 2);
		foreach (var c in word) Pick(c);
		Run("press");
		// The log is written in code page 932 (Shift-JIS), read through the code pages provider.
		var log = File.ReadAllLines("TypingGameLog.csv", CodePagesEncodingProvider.Instance.GetEncoding(932));
		Assert.EndsWith(",ScanSpeed,0.3,setWordCount,1,", log[0]);
		Assert.Equal("指定文字列," + word + ",", log[1]);
		Assert.StartsWith("TotalTime,GameTime,DeltaTime,Line,Row", log[2]);
		// The miss row ends in 0 and the loop row follows; each correct pick ends in 1, and the
		// last line gives game time and misses.
		Assert.EndsWith(",14,4,ぽ," + word[0] + ",0", log[3]);
		Assert.EndsWith(",4,loop", log[4]);
		for (int i = 0; i < word.Length; i++) Assert.EndsWith($",{word[i]},{word[i]},1", log[5 + i]);
		Assert.Matches(@"^Gametime,\d+\.\d{3},Miss,1$", log[5 + word.Length]);
	}
}
