// Stand-in for the Unity engine: time, input, screen, saved preferences, resources and the
// application. The start sets the input and the screen, and loads and saves the preferences.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		internal static int frameCount;
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Screen {
		public static int width, height;
	}

	// one touch, as the mouse's left button, and the back key; set by the start for each frame
	public static class Input {
		public static Vector3 mousePosition;
		public static bool touchPressed, touchHeld, touchReleased, escapeReleased;
		public static bool GetMouseButtonDown(int button) => button == 0 && touchPressed;
		public static bool GetMouseButton(int button) => button == 0 && touchHeld;
		public static bool GetMouseButtonUp(int button) => button == 0 && touchReleased;
		public static bool GetKeyUp(KeyCode key) => key == KeyCode.Escape && escapeReleased;
	}

	// kept in memory; Load and Save keep them in a file between runs, a line each: kind, key, value
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;

		public static void Load(string path) {
			if (!File.Exists(path)) return;
			foreach (var parts in File.ReadAllLines(path).Select(l => l.Split('\t', 3)).Where(p => p.Length == 3)) {
				values[parts[1]] = parts[0] == "int" ? int.Parse(parts[2], CultureInfo.InvariantCulture)
					: parts[0] == "float" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
			}
		}

		public static void Save(string path) {
			File.WriteAllLines(path, values.Select(v => (v.Value is int ? "int" : v.Value is float ? "float" : "string") + "\t" + v.Key + "\t"
				+ Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
		}
	}

	// loads from the Resources folder beside the program; a texture stands for its image file
	public static class Resources {
		public static Object Load(string path, Type systemTypeInstance) {
			var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (systemTypeInstance != typeof(Texture) || !Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length == 0) {
				return null;
			}
			return new Texture { name = Path.GetFileName(path) };
		}
	}

	public static class Application {
		public static bool quitRequested { get; private set; }
		public static void OpenURL(string url) => Console.WriteLine("open URL " + url);
		public static void Quit() => quitRequested = true;
	}
}
