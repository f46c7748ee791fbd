// Stand-in for the Unity engine's services on a phone (UnityEngine.PlayerPrefs, Input, Application,
// Debug, Screen, RenderSettings): PlayerPrefs kept in a file, input as the host feeds it, the log on
// standard output.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>Saved settings, kept in a file so that they outlive the process. The file is the one named by
	/// the environment variable PLAYERPREFS_FILE, else PlayerPrefs.txt in the working folder.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string path => System.Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						// A line is: type, key and value, tab separated, key and value escaped.
						string[] part = line.Split('\t');
						if (part.Length != 3) continue;
						string key = System.Uri.UnescapeDataString(part[1]), value = System.Uri.UnescapeDataString(part[2]);
						values[key] = part[0] == "int" ? int.Parse(value) : (object)value;
					}
				return values;
			}
		}

		/// <summary>Stand-in only: forget what is in memory, so the file is read again.</summary>
		internal static void Forget() => values = null;

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => Values[key] = value;
		public static void SetString(string key, string value) => Values[key] = value;
		public static bool HasKey(string key) => Values.ContainsKey(key);

		/// <summary>Stand-in only: every key and value, for the host's show command.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All => Values;

		public static void Save()
		{
			var lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in Values)
				lines.Add((kv.Value is int ? "int" : "string") + "\t" + System.Uri.EscapeDataString(kv.Key) + "\t" + System.Uri.EscapeDataString(kv.Value.ToString()));
			File.WriteAllLines(path, lines);
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		/// <summary>The phone's accelerometer; stand-in only: the host sets it from the tilt it is given.</summary>
		public static Vector3 acceleration { get; set; }

		/// <summary>Stand-in only: the key goes down for the coming frame.</summary>
		public static void PressKey(KeyCode key) => down.Add(key);

		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		/// <summary>A key pressed through the host is held for the one frame it went down in.</summary>
		public static bool GetKey(KeyCode key) => down.Contains(key);
		/// <summary>A phone has no keyboard axes.</summary>
		public static float GetAxis(string axisName) => 0;

		internal static void EndFrame() => down.Clear();
		internal static void Reset() { down.Clear(); acceleration = Vector3.zero; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>The game runs as on a phone.</summary>
		public static bool isEditor => false;

		public static string loadedLevelName => Engine.activeScene.name;

		public static NetworkReachability internetReachability =>
			System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

		public static void Quit() => Engine.quitRequested = true;

		public static void OpenURL(string url) => System.Console.WriteLine("[OpenURL] " + url);

		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
		public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
		public static AsyncOperation LoadLevelAsync(string levelName) => SceneManagement.SceneManager.LoadSceneAsync(levelName);
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
		public static void LogError(object message) => System.Console.WriteLine("Error: " + message);
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout = -2;
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Material skybox;
	}
}
