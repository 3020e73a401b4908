using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The game's texts by key, read once from Resources/strings.txt beside the game's assembly: one
/// key=value line each. %1s, %2s and %1d are placeholders that the callers replace.
/// </summary>
public static class TextManager
{
	public static readonly Dictionary<string, string> translate = load();

	private static Dictionary<string, string> load()
	{
		Dictionary<string, string> texts = new Dictionary<string, string>();
		foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "strings.txt")))
		{
			int eq = line.IndexOf('=');
			if (eq > 0)
				texts[line.Substring(0, eq)] = line.Substring(eq + 1);
		}
		return texts;
	}
}
