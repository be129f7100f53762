// Stand-in for the Unity 4 engine (not the engine): time, input, screen, application, logs,
// PlayerPrefs and the immediate GUI, as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal const float frame = 0.02f;
		internal static double now;

		public static float timeScale = 1;

		/// <summary>
		/// Every frame lasts a fixed 0.02 s times timeScale in this stub, whereas Unity's deltaTime
		/// is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return frame * timeScale; } }

		public static float time { get { return (float)now; } }
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static Touch[] touches { get; internal set; }

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 800 by 480 here, whereas Unity reports the real screen or window.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class Application
	{
		public static int levelCount { get { return Host.builders.Count; } }

		public static void LoadLevel(int index) { Host.nextLevel = index; }

		public static void Quit() { Host.Quitted = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print(Convert.ToString(message, CultureInfo.InvariantCulture)); }

		public static void LogError(object message) { Host.Print("error: " + message); }
	}

	/// <summary>Integers kept in a small file of key=value lines, whose path the host picks.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> Read()
		{
			if (!File.Exists(Host.PrefsFile))
				return new Dictionary<string, int>();
			return File.ReadAllLines(Host.PrefsFile).Select(l => l.Split('='))
				.ToDictionary(p => p[0], p => int.Parse(p[1], CultureInfo.InvariantCulture));
		}

		public static int GetInt(string key)
		{
			int value;
			return Read().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(Host.PrefsFile, prefs.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
		}
	}

	public static class GUI
	{
		public static int depth;
		public static Color color = Color.white;

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			Host.drawn.Add(image.name + " " + position + " " + color);
		}
	}

	/// <summary>Editor drawing: nothing is drawn here.</summary>
	public static class Gizmos
	{
		public static Color color;

		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
