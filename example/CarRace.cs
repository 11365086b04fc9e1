// The car race: its scene built in code and a played session.
using System;
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static class CarRace
	{
		public static void Register()
		{
		}

		public static void Play()
		{
			Register();
		}
	}
}
