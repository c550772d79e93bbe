using System;
using System.Collections.Generic;
using DB;
using DB.Meta;
using DI;
using SaveData;

/// <summary>
/// Upgrades of the cars: the levels of each upgrade type, the installed ones (kept in the car's
/// settings) and the car rating they make.
/// </summary>
public class CarUpgradeService
{
	public Action<int, UpgradeName, int> UpgradeStartedEvent;
	public Action<int, UpgradeName, int> UpgradeProcessedEvent;
	public Action<int, UpgradeName, int> UpgradeInstalledEvent;

	public List<T> GetUpgrades<T>(int carId, UpgradeName upgradeName) where T : IUpgrade
	{
		var upgrades = DependencyInjector.Resolve<BaseModel>().QueryAll<UpgradeMetaGrom>().FindAll(upgrade => upgrade.upgradeName == upgradeName);
		return upgrades.ConvertAll(upgrade => (T)(IUpgrade)upgrade);
	}

	public List<T> GetInstalledUpgrades<T>(int carId, UpgradeName upgradeName) where T : IUpgrade
	{
		bool[] installed = GetPlayerCars().GetSettingsForCar(carId).upgrades.GetInstalledUpgrades(upgradeName);
		return GetUpgrades<T>(carId, upgradeName).FindAll(upgrade => installed[upgrade.upgradeLevelInterfaceGetter - 1]);
	}

	public int GetUpgradeCost(IUpgrade upgrade, int carId)
	{
		return upgrade.creditsCostInterfaceGetter;
	}

	/// <summary>
	/// The car's own rating plus the rating of each installed upgrade.
	/// </summary>
	public float GetFractionalTotalCarRating(int carId)
	{
		PlayerCarMetaGrom car = DependencyInjector.Resolve<BaseModel>().GetById<PlayerCarMetaGrom>(carId);
		// A car that is not in the data, such as car 0 when none is selected yet, has no rating.
		if (car == null)
		{
			return 0;
		}
		float rating = car.rating;
		foreach (UpgradeName upgradeName in UpgradeMetaGrom.genuineUpgradeNames)
		{
			foreach (var upgrade in GetInstalledUpgrades<UpgradeMetaGrom>(carId, upgradeName))
			{
				rating += upgrade.rating;
			}
		}
		return rating;
	}

	public void UninstallAllUpgradeForCar(int carId, bool save)
	{
		var playerCars = GetPlayerCars();
		var settings = playerCars.GetSettingsForCar(carId);
		settings.upgrades.ResetUpgrades();
		if (save)
		{
			playerCars.SetSettingsForCar(carId, settings);
		}
	}

	private static PlayerCarsSaveData GetPlayerCars()
	{
		return DependencyInjector.Resolve<SaveDataProxy>().Get<PlayerCarsSaveData>();
	}
}
