// Stand-in for Unity's PlayerPrefs, kept in a plain text file, and for the PlayerPrefsX helper that keeps string arrays in it.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// Where the prefs are kept; tests point it at a file of their own
		public static string path = "prefs.txt";

		static string loadedPath;
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs
		{
			get {
				if (loadedPath != path) {
					loadedPath = path;
					prefs = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
				}
				return prefs;
			}
		}

		public static bool HasKey (string key)
		{
			return Prefs.ContainsKey(key);
		}

		public static string GetString (string key)
		{
			string value;
			return Prefs.TryGetValue(key, out value) ? value : "";
		}

		public static void SetString (string key, string value)
		{
			// The menu sets the name every frame: the file is written only when something changes
			if (value == GetString(key) && HasKey(key))
				return;
			prefs[key] = value;
			File.WriteAllText(path, JsonSerializer.Serialize(prefs));
		}

		public static int GetInt (string key)
		{
			int value;
			int.TryParse(GetString(key), out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			SetString(key, value.ToString());
		}
	}
}

public static class PlayerPrefsX
{
	public static string[] GetStringArray (string key)
	{
		string value = UnityEngine.PlayerPrefs.GetString(key);
		return value == "" ? new string[0] : value.Split('\n');
	}

	public static void SetStringArray (string key, string[] value)
	{
		UnityEngine.PlayerPrefs.SetString(key, string.Join("\n", value));
	}
}
