// Stand-in for Unity's PlayerPrefs: a text file in persistentDataPath, written on every change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// key -> (kind "int" / "string", value as written in the file)
		static readonly Dictionary<string, KeyValuePair<string, string>> prefs = new Dictionary<string, KeyValuePair<string, string>>();
		static string file;

		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return Get(key, "int", out string s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, "string", out string s) ? s : defaultValue; }

		public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "string", value ?? ""); }

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }

		public static void Save()
		{
			if (file == null) return;
			var sb = new StringBuilder();
			foreach (string key in prefs.Keys.OrderBy(k => k, System.StringComparer.Ordinal))
				sb.Append(prefs[key].Key).Append(' ').Append(key).Append('=').Append(prefs[key].Value).Append('\n');
			File.WriteAllText(file, sb.ToString());
		}

		static bool Get(string key, string kind, out string value)
		{
			value = null;
			if (!prefs.TryGetValue(key, out var e) || e.Key != kind) return false;
			value = e.Value;
			return true;
		}
		static void Set(string key, string kind, string value)
		{
			prefs[key] = new KeyValuePair<string, string>(kind, value);
			// Unlike Unity, which holds changes in memory until Save or quit, every Set here
			// rewrites the whole file at once.
			Save();
		}

		// Called by PlayerLoop.Reset: forget the cache and read the folder's file.
		internal static void Load(string folder)
		{
			prefs.Clear();
			file = Path.Combine(folder, "PlayerPrefs.txt");
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				int space = line.IndexOf(' '), eq = line.IndexOf('=');
				if (space < 0 || eq < space) continue;
				prefs[line.Substring(space + 1, eq - space - 1)] = new KeyValuePair<string, string>(line.Substring(0, space), line.Substring(eq + 1));
			}
		}
	}
}
