// Stand-in for the Unity engine (not rebuilt): Time, Debug, Application, Screen, Cursor and Input, all fed by EngineDriver
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal const float Step = 0.02f;
		internal static float scale = 1f;
		internal static double now, realNow;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)now; } }
		public static float realtimeSinceStartup { get { return (float)realNow; } }
		public static int frameCount { get; internal set; }
		public static float timeScale { get { return scale; } set { scale = value; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Application
	{
		internal static int pendingLevel = -1;

		public static int loadedLevel { get; internal set; }
		// No scene files: level 0 carries the title scene's name, the others "Level" + n.
		public static string loadedLevelName { get; internal set; } = LevelName(0);
		public static bool isPlaying { get { return true; } }
		public static string dataPath
		{
			get
			{
				// Unity's dataPath is the game's read-only data folder, but here it is a Data
				// folder beside the program, created if absent on every read.
				string path = Path.Combine(AppContext.BaseDirectory, "Data");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		internal static string LevelName(int n) { return n == 0 ? "TitleScreenScene" : "Level" + n; }

		// Takes effect at the end of the current frame, as in Unity.
		public static void LoadLevel(int index) { pendingLevel = index; }
		public static void Quit() { EngineDriver.QuitRequested = true; }
	}

	public enum ScreenOrientation { LandscapeLeft = 3, LandscapeRight = 4 }

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		internal static int w = 1024, h = 768;
		public static int width { get { return w; } }
		public static int height { get { return h; } }
		public static bool fullScreen { get; set; }
		public static bool showCursor { get; set; } = true;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static Resolution[] resolutions
		{
			get
			{
				// A fixed list here, whereas Unity reports the resolutions the display supports.
				return new Resolution[] {
					new Resolution { width = 800, height = 600, },
					new Resolution { width = 1024, height = 768, },
					new Resolution { width = 1280, height = 720, },
					new Resolution { width = 1280, height = 1024, },
					new Resolution { width = 1920, height = 1080, } };
			}
		}
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			w = width;
			h = height;
			fullScreen = fullscreen;
		}
		internal static void Reset() { w = 1024; h = 768; fullScreen = false; showCursor = true; orientation = ScreenOrientation.LandscapeLeft; }
	}

	public enum CursorMode { Auto }

	public static class Cursor
	{
		// The hardware cursor is the device's: nothing to draw here
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
	}

	public static class Input
	{
		internal static readonly bool[] buttons = new bool[3];
		internal static readonly HashSet<KeyCode> keysPending = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return EngineDriver.MousePosition; } }
		public static bool GetMouseButton(int button) { return button >= 0 && button < 3 && buttons[button]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		internal static void Clear()
		{
			Array.Clear(buttons, 0, 3);
			keysPending.Clear();
			keysDown.Clear();
		}
	}

	public enum KeyCode { Escape = 27 }
}
