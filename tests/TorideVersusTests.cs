/*
 * Plays toride scene 5, where two players take turns to aim with a swinging needle and set power
 * with a gauge, and both shells leave together once the second power is fixed. Checks the
 * handover, the firing, the reset press, and how a fortress hit ends and restarts the game.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TorideVersusTests : HostTest
{
	[Fact]
	public void PlayersTakeTurnsToAimPowerAndFire()
	{
		Host.Start("toride", 5);
		Run("wait 1");
		Assert.Equal("角度22.0°\n強さ0.0", Text("powerText1"));
		var needle = Get<meterChange>("meterChange");
		var needle2 = Get<meter2>("meter2");
		var gauge = Get<PingPongMove>("PingPongMove");
		var bar = Get<pingpong2>("pingpong2");
		// Only player 1's needle swings at first; player 2's stays at -5 until player 1 has set
		// power.
		Assert.NotEqual(-5f, needle.rotation);
		Assert.Equal(-5f, needle2.rotation);
		Run("press", "wait 0.5");
		float aimed = needle.rotation;
		Assert.True(gauge.value > 0);
		Assert.Equal("角度22.0°\n強さ46.0", Text("powerText1"));
		Run("press", "wait 1");
		// The second press fixes player 1's aim and hands the turn to player 2.
		Assert.Equal(aimed, needle.rotation);
		Assert.NotEqual(-5f, needle2.rotation);
		Assert.Equal("角度22.4°\n強さ0.0", Text("powerText2"));
		Run("press", "wait 0.3");
		Assert.True(bar.value > 0);
		Assert.Equal(bar.value, bar.transform.localScale.x, 4);
		Run("press", "wait 0.5");
		// Player 2's power press fires both shells, player 1's to the right and player 2's to the
		// left, each along its barrel.
		var shells = Engine.Scene.Where(o => o.name == "shell(Clone)").Select(o => o.GetComponent<Rigidbody>().velocity).ToList();
		Assert.True(shells.Count == 2 && shells[0].x > 0 && shells[1].x < 0);
		AssertAlongTheBarrel(Engine.Scene.First(o => o.name == "shell(Clone)"), "Player1", 5);
		AssertAlongTheBarrel(Engine.Scene.Last(o => o.name == "shell(Clone)"), "Player2", 5);
		Assert.Equal("角度22.9°\n強さ90.0", Text("powerText2"));
		// The next press resets both barrels, powers and gauges, and player 1's needle swings
		// again.
		Run("press");
		Assert.InRange(Find("Player1").transform.eulerAngles.z, 270f, 271f);
		Assert.Equal(90, Find("Player2").transform.eulerAngles.z, 3);
		Assert.True(Text("powerText1").EndsWith("強さ0.0") && Text("powerText2").EndsWith("強さ0.0"));
		Assert.True(gauge.value == 0 && bar.value == 0);
		aimed = needle.rotation;
		Run("wait 0.5");
		Assert.NotEqual(aimed, needle.rotation);
		Assert.Equal(Matrix4x4.identity, GUI.matrix);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ShellOnAFortressEndsTheGameAndAPressRestarts()
	{
		Host.Start("toride", 5);
		Run("wait 0.1", "press", "press", "press", "press", "wait 0.2");
		Assert.False(Shown("GameOver"));
		Run("hit shell(Clone) Player2");
		Assert.True(Find("Player2") == null && Find("Player1") != null);
		Assert.Equal(1, Count("explosion(Clone)"));
		Assert.True(Shown("GameOver"));
		Assert.Equal(0, Time.timeScale);
		// Hits still register while time is stopped, so the second fortress can also be destroyed.
		Run("hit shell(Clone) Player1");
		Assert.True(Find("Player1") == null && Count("explosion(Clone)") == 2);
		Run("press");
		Assert.True(Find("Player1") && Find("Player2") && !Shown("GameOver"));
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(Engine.Errors);
	}
}
