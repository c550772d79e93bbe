using DB.Meta;
using UnityEngine;

/// <summary>
/// Sends the game's analytics events; without an analytics service they go to the log.
/// </summary>
public class PelvaLixAnalyticsEventHandler
{
	public void SendDetailBuying(int carId, int upgradeLevel, UpgradeName upgradeType, int goldBefore)
	{
		Debug.LogFormat("[Analytics] detail_buying car: {0}; upgrade: {1} {2}; gold: {3}", carId, upgradeType, upgradeLevel, goldBefore);
	}
}
