/*
 * Loads the key=value lines of a text resource into a static dictionary on the first lookup of
 * either kind, then answers string and integer lookups from it.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Config
{
	/// <summary>
	/// The key=value lines of Resources/specific/config/Config, read on first use.
	/// </summary>
	public static Dictionary<string, string> s_Values;

	public static string GetString(string key)
	{
		if (s_Values == null)
		{
			s_Values = new Dictionary<string, string>();
			TextAsset config = Resources.Load("specific/config/Config") as TextAsset;
			foreach (string line in config.text.Split('\n'))
			{
				int i = line.IndexOf('=');
				// i > 0 skips lines with no '=' or a leading '='; a later line with the same key
				// overwrites the earlier one, and only the value loses its trailing carriage
				// return.
				if (i > 0) s_Values[line.Substring(0, i)] = line.Substring(i + 1).TrimEnd('\r');
			}
		}
		string value;
		return s_Values.TryGetValue(key, out value) ? value : null;
	}

	public static int GetInt(string key)
	{
		string value = GetString(key);
		// A missing key gives 0; a value that is present but not an integer makes int.Parse throw.
		return value == null ? 0 : int.Parse(value);
	}
}
