// Helpers for building scenes in code: what the engine's editor would have saved in a scene file.
using System;
using UnityEngine;

namespace Example
{
	public static class Build
	{
		// A new scene object, optionally under a parent and at a position.
		public static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
		{
			GameObject g = new GameObject(name);
			if (parent != null) g.transform.parent = parent.transform;
			g.transform.localPosition = new Vector3(x, y, z);
			return g;
		}

		// Adds a component and sets its fields before the engine wakes it.
		public static T Add<T>(GameObject g, Action<T> set = null) where T : Component
		{
			T c = g.AddComponent<T>();
			if (set != null) set(c);
			return c;
		}

		public static GameObject Inactive(GameObject g) { g.SetActive(false); return g; }

		// Steps frames until the condition holds, at most the seconds given.
		public static bool Until(Func<bool> condition, float seconds)
		{
			for (int i = 0; i < seconds / 0.02f; i++)
			{
				if (condition()) return true;
				Host.Frame();
			}
			return condition();
		}

		// Blank placeholder art.
		public static Texture2D Texture(string name) { Texture2D t = new Texture2D(4, 4); t.name = name; return t; }
	}
}
