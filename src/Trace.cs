using UnityEngine;

/// <summary>
/// The game's error log.
/// </summary>
public static class Trace
{
	public static void LogError(string message, Object context = null)
	{
		Debug.LogError(message, context);
	}

	public static void LogErrorFormat(string format, params object[] args)
	{
		Debug.LogErrorFormat(format, args);
	}
}
