using System;
using System.Collections;
using System.Collections.Generic;
using DB;
using DB.Meta;
using DI;
using Prefs;
using SaveData;
using UnityEngine;

/// <summary>
/// Upgrades of the cars: the levels of each upgrade type, the installed ones (kept in the car's
/// settings) and the car rating they make.
/// </summary>
public class CarUpgradeService
{
	public Action<int, UpgradeName, int> UpgradeStartedEvent;
	public Action<int, UpgradeName, int> UpgradeProcessedEvent;
	public Action<int, UpgradeName, int> UpgradeInstalledEvent;

	public CarUpgradeService()
	{
		// Setups the last run left unfinished go on.
		foreach (var car in GetPlayerCars().settings)
		{
			foreach (NowInstallingUpgrade installing in car.Value.upgrades.nowInstalling)
			{
				if (installing.SetupTime > 0)
				{
					TimeController.RunCoroutine(SetUp(car.Key, installing));
				}
			}
		}
	}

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

	/// <summary>
	/// The upgrade of the type ordered for the car and not yet installed, set up once no setup time
	/// is left. Null when there is none.
	/// </summary>
	public NowInstallingUpgrade GetInstallingUpgrade(int carId, UpgradeName upgradeName)
	{
		return GetPlayerCars().GetSettingsForCar(carId).upgrades.nowInstalling.Find(upgrade => upgrade.UpgradeName == (int)upgradeName);
	}

	/// <summary>
	/// Orders the lowest level of the type not yet installed, paid with money and car parts; it is
	/// set up over its setup time. Nothing is ordered when the player cannot pay.
	/// </summary>
	public void OrderUpgrade(int carId, UpgradeName upgradeName)
	{
		var playerCars = GetPlayerCars();
		var settings = playerCars.GetSettingsForCar(carId);
		bool[] installed = settings.upgrades.GetInstalledUpgrades(upgradeName);
		IUpgrade upgrade = GetUpgrades<IUpgrade>(carId, upgradeName).Find(item => !installed[item.upgradeLevelInterfaceGetter - 1]);
		int level = upgrade.upgradeLevelInterfaceGetter;
		int cost = GetUpgradeCost(upgrade, carId);
		int partsCount = CarDrawingsAndPartsUtils.GetCarPartsRequiredCount(carId, upgradeName, level);
		string partsId = InventoryUtils.GetCarPartStrinId(upgradeName, level);
		var money = DependencyInjector.Resolve<MoneyManager>();
		var inventory = DependencyInjector.Resolve<Inventory>();
		if (money.totalMoney < cost || inventory.GetCount(partsId) < partsCount)
		{
			return;
		}
		money.SubMoney(cost);
		inventory.Spend(partsId, partsCount);

		var installing = new NowInstallingUpgrade((int)upgradeName, level, upgrade.baseUpgradeData.actualSetupTime);
		settings.upgrades.nowInstalling.Add(installing);
		playerCars.SetSettingsForCar(carId, settings);
		UpgradeStartedEvent?.Invoke(carId, upgradeName, level);
		TimeController.RunCoroutine(SetUp(carId, installing));
	}

	/// <summary>
	/// Counts the setup time down frame by frame; a skip sets it to 0.
	/// </summary>
	IEnumerator SetUp(int carId, NowInstallingUpgrade installing)
	{
		while (installing.SetupTime > 0)
		{
			yield return null;
			installing.SetupTime -= Time.unscaledDeltaTime;
		}
		// Saved as set up.
		var playerCars = GetPlayerCars();
		playerCars.SetSettingsForCar(carId, playerCars.GetSettingsForCar(carId));
		UpgradeProcessedEvent?.Invoke(carId, (UpgradeName)installing.UpgradeName, installing.UpgradeLevel);
	}

	public void InstallUpgrade(int carId, NowInstallingUpgrade installing)
	{
		var playerCars = GetPlayerCars();
		var settings = playerCars.GetSettingsForCar(carId);
		var upgradeName = (UpgradeName)installing.UpgradeName;
		bool[] installed = settings.upgrades.GetInstalledUpgrades(upgradeName);
		installed[installing.UpgradeLevel - 1] = true;
		settings.upgrades.SetInstalledUpgrades(upgradeName, installed);
		settings.upgrades.nowInstalling.Remove(installing);
		playerCars.SetSettingsForCar(carId, settings);
		UpgradeInstalledEvent?.Invoke(carId, upgradeName, installing.UpgradeLevel);
	}

	private static PlayerCarsSaveData GetPlayerCars()
	{
		return DependencyInjector.Resolve<SaveDataProxy>().Get<PlayerCarsSaveData>();
	}
}
