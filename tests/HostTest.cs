using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Unity's statics live on between tests, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the stand-in afresh in a temporary working directory, where the
/// scripts write their logs, and runs the example's scenes and commands.</summary>
public abstract class HostTest : IDisposable
{
	readonly string home = Directory.GetCurrentDirectory();
	protected readonly string dir = Directory.CreateTempSubdirectory("unity-").FullName;

	protected HostTest()
	{
		Directory.SetCurrentDirectory(dir);
		Engine.Reset();
	}

	public void Dispose()
	{
		Directory.SetCurrentDirectory(home);
		Directory.Delete(dir, true);
	}

	/// <summary>Runs the commands, one a line.</summary>
	protected static void Run(params string[] lines)
	{
		foreach (var line in lines) Host.Run(line);
	}

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static T Get<T>(string name) => Find(name).GetComponent<T>();

	protected static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;

	protected static bool Shown(string name) => Get<UnityEngine.UI.Graphic>(name).enabled;

	protected static int Count(string name) => Engine.Scene.Count(o => o.name == name);

	/// <summary>A shell starts along its gun's barrel and flies on along it, so its offset from the
	/// gun stays square to the barrel but for the drop that gravity adds.</summary>
	protected static void AssertAlongTheBarrel(GameObject shell, string gun, float drop)
	{
		var d = shell.transform.position - Find(gun).transform.position;
		var up = shell.transform.up;
		Assert.InRange(d.x * up.y - d.y * up.x, -drop, drop);
	}

	/// <summary>A private field of a script, read as the inspector's debug view shows it.</summary>
	protected static object Field(object script, string field) =>
		script.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(script);
}
