// The engine stand-in's host side: what the engine's player and the device would do. Registers and loads
// scenes, makes prefabs, steps frames, sets input, sends click handlers, reads what was recorded, resets all.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal static int quitCount;
		internal static readonly List<string> openedUrls = new List<string>();
		internal static readonly List<GUIDraw> guiDraws = new List<GUIDraw>();
		internal static Vector2? guiClick;
		static readonly List<string> logs = new List<string>(), errors = new List<string>();

		public static bool Echo = true;
		public static IList<string> Logs { get { return logs; } }
		public static IList<string> Errors { get { return errors; } }
		public static int QuitCount { get { return quitCount; } }
		public static IList<string> OpenedUrls { get { return openedUrls; } }
		// The texture draws of the last frame's OnGUI.
		public static IList<GUIDraw> GuiDraws { get { return guiDraws; } }

		internal static void Log(string line) { logs.Add(line); if (Echo) Console.WriteLine(line); }
		internal static void Error(string line) { errors.Add(line); if (Echo) Console.Error.WriteLine("Error: " + line); }

		// Everything back to a new engine: scene, scenes, time, input, records, PlayerPrefs (emptied, kept in memory).
		public static void Reset()
		{
			Runtime.Reset(); SceneLoader.Reset(); Time.Reset(); Input.Reset(); Physics.Reset(); PlayerPrefs.Reset();
			quitCount = 0; openedUrls.Clear(); guiDraws.Clear(); guiClick = null; logs.Clear(); errors.Clear();
			AudioListener.volume = 1;
			GUI.matrix = Matrix4x4.identity;
			Random.InitState(0);
		}

		public static string PlayerPrefsPath { get { return PlayerPrefs.Path; } set { PlayerPrefs.Path = value; } }

		public static void RegisterScene(int index, string name, Action build) { SceneLoader.scenes.Add(new SceneEntry { index = index, name = name, build = build }); }
		public static void LoadScene(int index) { SceneLoader.Load(SceneLoader.Get(index)); }
		// Builds objects into the current scene, waking them once the builder has set their fields.
		public static void Build(Action build) { Runtime.Deferred(build); }

		// Takes an object and its children out of the scene: it gets no messages and Find does not see it.
		public static T Prefab<T>(T obj) where T : Object
		{
			GameObject go = obj is Component ? ((Component)(Object)obj).gameObject : (GameObject)(Object)obj;
			Stack<GameObject> todo = new Stack<GameObject>();
			todo.Push(go);
			while (todo.Count > 0)
			{
				GameObject g = todo.Pop();
				g.inScene = false;
				Runtime.scene.Remove(g);
				if (Runtime.pendingAwake != null) Runtime.pendingAwake.RemoveAll(b => b.owner == g);
				foreach (Transform c in g.transform.children) todo.Push(c.gameObject);
			}
			return obj;
		}

		public static void Frame() { Frame(0.02f); }
		public static void Frame(float dt) { Runtime.Frame(dt); guiClick = null; }
		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }
		// Steps frames of 0.02 s until that much unscaled time has gone by.
		public static void Seconds(float seconds) { Frames((int)Math.Round(seconds / 0.02f)); }

		// Input for the next frame (keys, touches and clicks hold for one frame; held keys, tilt and mouse stay).
		public static void KeyDown(KeyCode key) { Input.down.Add(Input.Name(key)); }
		public static void KeyUp(KeyCode key) { Input.up.Add(Input.Name(key)); }
		public static void Touches(params Touch[] touches) { Input.touchList = touches; }
		public static void Touch(Vector2 position, TouchPhase phase) { Input.touchList = new[] { new Touch { position = position, phase = phase, tapCount = 1 } }; }
		public static void Tilt(float x) { Input.accel = new Vector3(x, 0, 0); }
		public static void Mouse(Vector3 position) { Input.mouse = position; }
		public static void MouseButton(int button, bool held) { Input.mouseHeld[button] = held; }
		// A click on the OnGUI buttons at this GUI point during the next frame.
		public static void ClickGUI(Vector2 point) { guiClick = point; }

		// Sends the handler named (OnClick, OnMouseDown, a button's method) to the object's behaviours.
		public static void Click(string objectName, string handler)
		{
			GameObject g = GameObject.Find(objectName);
			if (g == null) throw new InvalidOperationException("no active object " + objectName);
			Runtime.SendMessage(g, handler, null, false);
		}

		public static void SetClip(Animation animation, string clip, float length) { animation.lengths[clip] = length; }
		public static string LoadedScene { get { return Application.loadedLevelName; } }
		public static IEnumerable<GameObject> Objects { get { return Runtime.SceneObjects(); } }
		// Finds a scene object by name, active or not.
		public static GameObject Get(string name) { return Runtime.SceneObjects().FirstOrDefault(g => g.name == name); }
	}
}
