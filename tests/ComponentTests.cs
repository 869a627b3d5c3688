using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The components no scene holds, attached to an object and run as a Unity user runs them.</summary>
public class ComponentTests : HostTest
{
	/// <summary>
	/// The script is assigned inside the build callback and read after Engine.Build returns, so
	/// setup can add components and set fields on that same object and script.
	/// </summary>
	static T Attach<T>(string name, Action<GameObject, T> setup = null) where T : MonoBehaviour, new()
	{
		T script = null;
		Engine.Build(() =>
		{
			var go = new GameObject(name);
			script = go.AddComponent<T>();
			setup?.Invoke(go, script);
		});
		return script;
	}

	static GameObject Prefab(string name) => Engine.Prefab(new GameObject(name));

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.Frame();
	}

	/// <summary>
	/// Angle in degrees from +x of the segment from point 0 to point 39, the last of the 40 points;
	/// Atan2 keeps the quadrant.
	/// </summary>
	static double Needle(LineRenderer line)
	{
		var d = line.GetPosition(39) - line.GetPosition(0);
		return Math.Atan2(d.y, d.x) * 180 / Math.PI;
	}

	[Fact]
	public void HariLineSwingsUntilEndAndLunchRestartsIt()
	{
		var hari = Attach<HariLine>("needle", (go, _) => go.AddComponent<LineRenderer>());
		var line = hari.GetComponent<LineRenderer>();
		Run("wait 1");
		Assert.Equal(40, line.positionCount);
		// The needle reads 22° after 1 s and 66° after 5 s, holds 66° for a second after End, and
		// is at 10.1° half a second after Lunch.
		Assert.Equal(22, Needle(line), 1);
		Run("wait 4");
		Assert.Equal(66, Needle(line), 1);
		hari.End();
		Run("wait 1");
		Assert.Equal(66, Needle(line), 1);
		hari.Lunch();
		Run("wait 0.5");
		Assert.Equal(10.1, Needle(line), 1);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TerrainCreateStacksColumnsOfBlocks()
	{
		var block = Prefab("block");
		Attach<TerrainCreate>("terrain", (_, t) => t.blockPrefab = block);
		Run("wait 0.1");
		var blocks = Engine.Scene.Where(o => o.name == "block(Clone)").Select(o => o.transform.position).ToList();
		// Each (x, z) column must hold blocks at y = 0, 1, … n−1 with no gap, n from 1 to 16, and
		// more than three different heights must occur.
		var columns = blocks.GroupBy(p => (p.x, p.z)).ToList();
		Assert.All(columns, c =>
		{
			Assert.InRange(c.Key.x, 0, 31);
			Assert.InRange(c.Key.z, 0, 31);
			Assert.InRange(c.Count(), 1, 16);
			Assert.Equal(Enumerable.Range(0, c.Count()).Select(y => (float)y), c.Select(p => p.y).OrderBy(y => y));
		});
		Assert.True(columns.Select(c => c.Count()).Distinct().Count() > 3);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void BarCreateWheelSetsMousevalAndClonesAreCleared()
	{
		var prefab = Prefab("bar");
		var bar = Attach<BarCreate>("bars", (_, b) => b.prefab = prefab);
		Run("wheel 0.5");
		// Expected values: 3.5 after one step of 0.5, held at 40 after twelve more, 39.9/75 after
		// a step of -0.1, and 0 after -5.
		Assert.Equal(3.5f, bar.mouseval);
		for (int i = 0; i < 12; i++) Run("wheel 0.5");
		Assert.Equal(40f, bar.mouseval);
		Run("wheel -0.1");
		Assert.Equal(39.9f / 75, bar.mouseval, 4);
		Run("wheel -5");
		Assert.Equal(0f, bar.mouseval);
		Frames(201 - 15);
		Assert.Equal(201, bar.transform.childCount);
		Assert.Equal(-50 + 100.5f, bar.transform.Cast<Transform>().Last().position.x);
		Frames(1);
		Assert.Equal(1, Count("bar(Clone)"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void DrowLineGrowsAndRestartsAndPushesTouchingBodiesUp()
	{
		var drow = Attach<DrowLine>("line", (go, d) => d.line = go.AddComponent<LineRenderer>());
		new GameObject("body").AddComponent<Rigidbody>();
		Frames(101);
		Assert.Equal(101, drow.line.positionCount);
		Frames(1);
		Assert.Equal(1, drow.line.positionCount);
		Run("hit line body", "wait 1");
		var body = Get<Rigidbody>("body");
		Assert.True(body.velocity.y > 50);
		Assert.True(body.transform.position.y > 0);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CreatePreFabReplacesAFallenObjectFromTheTop()
	{
		var prefab = Prefab("ball");
		prefab.AddComponent<Rigidbody>();
		Attach<CreatePreFab>("ball", (go, c) => { go.AddComponent<Rigidbody>(); c.prefab = prefab; });
		// At 0.9 s no clone exists; by 1.9 s the original is gone and one clone stands at a whole
		// x in [-20, 19] with y in [45, 50].
		Run("wait 0.9");
		Assert.Equal(0, Count("ball(Clone)"));
		Run("wait 1");
		Assert.Equal(0, Count("ball"));
		var p = Find("ball(Clone)").transform.position;
		Assert.InRange(p.x, -20, 19);
		Assert.Equal(Math.Round(p.x), p.x);
		Assert.InRange(p.y, 45, 50);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PushCountScriptCountsPressesAndFlagsTheSecond()
	{
		Attach<PushCountScript>("counter");
		Run("press");
		Assert.Equal(1, PushCountScript.PushCount);
		Assert.False(PushCountScript.LunchPushFlag);
		Run("press");
		Assert.Equal(2, PushCountScript.PushCount);
		Assert.True(PushCountScript.LunchPushFlag);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void IwashiJumpSetsTheVelocityOnTheNextPhysicsStep()
	{
		var jump = Attach<iwashiJump>("iwashi", (go, _) => go.AddComponent<Rigidbody>());
		var body = jump.GetComponent<Rigidbody>();
		Run("wait 1");
		Engine.ButtonsDown.Add("Fire1");
		Engine.Frame();
		Assert.True(jump.jumprequest);
		Assert.True(body.velocity.y < 0);
		Engine.Frame();
		Assert.False(jump.jumprequest);
		// Matches a velocity of 2 followed by one Physics.Step with dt 0.02, which adds gravity: 2
		// − 9.81 × 0.02 = 1.8038.
		Assert.Equal(2 - 9.81f * 0.02f, body.velocity.y, 4);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AutoDesRemovesItsObjectOnceTheTimerHasPassed()
	{
		Attach<AutoDes>("shot", (_, a) => a.timer = 1);
		Run("wait 0.9");
		Assert.NotNull(Find("shot"));
		Run("wait 0.2");
		Assert.Null(Find("shot"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TrajectoryCalculateGivesThePositionAfterATime()
	{
		var t = new TrajectoryCalculate();
		var g = new Vector3(0, -10, 0);
		// Assert.Equal goes through Vector3.Equals, which here accepts differences under 1e-5 in
		// magnitude.
		Assert.Equal(new Vector3(2, -37, 1), t.Force(Vector3.one, new Vector3(50, 100, 0), 2, g, 2, 2));
		Assert.Equal(new Vector3(6, -12, 0), t.Velocity(Vector3.zero, new Vector3(3, 4, 0), g, 1, 2));
	}
}
