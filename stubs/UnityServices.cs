// Stand-in for the Unity engine (UnityEngine): time, input, screen, prefs, scene loads and the log.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale { get { return scale; } set { scale = value < 0 ? 0 : value; } }
		internal static void Reset() { time = 0; deltaTime = 0; realtimeSinceStartup = 0; scale = 1; }
		internal static void Advance(float frame)
		{
			deltaTime = frame * scale;
			time += deltaTime;
			realtimeSinceStartup += frame;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public Touch(Vector2 position, TouchPhase phase) { this.position = position; this.phase = phase; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		static Touch[] next = new Touch[0], now = new Touch[0];
		static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();
		public static Touch[] touches { get { return (Touch[])now.Clone(); } }
		public static int touchCount { get { return now.Length; } }
		public static Touch GetTouch(int index) { return now[index]; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		/// <summary>Host: the touches that the next frame will see.</summary>
		public static void SetTouches(params Touch[] touches) { next = touches; }
		/// <summary>Host: a key pressed down in the next frame.</summary>
		public static void PressKey(KeyCode key) { nextKeys.Add(key); }

		internal static void Reset() { next = new Touch[0]; now = new Touch[0]; nextKeys.Clear(); keys.Clear(); }
		internal static void BeginFrame()
		{
			now = next; next = new Touch[0];
			keys.Clear(); keys.UnionWith(nextKeys); nextKeys.Clear();
		}
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		/// <summary>
		/// Plain writable fields here, while Unity's Screen.width and height are read-only.
		/// </summary>
		public static int width = 1920, height = 1080;
		public static float dpi = 160;
		public static ScreenOrientation orientation = ScreenOrientation.Unknown;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Only ints, held in memory for the run, while Unity's PlayerPrefs also take floats and
		/// strings and save them to disk.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static void DeleteAll() { ints.Clear(); }
	}

	public class AsyncOperation : YieldInstruction
	{
		readonly string level;
		int frames;
		public bool isDone { get; private set; }
		public float progress { get; private set; }
		internal AsyncOperation(string level) { this.level = level; Engine.loads.Add(this); }
		internal void Tick()
		{
			if (++frames == 1) { progress = 0.9f; return; }
			Engine.loads.Remove(this);
			Application.Load(level);
			progress = 1; isDone = true;
		}
	}

	public static class Application
	{
		/// <summary>The name of the last scene loaded.</summary>
		public static string loadedLevelName = "";
		public static void LoadLevel(string name) { Load(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return new AsyncOperation(name); }
		/// <summary>
		/// Only records the URL, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Engine.openedUrls.Add(url); }
		internal static void Load(string name)
		{
			Engine.unloadPending = true;
			loadedLevelName = name;
		}
	}

	public static class Debug
	{
		/// <summary>Every message logged, newest last.</summary>
		public static readonly List<string> messages = new List<string>();
		public static void Log(object message)
		{
			string s = message == null ? "Null" : message.ToString();
			messages.Add(s);
			if (messages.Count > 10000) messages.RemoveRange(0, 5000);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// The scripts only name this namespace in a using line.
	static class SceneManagementNamespace { }
}
