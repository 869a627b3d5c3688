// Toride scenes built in code, as the host loads them.
using UnityEngine;

public static partial class TorideScenes
{
	public static void Title()
	{
	}
	public static void Instructions()
	{
	}
	public static void Options()
	{
	}
}
