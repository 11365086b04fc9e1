// The skateboard game's scenes, built in code: 0 Splash, 1 MainMenu, 2 Gameplay (selection and the run).
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class SkateScenes
	{
		public static void Register()
		{
			Host.RegisterScene(0, "Splash", Splash);
			Host.RegisterScene(1, "MainMenu", MainMenu);
			Host.RegisterScene(2, "Gameplay", Gameplay);
		}

		public static void Splash()
		{
			Add<splash>(Make("Splash"));
		}
	}
}
