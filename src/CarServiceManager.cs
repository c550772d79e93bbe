/*
 * Static shortcuts: car ownership read from the injected save data, and level-gated car ids taken
 * from PlayerLevelUpManager.
 */
using System.Collections.Generic;
using SaveData;

public static class CarServiceManager
{
	public static bool IsCarOwned(int carId)
	{
		return DI.DependencyInjector.Resolve<SaveDataProxy>().Get<PlayerCarsSaveData>().IsCarPurchased(carId);
	}

	public static List<int> GetAvailableCarIds(int level)
	{
		return PlayerLevelUpManager.GetAvailableCarIds(level);
	}
}
