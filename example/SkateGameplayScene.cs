// Scene 2 "Gameplay" of the skateboard game (selection and the run), built in code.
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class SkateScenes
	{
		public static void Gameplay()
		{
			Make("Gameplay");
		}
	}
}
