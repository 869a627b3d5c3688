// Toride scenes built in code, as the host loads them.
using UnityEngine;

public static partial class TorideScenes
{
	public static void TerrainStage()
	{
	}
	public static void WallStage()
	{
	}
}
