// Stand-in for the Unity engine's runtime services: time, log, levels and saved preferences.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float fixedDeltaTime = 0.02f;
		public static float time, timeSinceLevelLoad;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Loads nothing: it records the level asked for, by name or index, for the host to read.
	public static class Application {
		public static string loadedLevelName;
		public static int loadedLevel;
		public static object levelAsked;
		public static void LoadLevel(string name) { levelAsked = name; }
		public static void LoadLevel(int index) { levelAsked = index; }
	}

	// Save writes the values to a file in the working folder, which a later run reads back.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1])) : new Dictionary<string, int>();
				}
				return values;
			}
		}
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static int GetInt(string key) {
			int value;
			Values.TryGetValue(key, out value);
			return value;
		}
		public static void Save() { File.WriteAllLines(file, Values.Select(kv => kv.Key + "=" + kv.Value)); }
	}
}
