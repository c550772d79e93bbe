/// <summary>
/// Facts about the player kept for analytics.
/// </summary>
public static class Statistics
{
	public static bool hadVIPAccount;
	public static bool everyplaySupported;

	public static void SetEveryplaySupported(bool supported)
	{
		everyplaySupported = supported;
	}
}
