/*
 * Tracks car-drawing progress and car-part requirements against the inventory, and turns them into
 * cars, purchases or soft currency. Drawings are inventory stacks keyed "car_drawing_" plus the
 * car id. Their held count is read from the inventory on every call, while each car's maximum
 * comes from car meta and is cached. TryGetCar checks ownership and collection, then either spends
 * the drawings and delivers the car through GetCar, sometimes after a confirm window, or navigates
 * to where drawings can be found. Part helpers compare a held part stack with the per-level
 * required count, using half of it rounded up as the threshold for buying the rest with hard
 * currency.
 */
using System;
using System.Collections.Generic;
using DB;
using DB.Enums;
using DB.Meta;
using DB.Meta.SmallSerializables;
using DI;
using DynamicModels;
using UI.Components;
using UnityEngine;

public static class CarDrawingsAndPartsUtils
{
	/// <summary>
	/// Cache of one info object per car id. The same instance is handed out again, and
	/// GetDrawingsInfo refreshes its current count on each call, but max is fixed when the object
	/// is first created.
	/// </summary>
	private static readonly Dictionary<int, CarDrawingsInfo> m_carDrawings = new Dictionary<int, CarDrawingsInfo>();
	/// <summary>
	/// Per-car maximum read from meta, or -1 when no meta was found. Nothing in this class clears
	/// it, so the first value read for a car stays in use.
	/// </summary>
	private static readonly Dictionary<int, int> m_carDrawingsMax = new Dictionary<int, int>();

	/// <summary>
	/// Soft currency paid per drawing. It is the rate for drawings of owned cars and also for
	/// drawings above a car's maximum.
	/// </summary>
	public static int GetOwnedCarDrawingCompensation() => DB.Globals.GlobalParams.instance.general.ownedCarDrawingCompensation;

	/// <summary>
	/// Returns null for car id -1. Otherwise it returns the cached info for the car, or creates and
	/// caches it, so callers always get the held count as of this call.
	/// </summary>
	public static CarDrawingsInfo GetDrawingsInfo(int carId)
	{
		if (carId == -1)
		{
			return null;
		}

		if (m_carDrawings.ContainsKey(carId))
		{
			// The inventory may have changed since the object was cached, so only the count is
			// re-read. The maximum stays cached.
			m_carDrawings[carId].current = GetDrawingsCount(carId);

			return m_carDrawings[carId];
		}

		var info = new CarDrawingsInfo
		{
			current = GetDrawingsCount(carId),
			max = GetDrawingsMaxCount(carId)
		};

		m_carDrawings[carId] = info;

		return info;
	}

	public static int GetDrawingsCount(int carId)
	{
		var item = GetDrawingItem(carId);

		// No stack in the inventory means zero drawings.
		return item != null ? item.count : 0;
	}

	public static InventoryItemCarDrawing GetDrawingItem(int carId)
	{
		// GetCarIdByStringId reverses this id format.
		var drawingsId = "car_drawing_" + carId;
		return Inventory.instance.GetItem(drawingsId) as InventoryItemCarDrawing;
	}

	public static int GetDrawingsMaxCount(int carId)
	{
		if (!m_carDrawingsMax.ContainsKey(carId))
		{
			var carMeta = GetCarMetaGrom(carId);
			// A missing meta stores -1, which IsForDrawings treats as a car that has no drawings.
			m_carDrawingsMax[carId] = carMeta != null ? carMeta.drawingsCount : -1;
		}

		return m_carDrawingsMax[carId];
	}

	public static bool IsCollected(int carId)
	{
		var drawingInfo = GetDrawingsInfo(carId);

		return drawingInfo.IsCollected();
	}

	/// <summary>
	/// True only when meta gives the car a positive drawing count.
	/// </summary>
	public static bool IsForDrawings(int carId)
	{
		return GetDrawingsMaxCount(carId) > 0;
	}

	/// <summary>
	/// Counts drawings held above the maximum, never below zero. For example, max 10 and 13 held
	/// gives 3, while 8 held gives 0.
	/// </summary>
	public static int GetExtraCarDrawingCount(int carId)
	{
		var max = GetDrawingsMaxCount(carId);
		var current = GetDrawingsCount(carId);
		var extraCount = current - max;

		return extraCount > 0 ? extraCount : 0;
	}

	/// <summary>
	/// Equal to max minus current, so it turns negative when more drawings are held than needed.
	/// </summary>
	public static int RemainedDrawingsCount(int carId)
	{
		var info = GetDrawingsInfo(carId);

		return info.RemainedCount();
	}

	/// <summary>
	/// "car_drawing_42" gives 42, and any id without the prefix gives -1. int.Parse throws if what
	/// remains after the prefix is not a number.
	/// </summary>
	public static int GetCarIdByStringId(string stringId)
	{
		if (stringId.Contains("car_drawing_"))
		{
			return int.Parse(stringId.Replace("car_drawing_", string.Empty));
		}

		return -1;
	}

	public static string GetCarName(int carId)
	{
		var carMeta = GetCarMetaGrom(carId);

		return carMeta != null ? carMeta.name : string.Empty;
	}

	public static PlayerCarMetaGrom GetCarMetaGrom(int carId)
	{
		// Car id -1 means no car, so null is returned without resolving the model.
		if (carId != -1)
		{
			var model = DependencyInjector.Resolve<BaseModel>();

			return model.GetById<PlayerCarMetaGrom>(carId);
		}

		return null;
	}

	/// <summary>
	/// Works only once the car's drawings are collected. It spends exactly max drawings from the
	/// stack, then removes the stack item from the inventory, and returns true only if both the
	/// spend and the removal path were reached.
	/// </summary>
	public static bool SpendDrawings(int carId)
	{
		var info = GetDrawingsInfo(carId);
		if (info.IsCollected())
		{
			var drawings = GetDrawingItem(carId);
			if (drawings != null)
			{
				var inventory = Inventory.instance;
				if (inventory.Spend(drawings.stringId, info.max))
				{
					inventory.Remove(drawings);

					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Returns false for a null owner or an already owned car. Otherwise it returns whether the
	/// drawings are collected. Outside the garage that result only means a confirm window was
	/// shown, and the car is obtained only if the player confirms.
	/// </summary>
	public static bool TryGetCar(ContextOwner owner, int carId)
	{
		if (owner == null)
		{
			return false;
		}

		var isCarOwned = CarServiceManager.IsCarOwned(carId);
		if (isCarOwned)
		{
			return false;
		}

		var collected = IsCollected(carId);
		if (collected)
		{
			if (States.IsCurrent<GarageGUIState>())
			{
				GetCar(owner, carId);
			}
			else
			{
				UIModalWindowContext.Show(owner,
					"#ui_car_drawing_answer_get_car_caption",
					"#ui_car_drawing_answer_get_car_description",
					"#ui_yes",
					"#ui_cancel",
					() => { GetCar(owner, carId); });
			}
		}
		else
		{
			ShowNavigationToDrawings(owner, carId);
		}

		return collected;
	}

	/// <summary>
	/// If a stack is held, it navigates at once. If not, it builds a drawing item from the id that
	/// is never added to the inventory, so navigation can still look up where that drawing comes
	/// from once the player confirms.
	/// </summary>
	private static void ShowNavigationToDrawings(ContextOwner owner, int carId)
	{
		var drawing = GetDrawingItem(carId);
		if (drawing != null)
		{
			NavigateToDrawing(owner, drawing);
		}
		else
		{
			drawing = new InventoryItemCarDrawing("car_drawing_" + carId);
			UIModalWindowContext.Show(owner,
				"#ui_car_drawing_not_collected_caption",
				"#ui_car_drawing_not_collected_description",
				"#ui_yes",
				"#ui_cancel",
				() => { NavigateToDrawing(owner, drawing); });
		}
	}

	private static void NavigateToDrawing(ContextOwner owner, InventoryItemCarDrawing drawing)
	{
		if (drawing != null && owner != null)
		{
			var targetInfo = ItemNavigation.FindDrawing(drawing);
			var navigatorContext = owner.Push<UINavigatorContext>();
			navigatorContext.Link(targetInfo);
		}
	}

	/// <summary>
	/// The drawings are spent first. Only after that succeeds is the inventory screen closed, the
	/// car fast-delivered and the getting screen pushed. A failed spend changes nothing.
	/// </summary>
	private static void GetCar(ContextOwner owner, int carId)
	{
		if (SpendDrawings(carId))
		{
			owner.UnsafeRemove<UIInventoryContext>();

			var delivery = DynamicModelManager.Get<CarDelivery>();
			delivery.FastDeliveryCar(carId);

			var gettingContext = owner.Push<UICarGettingContext>();
			gettingContext.Link(owner, carId);
		}
	}

	/// <summary>
	/// Zero required parts is always enough, even without a part item. Otherwise the held stack
	/// must cover the full count or, when allowHalfPartsBuy is set, at least half of it rounded up.
	/// A null part with a positive requirement gives false.
	/// </summary>
	public static bool IsUpgradeAvaliableForBuying(InventoryItemCarPart carPart, int requiredPartsCount, bool allowHalfPartsBuy)
	{
		if (requiredPartsCount == 0)
		{
			return true;
		}

		if (carPart != null)
		{
			if (carPart.IsEnough(requiredPartsCount))
			{
				return true;
			}

			if (allowHalfPartsBuy)
			{
				var halfPartsCount = GetHalfPartsCount(requiredPartsCount);

				return carPart.IsEnough(halfPartsCount);
			}
		}

		return false;
	}

	/// <summary>
	/// A negative car id, a level of 0 or below, and levels 1 and 2 need no parts. From level 3 on,
	/// the count is the meta list entry at index level - 1, clamped to at least 0, and 0 when the
	/// list is null or too short.
	/// </summary>
	public static int GetCarPartsRequiredCount(int carId, DB.Meta.UpgradeName upgradeType, int upgradelevel)
	{
		if (carId < 0 || upgradelevel <= 0)
		{
			return 0;
		}

		if (upgradelevel <= 2)
		{
			return 0;
		}

		var meta = GetCarMetaGrom(carId);
		if (meta != null && meta.carPartsRequiredCounts != null && meta.carPartsRequiredCounts.Count >= upgradelevel)
		{
			var count = meta.carPartsRequiredCounts[upgradelevel - 1];

			return Mathf.Max(0, count);
		}

		return 0;
	}

	/// <summary>
	/// Half rounded up. For example, 7 gives 3 + 1 = 4, and 6 gives 3.
	/// </summary>
	public static int GetHalfPartsCount(int requiredPartsCount)
	{
		return requiredPartsCount / 2 + requiredPartsCount % 2;
	}

	/// <summary>
	/// Removes every car-part stack of the given level, whatever its upgrade type, and pays count *
	/// softPrice. The inventory is saved once after all removals, even when nothing was found.
	/// Money is added only for a positive count.
	/// </summary>
	public static int ConvertAllPartsToCash(int partLevel, int softPrice)
	{
		var inventory = Inventory.instance;
		var parts = inventory.FindAll(item =>
			InventoryUtils.ItemPredicate<InventoryItemCarPart>(item, part => part.upgradeLevel == partLevel));
		var count = 0;

		for (var i = 0; i < parts.Count; i++)
		{
			var item = parts[i];
			count += item.count;

			inventory.Remove(item, false, false);
		}

		inventory.Save();

		if (count > 0)
		{
			var money = DependencyInjector.Resolve<MoneyManager>();
			money.AddMoney(count * softPrice);
		}

		return count;
	}

	/// <summary>
	/// Two passes, both paid at the owned-car rate. First, whole stacks for owned cars are removed.
	/// Then, for cars not owned, only the surplus above max is taken from each stack. For example,
	/// max 10 and 13 held removes and pays for 3 drawings. Saving and paying happen only when
	/// something was converted.
	/// </summary>
	public static int ConvertAllOwnedOrExtraDrawingsToCash()
	{
		var inventory = Inventory.instance;
		var count = 0;

		var drawings = inventory.FindAll(item =>
			InventoryUtils.ItemPredicate<InventoryItemCarDrawing>(item, drawing => CarServiceManager.IsCarOwned(drawing.carId)));
		for (var i = 0; i < drawings.Count; i++)
		{
			var item = drawings[i];
			count += item.count;
			inventory.Remove(item, false, false);
		}

		drawings = inventory.FindAll(item =>
			InventoryUtils.ItemPredicate<InventoryItemCarDrawing>(item, drawing => GetExtraCarDrawingCount(drawing.carId) > 0));
		for (var i = 0; i < drawings.Count; i++)
		{
			var item = drawings[i] as InventoryItemCarDrawing;
			if (item != null)
			{
				// The surplus is computed again per item because the filtered list holds only
				// items, not amounts.
				var extraCount = GetExtraCarDrawingCount(item.carId);
				count += extraCount;

				item.Remove(extraCount);
			}
		}

		if (count > 0)
		{
			inventory.Save();

			var money = DependencyInjector.Resolve<MoneyManager>();
			money.AddMoney(count * GetOwnedCarDrawingCompensation());
		}

		return count;
	}

	public static CarPartsProgressType GetCarPartsProgressType(int carId, UpgradeName upgradeType, int upgradeLevel)
	{
		var carPart = Inventory.instance.GetCarPart(upgradeType, upgradeLevel);
		var requiredCount = GetCarPartsRequiredCount(carId, upgradeType, upgradeLevel);

		return GetCarPartsProgressType(carPart, requiredCount);
	}

	/// <summary>
	/// With a requirement of zero the result is NotRequired, even when no part is held. Otherwise:
	/// Full at or above the requirement, MoreThanHalf at or above half rounded up, and LessThanHalf
	/// otherwise or when no part is held. For example, with 7 required, 4 to 6 held gives
	/// MoreThanHalf.
	/// </summary>
	public static CarPartsProgressType GetCarPartsProgressType(InventoryItemCarPart carPart, int requiredPartsCount)
	{
		var halfPartsCount = GetHalfPartsCount(requiredPartsCount);
		var moreThanZero = requiredPartsCount > 0;

		if (moreThanZero)
		{
			if (carPart != null)
			{
				if (carPart.IsEnough(requiredPartsCount))
				{
					return CarPartsProgressType.Full;
				}

				if (carPart.IsEnough(halfPartsCount))
				{
					return CarPartsProgressType.MoreThanHalf;
				}
			}

			return CarPartsProgressType.LessThanHalf;
		}

		return CarPartsProgressType.NotRequired;
	}

	/// <summary>
	/// Returns -1 when no part is held, fewer than half are held, or the unit price is not
	/// positive. Otherwise it returns (required - held) * unit price. For example, 8 required, 5
	/// held and a price of 20 gives 60.
	/// </summary>
	public static int GetBuyMissingCarPartsPrice(int carId, UpgradeName upgradeType, int upgradeLevel)
	{
		var item = Inventory.instance.GetCarPart(upgradeType, upgradeLevel);

		if (item != null)
		{
			var requiredCount = GetCarPartsRequiredCount(carId, upgradeType, upgradeLevel);
			var halfPartsCount = GetHalfPartsCount(requiredCount);

			if (item.IsEnough(halfPartsCount))
			{
				var oneCarPartPrice = InventoryUtils.GetPrice(item.stringId);

				if (oneCarPartPrice > 0)
				{
					var missingCount = requiredCount - item.count;

					return missingCount * oneCarPartPrice;
				}
			}
		}

		return -1;
	}

	/// <summary>
	/// Uses the same checks as GetBuyMissingCarPartsPrice. It returns true as soon as the buy
	/// window is shown, not when the purchase succeeds. A price of zero or less shows an error
	/// window and returns false. The cost and missing count are fixed when the window opens.
	/// </summary>
	public static bool TryBuyMissingCarParts(ContextOwner owner, int carId, UpgradeName upgradeType, int upgradeLevel, Action onBuySuccess = null)
	{
		var item = Inventory.instance.GetCarPart(upgradeType, upgradeLevel);
		if (item != null)
		{
			var requiredCount = GetCarPartsRequiredCount(carId, upgradeType, upgradeLevel);
			var halfPartsCount = GetHalfPartsCount(requiredCount);
			if (item.IsEnough(halfPartsCount))
			{
				var oneCarPartPrice = InventoryUtils.GetPrice(item.stringId);
				if (oneCarPartPrice <= 0)
				{
					UIModalWindowContext.Show(owner, "#ui_wrong_price_title", "#ui_wrong_price_message", "#ui_ok");
					return false;
				}

				var missingCount = requiredCount - item.count;
				var cost = missingCount * oneCarPartPrice;
				var message = string.Format(LocDB.Get("#ui_car_parts_missing_message"), missingCount);

				UIModalBuyForCashContext.ShowHardWithMessage(cost, owner,
					"#ui_car_parts_missing_title",
					message,
					"#ui_ok", "#ui_cancel",
					() =>
					{
						var money = DependencyInjector.Resolve<MoneyManager>();
						// The balance is read before SubGold so the analytics event reports the
						// gold held before the purchase.
						var totalGold = money.totalGold;
						if (money.SubGold(cost))
						{
							item.Add(missingCount);
							onBuySuccess.Call();

							DependencyInjector.Resolve<PelvaLixAnalyticsEventHandler>().SendDetailBuying(carId, upgradeLevel, upgradeType, totalGold);
						}
						else
						{
							// Not enough hard currency opens the shop for it instead.
							UIShopContext.Show(owner, StoreItemType.Hard, UIShopContext.ShopEnteredReasonType.UpgradeBuying);
						}
					}, hideCurrency: true);

				return true;
			}
		}
		return false;
	}
}
