using UnityEngine;

public static class BardFlyScenes
{
	public static void Title()
	{
	}
	public static void Game()
	{
	}
	public static void Results()
	{
	}
}
