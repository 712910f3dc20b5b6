// Stand-in for the Unity engine: PlayerPrefs (kept in memory, written to persistentDataPath on Save).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string FileName = "playerprefs.txt";
		/// <summary>
		/// Values stay only in this dictionary until Save writes them; Unity also writes its
		/// preferences when the application quits, which this stub never does.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; }
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }

		/// <summary>
		/// Null while persistentDataPath is empty, so Save then writes nothing and Load finds
		/// nothing; Unity keeps its preferences outside that path.
		/// </summary>
		static string Path => string.IsNullOrEmpty(Application.persistentDataPath) ? null : System.IO.Path.Combine(Application.persistentDataPath, FileName);
		static string B64(string s) => Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
		static string UnB64(string s) => Encoding.UTF8.GetString(Convert.FromBase64String(s));

		// One entry a line: type letter, key and value; keys and strings in Base64 so any content survives.
		public static void Save()
		{
			string path = Path;
			if (path == null) return;
			var sb = new StringBuilder();
			foreach (var kv in values)
			{
				string v = kv.Value switch
				{
					int i => "i\t" + i.ToString(CultureInfo.InvariantCulture),
					float f => "f\t" + f.ToString("R", CultureInfo.InvariantCulture),
					_ => "s\t" + B64((string)kv.Value)
				};
				sb.Append(v[0]).Append('\t').Append(B64(kv.Key)).Append(v, 1, v.Length - 1).Append('\n');
			}
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(path + ".tmp", sb.ToString());
			File.Move(path + ".tmp", path, true);
		}

		// Called by Player.Reset once persistentDataPath is set.
		internal static void Load()
		{
			values.Clear();
			string path = Path;
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				try
				{
					string key = UnB64(p[1]);
					if (p[0] == "i") values[key] = int.Parse(p[2], CultureInfo.InvariantCulture);
					else if (p[0] == "f") values[key] = float.Parse(p[2], CultureInfo.InvariantCulture);
					else if (p[0] == "s") values[key] = UnB64(p[2]);
				}
				catch (FormatException) { }
			}
		}
	}
}
