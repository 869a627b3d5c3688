using UnityEngine;

public static class TypingScenes
{
	public static void Menu()
	{
	}
	public static void Board()
	{
	}
}
