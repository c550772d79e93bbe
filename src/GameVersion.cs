/*
 * Exposes Unity's application version string.
 */
using UnityEngine;

public static class GameVersion
{
	public static string versionAsString { get { return Application.version; } }
}
