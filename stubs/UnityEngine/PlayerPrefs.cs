// Stand-in for Unity's PlayerPrefs: kept in a text file of key=value lines, at the path given by the
// environment variable PLAYER_PREFS (default PlayerPrefs.txt in the working folder). Saved by Save() and on quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();

		static string FilePath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PLAYER_PREFS");
				return string.IsNullOrEmpty(path) ? "PlayerPrefs.txt" : path;
			}
		}

		internal static void Load()
		{
			values = new Dictionary<string, string>();
			if (File.Exists(FilePath))
			{
				foreach (string line in File.ReadAllLines(FilePath))
				{
					int split = line.IndexOf('=');
					if (split > 0)
					{
						// A line splits at its first '=' and both sides are trimmed, so edge
						// spaces, or an '=' in a key, do not survive a reload, unlike Unity, which
						// keeps them.
						values[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
					}
				}
			}
		}

		public static void Save()
		{
			var lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values)
			{
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(FilePath, lines);
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out string value) && int.TryParse(value, out int result) ? result : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}
	}
}
