/// <summary>
/// Facts about the player kept for analytics.
/// </summary>
public static class Statistics
{
	public static bool everyplaySupported;

	public static bool hadVIPAccount
	{
		get { return DI.DependencyInjector.Resolve<VIPService>().vipLevel > 0; }
	}

	public static void SetEveryplaySupported(bool supported)
	{
		everyplaySupported = supported;
	}
}
