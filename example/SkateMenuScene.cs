// Scene 1 "MainMenu" of the skateboard game, built in code.
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class SkateScenes
	{
		public static void MainMenu()
		{
			Make("MainMenu");
		}
	}
}
