/*
 * Holds the ads provider and reports whether a rewarded video is ready; the constructor sets the
 * static instance.
 */
using Ads;

public class PurchaseService
{
	public static PurchaseService instance;

	readonly IAdsProvider m_adsProvider;

	public PurchaseService(IAdsProvider adsProvider)
	{
		instance = this;
		m_adsProvider = adsProvider;
	}

	public bool IsCashForFreeVideoAvailable()
	{
		return m_adsProvider.IsRewardedVideoUnityAdReady();
	}
}
