/*
 * Starts the bardfly scenes through Host.Start, drives them with text commands given to Host.Run,
 * and checks objects found by name: the title sound before level 1 loads, the bird's lift and
 * fall, scoring, the game-over and results panels, pipe spawning and the CSV flight log written to
 * the working directory.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BardFlyTests : HostTest
{
	[Fact]
	public void TitleClickPlaysTheSoundThenLoadsTheGame()
	{
		Host.Start("bardfly");
		Run("wait 0.05", "click StartButton OnClick");
		// The click starts the sound at once, but the Player exists only after the further 0.1 s
		// wait, when level 1 has loaded.
		Assert.True(Get<AudioSource>("StartButton").isPlaying);
		Assert.Null(Find("Player"));
		Run("wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Find("Player"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PressesLiftTheBirdGatesScoreAndAFallEndsTheRun()
	{
		Host.Start("bardfly", 1);
		Run("press", "wait 0.2");
		var bird = Find("Player").transform;
		Assert.True(bird.position.y > 0.5f);
		Run("wait 0.5");
		Assert.True(Get<Rigidbody2D>("Player").velocity.y < 0);
		Run("pass Player gate");
		Assert.StartsWith("スコア： 1 ", Text("score"));
		Assert.False(Shown("gameover"));
		Run("wait 1.5");
		// With no further press the bird ends below y = -6 with the gameover graphic shown; the
		// results object appears only after the next press.
		Assert.True(bird.position.y < -6 && Shown("gameover"));
		Assert.Null(Find("ScoreResult"));
		Run("press");
		Assert.False(Shown("gameover") || Shown("score") || Shown("scorePanel"));
		Assert.True(Find("ScoreResult") && Find("Player"));
		Run("key escape");
		Assert.NotNull(Find("StartButton"));
		Assert.Null(Find("Player"));
		Assert.Empty(Engine.Errors);
	}

	/// <summary>
	/// Vertical distance between the children named DokanUp and DokanDown, in world space;
	/// ToDictionary throws if a pipe has two children with one name.
	/// </summary>
	static float Gap(GameObject pipe)
	{
		var y = pipe.transform.Cast<Transform>().ToDictionary(t => t.name, t => t.position.y);
		return y["DokanUp"] - y["DokanDown"];
	}

	[Fact]
	public void PipesComeAtOnceThenEvery1_5To2_5SecondsFasterAndNarrower()
	{
		Host.Start("bardfly", 1);
		Run("wait 0.1", "pass Player gate", "pass Player gate", "wait 3");
		var pipes = Engine.Scene.Where(o => o.name == "Dokan(Clone)").ToList();
		Assert.Equal(2, pipes.Count);
		Assert.True(pipes[0].transform.position.x < 55);
		Assert.Equal(-2.2f, pipes[0].GetComponent<Rigidbody>().velocity.x, 3);
		Assert.Equal(-2.3f, pipes[1].GetComponent<Rigidbody>().velocity.x, 3);
		Assert.True(Gap(pipes[1]) < Gap(pipes[0]));
		var timer = Get<CreateObj>("CreateObj").timer;
		Assert.InRange(timer, 1.5f, 2.5f);
		// Waiting 0.2 s short of the timer still leaves two pipes and the last 0.2 s brings the
		// third; for a timer of 2.0 the waits are 1.8 s and 0.2 s.
		Run($"wait {timer - 0.2f}");
		Assert.Equal(2, Count("Dokan(Clone)"));
		Run("wait 0.2");
		Assert.Equal(3, Count("Dokan(Clone)"));
		Run("hit Player DokanDown");
		Assert.Equal(1, HitSound.hitcount);
		Assert.True(Get<AudioSource>("DokanDown").isPlaying);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ResultsShowPlayTimeAndScoreAndAPressStartsANewRun()
	{
		Host.Start("bardfly", 1);
		Run("wait 0.1", "pass Player gate", "pass Player gate", "wait 0.4", "hit Player DokanDown");
		Assert.True(Shown("gameover"));
		Run("wait 1", "press");
		// Play time 0.5 matches the 0.1 s and 0.4 s waited before the hit, and the score counts
		// the two gate passes.
		Assert.Equal("プレイ時間：0.5\nスコア：2", Text("ScoreResult"));
		Run("press");
		Assert.Null(Find("ScoreResult"));
		Assert.False(Shown("gameover"));
		Assert.StartsWith("スコア： 0 ", Text("score"));
		Assert.Equal(0, HitSound.hitcount);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheFlightLogHasAHeaderAndRowsForPressesHitsAndPipes()
	{
		Host.Start("bardfly", 1);
		Run("press", "hit Player DokanDown", "wait 3");
		var rows = File.ReadAllLines("DataLog.csv").Select(r => r.Split(',')).ToArray();
		// rows[1] is the header and [3..] takes the columns from PushCount on; the length checks
		// show rows of four, five, then seven columns.
		Assert.Equal("TotalTime,GameTime,DeltaTime,PushCount,HitCount,DokanPos,DokanCount", string.Join(",", rows[1]));
		Assert.Equal(new[] { "0", "0", "1.3", "1" }, rows[2][3..]);
		Assert.Equal("1", rows[3][3]);
		Assert.Equal(4, rows[3].Length);
		Assert.Equal(5, rows[4].Length);
		Assert.Equal(new[] { "1", "1", CreateObj.DokanYPos.ToString(), "2" }, rows[5][3..]);
		Assert.Equal(6, rows.Length);
	}
}
