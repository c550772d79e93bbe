using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Localization
{
	/// <summary>
	/// The localisation file in Resources: a JSON object of key → text.
	/// </summary>
	public static class LocalizationFile
	{
		public const string PATH = "Localization";

		public static Dictionary<string, string> Load()
		{
			return JsonSerializer.Deserialize<Dictionary<string, string>>(Resources.Load<TextAsset>(PATH).text);
		}
	}
}
