// The start: does the engine's part (builds the scenes in code, feeds input as a player would, steps frames)
// so the game's scripts can be played on the engine stand-in. No game logic lives here.
using System;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Host.Reset();
			Host.PlayerPrefsPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "skate-example-playerprefs.txt");
			if (System.IO.File.Exists(Host.PlayerPrefsPath)) System.IO.File.Delete(Host.PlayerPrefsPath);
			UnityEngine.Random.InitState(7);
			if (args.Length > 0 && args[0] == "car") CarRace.Play();
			else SkateGame.Play();
			return 0;
		}
	}
}
