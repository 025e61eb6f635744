// Stand-in for the Unity engine's static services: Time (a fixed simulated step), Input (fed by the host's
// commands), Screen, Application, Debug (printing to Engine.Out), PlayerPrefs (kept in a file under
// Application.persistentDataPath), Resources (files under the build output's Resources folder).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static partial class Time
	{
		public const float Step = 1f / 30f;
		static float t;
		static int frame;
		/// <summary>
		/// Every frame lasts the fixed Step scaled by timeScale, so deltaTime never follows real
		/// frame time as it does in Unity.
		/// </summary>
		public static float deltaTime { get { return Step * timeScale; } }
		public static float fixedDeltaTime { get { return Step; } }
		public static float time { get { return t; } }
		public static int frameCount { get { return frame; } }
		public static float timeScale = 1f;
		/// <summary>
		/// time grows by the unscaled Step, unlike Unity's Time.time, which slows with timeScale.
		/// </summary>
		internal static void Advance() { frame++; t += Step; }
		internal static void Reset() { t = 0; frame = 0; timeScale = 1f; }
	}

	public enum KeyCode { None = 0, Escape = 27, Space = 32, Return = 13, Menu = 319, Mouse0 = 323 }
	public partial struct Touch
	{
		public Vector2 position;
	}

	public static partial class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly bool[] mouseDown = new bool[3];
		static readonly List<Touch> touchList = new List<Touch>();
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetMouseButtonDown(int b) { return mouseDown[b]; }
		/// <summary>
		/// Reads the same flag as GetMouseButtonDown, which EndFrame clears, so a button counts as
		/// held only in the frame of its tap, unlike Unity, where this stays true while the button
		/// is held.
		/// </summary>
		public static bool GetMouseButton(int b) { return mouseDown[b]; }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }

		// ---- the host's side
		public static void PressKey(KeyCode k) { down.Add(k); }
		/// A tap: the mouse button and one touch, down in this frame at a screen position.
		public static void Tap(Vector2 screenPosition)
		{
			mousePosition = screenPosition;
			mouseDown[0] = true;
			touchList.Add(new Touch { position = screenPosition });
		}
		internal static void EndFrame()
		{
			down.Clear();
			for (int i = 0; i < 3; i++) mouseDown[i] = false;
			touchList.Clear();
		}
		internal static void Reset() { down.Clear(); touchList.Clear(); for (int i = 0; i < 3; i++) mouseDown[i] = false; }
	}

	public static partial class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
		public static float dpi = 440;
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum SystemLanguage { Afrikaans = 0, Chinese = 6, Dutch = 9, English = 10, French = 14, German = 15, Italian = 21, Japanese = 22, Spanish = 34, Unknown = 42 }

	public static partial class Application
	{
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "brararix");
		/// <summary>
		/// A fixed language, where Unity reports the device's language.
		/// </summary>
		public static SystemLanguage systemLanguage = SystemLanguage.German;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static void OpenURL(string url) { Engine.Out.WriteLine("[OpenURL] " + url); }
		public static void Quit() { Engine.Out.WriteLine("[Quit] the app quits"); Engine.QuitRequested = true; }
	}

	public static partial class Debug
	{
		public static bool isDebugBuild { get { return Engine.DevelopmentBuild; } }
		public static void Log(object message) { Engine.Out.WriteLine(message); }
		public static void LogWarning(object message) { Engine.Out.WriteLine("Warning: " + message); }
		public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
		public static void LogError(object message) { Engine.Out.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Engine.Out.WriteLine("Exception: " + e); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	/// Kept in memory and written through to a file in Application.persistentDataPath.
	public static partial class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != FilePath)
				{
					values = new Dictionary<string, string>();
					loadedFrom = FilePath;
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
						}
				}
				return values;
			}
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));
		}
		/// <summary>
		/// Every setter writes the file at once, while Unity keeps changes in memory until Save or
		/// quit.
		/// </summary>
		static void Set(string key, string v) { Values[key] = v; Save(); }
		public static void SetInt(string key, int value) { Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "s:" + value); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out string v) && v.StartsWith("i:") ? int.Parse(v.Substring(2), CultureInfo.InvariantCulture) : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			return Values.TryGetValue(key, out string v) && v.StartsWith("s:") ? v.Substring(2) : defaultValue;
		}
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteAll() { Values.Clear(); Save(); }
	}

	public partial class TextAsset : Object
	{
		readonly string content;
		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
	}

	/// Loads from the folder "Resources" beside the program: text files as TextAsset, images as Texture2D.
	public static partial class Resources
	{
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type type)
		{
			string key = type.Name + ":" + path;
			if (cache.TryGetValue(key, out Object o)) return o;
			string dir = Path.GetDirectoryName(Path.Combine(Root, path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			string ext = Path.GetExtension(file).ToLowerInvariant();
			if (ext == ".png" || ext == ".jpg")
			{
				if (type != typeof(Object) && !typeof(Texture).IsAssignableFrom(type)) return null;
				// Any image becomes a 2x2 texture that carries only the file's name, unlike Unity,
				// which loads the image's pixels and size.
				o = new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(file) };
			}
			else
			{
				if (type != typeof(Object) && type != typeof(TextAsset)) return null;
				o = new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) };
			}
			cache[key] = o;
			return o;
		}
		/// <summary>
		/// Frees nothing and is done at once; the cache keeps every object it has loaded.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDoneFlag = true }; }
	}
}
