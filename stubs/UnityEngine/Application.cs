// Stand-in for the engine's Application, Time, Input, Screen, Random and PlayerPrefs: the host sets the
// input for one frame, the scene switches at the end of the frame, preferences live in memory or in a file.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel(string name)
		{
			Host.pendingScene = name;
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			Host.pendingScene = name;
			return new AsyncOperation();
		}

		public static void Quit()
		{
			Console.WriteLine("application: quit");
			Host.quitRequested = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("application: open " + url);
		}
	}

	public class AsyncOperation : YieldInstruction
	{
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float timeScale { get; set; } = 1f;

		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt;
			unscaledTime += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}

		internal static void Reset()
		{
			time = deltaTime = unscaledTime = unscaledDeltaTime = 0f;
			timeScale = 1f;
		}
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		private static bool down, held, up, escape;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButton(int button)
		{
			return button == 0 && held;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && up;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return key == KeyCode.Escape && escape;
		}

		/// <summary>Host side: the pointer and the back key for the next frame.</summary>
		public static void Set(Vector3 position, bool buttonDown, bool buttonHeld, bool buttonUp, bool escapeDown)
		{
			mousePosition = position;
			down = buttonDown;
			held = buttonHeld;
			up = buttonUp;
			escape = escapeDown;
		}
	}

	public static class Screen
	{
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public static class Random
	{
		private static System.Random generator = new System.Random();

		public static float value
		{
			get { return (float)generator.NextDouble(); }
		}

		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		private static string file;

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out int v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void Save()
		{
			if (file == null)
				return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in values)
				lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(file, lines);
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		/// <summary>Host side: keeps the preferences in this file from now on, reading what it holds.</summary>
		public static void UseFile(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					int eq = line.IndexOf('=');
					if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v))
						values[line.Substring(0, eq)] = v;
				}
		}
	}
}
