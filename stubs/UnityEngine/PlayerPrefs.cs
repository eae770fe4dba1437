// Stand-in for Unity: PlayerPrefs kept in playerprefs.txt in Application.persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Values reach the text file only through Save, unlike Unity, which also writes them when the
	/// application quits.
	/// </summary>
	public static class PlayerPrefs
	{
		// key -> (type 'i', 'f' or 's', value)
		static Dictionary<string, (char, string)> prefs;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

		/// <summary>
		/// Has no Unity counterpart: it drops all unsaved values and rereads the file on the next
		/// access.
		/// </summary>
		internal static void Reset() { prefs = null; }

		static Dictionary<string, (char, string)> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, (char, string)>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
					{
						string[] parts = line.Split('\t');
						if (parts.Length == 3 && parts[0].Length == 1)
							prefs[Unescape(parts[1])] = (parts[0][0], Unescape(parts[2]));
					}
				return prefs;
			}
		}

		static string Get(string key, char type) { return Prefs.TryGetValue(key, out var v) && v.Item1 == type ? v.Item2 : null; }

		public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static float GetFloat(string key, float defaultValue = 0f) { string v = Get(key, 'f'); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, 's') ?? defaultValue; }
		public static void SetInt(string key, int value) { Prefs[key] = ('i', value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Prefs[key] = ('f', value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Prefs[key] = ('s', value ?? ""); }

		public static void Save()
		{
			var sb = new StringBuilder();
			foreach (var kv in Prefs)
				sb.Append(kv.Value.Item1).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value.Item2)).Append('\n');
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					c = s[++i];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
