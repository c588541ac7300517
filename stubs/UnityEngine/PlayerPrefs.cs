// Stand-in for the Unity engine's PlayerPrefs: saved settings kept in memory; Save() writes them to
// PlayerPrefs.txt in the working folder, and the next launch reads that file back.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>
		/// Unity keeps saved settings in platform storage, such as the registry on Windows or a
		/// plist on macOS, whereas this stub keeps them in a tab-separated text file in the working
		/// folder.
		/// </summary>
		const string path = "PlayerPrefs.txt";
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		/// <summary>Reads the saved file, as the engine does at launch; no file means a first launch.</summary>
		public static void Load()
		{
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length < 3) continue;
				string value = string.Join("\t", parts, 2, parts.Length - 2);
				if (parts[1] == "int") values[parts[0]] = int.Parse(value, CultureInfo.InvariantCulture);
				else if (parts[1] == "float") values[parts[0]] = float.Parse(value, CultureInfo.InvariantCulture);
				else values[parts[0]] = value;
			}
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
			{
				string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
				lines.Add(pair.Key + "\t" + type + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", pair.Value));
			}
			File.WriteAllLines(path, lines);
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
		}

		public static float GetFloat(string key)
		{
			return GetFloat(key, 0);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return values.TryGetValue(key, out object value) && value is float f ? f : defaultValue;
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			return values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}
	}
}
