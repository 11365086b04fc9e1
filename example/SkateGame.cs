// The skateboard game's played session: splash, main menu, Play, a run until the crash.
using System;
using UnityEngine;

namespace Example
{
	public static class SkateGame
	{
		public static void Play()
		{
			SkateScenes.Register();
			Host.LoadScene(0);
			Host.Seconds(3.1f);
			Console.WriteLine("Loaded scene: " + Host.LoadedScene);
		}
	}
}
