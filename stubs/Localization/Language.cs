// Replacement for the game's missing global localization class (Language): serves the strings of Languages/<CODE>.txt in the build output,
// in the language last chosen (kept in PlayerPrefs, English until one is chosen).
using System;
using System.Collections.Generic;
using System.IO;

public static class Language
{
	private static EventHandler languageChange;
	// A hidden object of the engine's; when the engine destroyed it (a fresh game in the same process), the old game's listeners go.
	private static UnityEngine.GameObject session;

	public static event EventHandler LanguageChange
	{
		add
		{
			StartSession();
			languageChange += value;
		}
		remove { languageChange -= value; }
	}

	private static readonly Dictionary<string, string> english = Load("EN");
	private static Dictionary<string, string> current = english;

	private static void StartSession()
	{
		if (session == null)
		{
			languageChange = null;
			current = Load(UnityEngine.PlayerPrefs.GetString("Language", "EN"));
			session = new UnityEngine.GameObject("Language");
			UnityEngine.Object.DontDestroyOnLoad(session);
		}
	}

	// The active locale's text, else the English text, else the key itself.
	public static string Get(string key)
	{
		StartSession();
		string text;
		if (key != null && (current.TryGetValue(key, out text) || english.TryGetValue(key, out text)))
			return text;
		return key;
	}

	public static void SwitchLanguage(string code)
	{
		StartSession();
		UnityEngine.PlayerPrefs.SetString("Language", code);
		UnityEngine.PlayerPrefs.Save();
		current = Load(code);
		if (languageChange != null)
			languageChange(null, EventArgs.Empty);
	}

	// One "KEY=text" a line, UTF-8; lines starting with '#' and lines without '=' are skipped.
	// A code with no file gives an empty table, so every key falls back to English.
	private static Dictionary<string, string> Load(string code)
	{
		Dictionary<string, string> table = new Dictionary<string, string>();
		string path = Path.Combine(AppContext.BaseDirectory, "Languages", (code ?? string.Empty).ToUpperInvariant() + ".txt");
		if (!File.Exists(path))
			return table;
		foreach (string line in File.ReadAllLines(path))
		{
			int separator = line.IndexOf('=');
			if (line.StartsWith("#") || separator < 0)
				continue;
			table[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
		}
		return table;
	}
}
