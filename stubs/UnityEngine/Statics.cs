// Stand-in for the Unity engine, written from this project's callers: Debug, Time, Input,
// PlayerPrefs, Random and Application, driven by the host through Engine.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Output.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Engine.Output.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Engine.Errors.Add(message.ToString());
			Engine.Output.WriteLine("Error: " + message);
		}
	}

	/// <summary>
	/// Game time: every frame lasts 1/captureFramerate s (60 unless the host sets another rate), as
	/// Unity fixes it for captures.
	/// </summary>
	public static class Time
	{
		public static int captureFramerate = 60;
		internal static double elapsed;
		public static int frameCount { get; internal set; }
		public static float deltaTime { get { return 1f / captureFramerate; } }
		public static float time { get { return (float)elapsed; } }
	}

	public enum KeyCode
	{
		Space,
		Alpha1,
		Alpha2,
		Alpha3,
		Alpha4,
		A,
		D,
		Q,
		Z,
		UpArrow,
		DownArrow,
		LeftArrow,
		RightArrow,
	}

	/// <summary>
	/// The host says which keys are held; a key is down on the first frame it is held.
	/// </summary>
	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> heldLastFrame = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static void Hold(IEnumerable<KeyCode> keys)
		{
			held = new HashSet<KeyCode>(keys);
		}

		internal static void BeginFrame()
		{
			down = new HashSet<KeyCode>(held);
			down.ExceptWith(heldLastFrame);
			heldLastFrame = new HashSet<KeyCode>(held);
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKey(string name)
		{
			switch (name)
			{
			case "up": return GetKey(KeyCode.UpArrow);
			case "down": return GetKey(KeyCode.DownArrow);
			case "left": return GetKey(KeyCode.LeftArrow);
			case "right": return GetKey(KeyCode.RightArrow);
			}
			return false;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
	}

	/// <summary>
	/// Kept in memory; Save writes them to the file the host names with UseFile.
	/// </summary>
	public static class PlayerPrefs
	{
		class Stored
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		static Stored prefs = new Stored();
		static string file;

		/// <summary>
		/// Names the file that Save writes, and reads it back if it exists.
		/// </summary>
		public static void UseFile(string path)
		{
			file = path;
			prefs = path != null && File.Exists(path) ? JsonSerializer.Deserialize<Stored>(File.ReadAllText(path)) : new Stored();
		}

		public static bool HasKey(string key)
		{
			return prefs.Ints.ContainsKey(key) || prefs.Strings.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			return prefs.Ints.TryGetValue(key, out value) ? value : 0;
		}

		public static string GetString(string key)
		{
			string value;
			return prefs.Strings.TryGetValue(key, out value) ? value : string.Empty;
		}

		public static void SetInt(string key, int value)
		{
			prefs.Strings.Remove(key);
			prefs.Ints[key] = value;
		}

		public static void SetString(string key, string value)
		{
			prefs.Ints.Remove(key);
			prefs.Strings[key] = value;
		}

		public static void Save()
		{
			if (file != null)
				File.WriteAllText(file, JsonSerializer.Serialize(prefs));
		}
	}

	/// <summary>
	/// Seeded the same on every run, so runs repeat.
	/// </summary>
	public static class Random
	{
		internal static System.Random generator = new System.Random(1);

		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Records the scene asked for; the host loads it after the frame.
		/// </summary>
		public static void LoadLevelAsync(string levelName)
		{
			Engine.SceneToLoad = levelName;
		}
	}
}
