// Stand-in for Unity's runtime services: Time, Input, Screen, Camera, Application, SceneManager,
// PlayerPrefs (kept in memory, saved to a plain text file) and Debug.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static bool mouseHeld, mouseDown;
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		/// <summary>
		/// Unity reports buttons 1 and 2 as well; here any button but 0 always gives false.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 640;
		public static int height { get; internal set; } = 960;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		float? aspectSet;
		public float aspect { get => aspectSet ?? (float)Screen.width / Screen.height; set => aspectSet = value; }
		public int pixelWidth => Screen.width;
		public int pixelHeight => Screen.height;
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / pixelWidth * 2 - 1) * orthographicSize * aspect,
			                   c.y + (p.y / pixelHeight * 2 - 1) * orthographicSize, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3(((w.x - c.x) / (orthographicSize * aspect) + 1) / 2 * pixelWidth,
			                   ((w.y - c.y) / orthographicSize + 1) / 2 * pixelHeight, w.z - c.z);
		}
		internal override void CopyFrom(Component src)
		{
			base.CopyFrom(src);
			var o = (Camera)src; orthographicSize = o.orthographicSize; aspectSet = o.aspectSet;
		}
	}

	public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static string loadedLevelName { get; internal set; } = "";
		internal static string pendingLevel;
		/// <summary>There is no browser: the address is printed and kept.</summary>
		public static string lastOpenedURL { get; internal set; }
		public static void OpenURL(string url) { lastOpenedURL = url; Debug.Log("OpenURL " + url); }
		public static void LoadLevel(string name) => pendingLevel = name;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		public static string DataFolder => Environment.GetEnvironmentVariable("PLAYERPREFS_DIR")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "kidgame");
		static string FilePath => Path.Combine(DataFolder, "playerprefs.txt");

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
					}
				return values;
			}
		}

		public static int GetInt(string key) => GetInt(key, 0);
		/// <summary>
		/// Unity keeps ints and strings apart, so GetInt on a key set by SetString gives the
		/// default; here the stored text is parsed, so a string "5" reads back as 5.
		/// </summary>
		public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
		public static void SetInt(string key, int value) => Values[key] = value.ToString();
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out string v) ? v : defaultValue;
		public static void SetString(string key, string value) => Values[key] = value;
		public static void DeleteAll() => Values.Clear();
		public static void Save()
		{
			Directory.CreateDirectory(DataFolder);
			var lines = new List<string>();
			foreach (var kv in Values) lines.Add(Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value));
			File.WriteAllLines(FilePath, lines);
		}
		/// <summary>Forgets what is in memory; the next use reads the file again.</summary>
		internal static void Reload() => values = null;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Application.LoadLevel(sceneName);
	}
}
