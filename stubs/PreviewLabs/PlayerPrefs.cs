// Stand-in for the PreviewLabs PlayerPrefs plug-in: keeps bool and float values in one file,
// playerprefs.txt under Application.persistentDataPath, read at first use and written by Flush.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace PreviewLabs {
	/// <summary>
	/// Only bool and float accessors exist here, with no HasKey or DeleteKey, while the plug-in
	/// also stores ints and strings.
	/// </summary>
	public static class PlayerPrefs {
		internal static Dictionary<string, object> loaded;

		static string FilePath { get { return Path.Combine(UnityEngine.Application.persistentDataPath, "playerprefs.txt"); } }

		static Dictionary<string, object> Values() {
			if(loaded != null) return loaded;
			loaded = new Dictionary<string, object>();
			if(File.Exists(FilePath))
				foreach(string line in File.ReadAllLines(FilePath)) {
					string[] p = line.Split('\t');
					if(p.Length != 3) continue;
					if(p[1] == "bool") loaded[p[0]] = p[2] == "True";
					else loaded[p[0]] = float.Parse(p[2], CultureInfo.InvariantCulture);
				}
			return loaded;
		}

		public static bool GetBool(string key) { return GetBool(key, false); }
		public static bool GetBool(string key, bool defaultValue) {
			object v;
			return Values().TryGetValue(key, out v) && v is bool ? (bool)v : defaultValue;
		}
		public static void SetBool(string key, bool value) { Values()[key] = value; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) {
			object v;
			return Values().TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}
		public static void SetFloat(string key, float value) { Values()[key] = value; }

		public static void Flush() {
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, object> kv in Values())
				lines.Add(kv.Key + "\t" + (kv.Value is bool ? "bool\t" + kv.Value : "float\t" + ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture)));
			Directory.CreateDirectory(UnityEngine.Application.persistentDataPath);
			File.WriteAllLines(FilePath, lines);
		}
	}
}
