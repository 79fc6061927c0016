// The start: does the engine's part of starting the game. For now it only proves that the game's
// scripts load; the scenes and the player's taps come with the start's own issue.
using System;

public static class Program
{
	public static int Main (string[] args)
	{
		Console.WriteLine ("Game scripts loaded: " + typeof(SceneLoader).Assembly.GetName ().Name);
		return 0;
	}
}
