// Stand-in for the Unity engine's services: Time (a fixed step a frame), Input (touches and the
// mouse button fed by the host), Screen, Application (levels, settings from the environment),
// Debug, PlayerPrefs (kept in a JSON file named by a setting) and Resources (JSON files).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Real seconds a frame lasts.</summary>
		public const float step = 0.02f;
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Advance()
		{
			frameCount++;
			deltaTime = step * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { timeScale = 1; deltaTime = 0; time = 0; frameCount = 0; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static readonly Queue<Touch[]> pending = new Queue<Touch[]>();
		static bool mousePending, mouseDown;
		static Touch[] current = new Touch[0];

		public static Touch[] touches { get { return current; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

		/// <summary>A tap on the screen: the mouse button is down for the next frame.</summary>
		public static void Tap() { mousePending = true; }

		/// <summary>A swipe: one finger begins at the centre, moves, and ends, a frame each.</summary>
		public static void Swipe(Vector2 direction)
		{
			Vector2 start = new Vector2(Screen.width / 2, Screen.height / 2);
			pending.Enqueue(new[] { new Touch { fingerId = 0, position = start, phase = TouchPhase.Began } });
			pending.Enqueue(new[] { new Touch { fingerId = 0, position = start + direction * 200, phase = TouchPhase.Moved } });
			pending.Enqueue(new[] { new Touch { fingerId = 0, position = start + direction * 200, phase = TouchPhase.Ended } });
		}

		internal static void BeginFrame()
		{
			current = pending.Count > 0 ? pending.Dequeue() : new Touch[0];
			mouseDown = mousePending;
			mousePending = false;
		}
		internal static void EndFrame() { mouseDown = false; }
		internal static void Reset() { pending.Clear(); mousePending = mouseDown = false; current = new Touch[0]; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
		public static int sleepTimeout { get; set; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;

		public static int targetFrameRate { get; set; }
		public static int loadedLevel { get { return Engine.LoadedLevel; } }

		/// <summary>Setting UNITY_OFFLINE=1 makes the device unreachable; a test may set it too.</summary>
		public static NetworkReachability internetReachability { get; set; } =
			Environment.GetEnvironmentVariable("UNITY_OFFLINE") == "1" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>The setting UNITY_DATA_PATH, else a folder under the system's temporary one.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_DATA_PATH") ?? Path.Combine(Path.GetTempPath(), "runner-data");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void LoadLevel(int level) { Engine.LoadLevel(level); }
		public static AsyncOperation LoadLevelAsync(int level) { return Engine.LoadLevelAsync(level); }
		public static void Quit() { Engine.QuitRequested = true; }

		/// <summary>
		/// Writes a blank picture of the screen, as the renderer is not here; as on a phone, the name
		/// is put under the persistent data path.
		/// </summary>
		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(persistentDataPath + "/" + filename, new Texture2D(Screen.width, Screen.height).EncodeToPNG());
		}

		internal static void Log(string message, LogType type)
		{
			logMessageReceived?.Invoke(message, "", type);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
			Application.Log("" + message, LogType.Log);
		}
	}

	/// <summary>Kept in the JSON file the setting UNITY_PREFS names (else in memory alone).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string loadedFrom;

		static string FilePath { get { return Environment.GetEnvironmentVariable("UNITY_PREFS"); } }

		static Dictionary<string, string> Prefs
		{
			get
			{
				string path = FilePath;
				if (prefs == null || loadedFrom != path)
				{
					loadedFrom = path;
					prefs = path != null && File.Exists(path)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
						: new Dictionary<string, string>();
				}
				return prefs;
			}
		}

		static void Save()
		{
			if (FilePath != null) File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs));
		}

		/// <summary>Reads the file again, as a restarted program would.</summary>
		public static void Reload() { prefs = null; }

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			return Prefs.TryGetValue(key, out var v) ? v : defaultValue;
		}
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			return Prefs.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
		}
		public static void SetString(string key, string value) { Prefs[key] = value; Save(); }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static void DeleteKey(string key) { Prefs.Remove(key); Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }
	}

	public static class Resources
	{
		/// <summary>Reads Resources/PATH.json beside the program into a new T (public fields by name).</summary>
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (!File.Exists(file)) return null;
			var options = new JsonSerializerOptions { IncludeFields = true };
			return JsonSerializer.Deserialize<T>(File.ReadAllText(file), options);
		}
	}
}
