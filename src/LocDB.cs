using System.Collections.Generic;

/// <summary>
/// English texts by localisation key; a key without a text stands for itself.
/// </summary>
public static class LocDB
{
	static Dictionary<string, string> s_texts;

	public static string Get(string key)
	{
		if (s_texts == null)
		{
			s_texts = Localization.LocalizationFile.Load();
		}
		string text;
		return s_texts.TryGetValue(key, out text) ? text : key;
	}
}
