/*
 * Maps item ids to item objects and back. The prefix of a stringId decides the item kind, and its
 * trailing number gives the car part level. Random part ids are rolled to concrete parts on
 * creation. Loot is drawn from chance lists through ItemDrop generators kept in a static
 * dictionary that lives as long as the process.
 */
using System;
using System.Collections.Generic;
using DB.Enums;
using DB.Meta;
using DB.Meta.SmallSerializables;
using UnityEngine;

public static class InventoryUtils
{
	const string CAR_DRAWING_PREFIX = "car_drawing_";
	const string CAR_PART_PREFIX = "car_part_";
	const string RANDOM_CAR_PART_PREFIX = "car_part_random_";

	/// <summary>
	/// Indexed by item level through GetItemLevelColor, which clamps the index: -1 maps to the
	/// first colour and any level above 4 maps to the last.
	/// </summary>
	static readonly Color[] s_levelColors = { Color.white, new Color(0.6f, 0.6f, 0.6f), new Color(0.2f, 0.5f, 1f), new Color(0.6f, 0.3f, 0.9f), new Color(1f, 0.6f, 0.1f) };
	/// <summary>
	/// Keyed by source tag joined to item id, so the same item under two tags gets two independent
	/// generators.
	/// </summary>
	static readonly Dictionary<string, ItemDrop> s_drops = new Dictionary<string, ItemDrop>();

	/// <summary>
	/// The item kind follows from the id; a random part id is rolled to a real part unless
	/// allowRandom keeps it (for odds lists). Unknown ids give null.
	/// </summary>
	public static InventoryItem Create(string stringId, int count, bool allowRandom = false)
	{
		if (!allowRandom)
		{
			// Rolling first means a random part id reaches the prefix checks as a concrete part
			// id. With allowRandom, the random id itself still matches the car part prefix and
			// becomes a car part item.
			stringId = GenerateRandomIfNeed(stringId);
		}

		if (stringId == InventoryItemType.Soft.ToString().ToLowerInvariant())
		{
			return Create(InventoryItemType.Soft, stringId, count);
		}
		if (stringId.StartsWith(CAR_DRAWING_PREFIX))
		{
			return Create(InventoryItemType.CarDrawing, stringId, count);
		}
		if (stringId.StartsWith(CAR_PART_PREFIX))
		{
			return Create(InventoryItemType.CarPart, stringId, count);
		}
		// Containers have no id prefix and are recognised only by a database lookup, so this check
		// comes last.
		if (ContainerUtils.FindContainerMetaGrom(stringId) != null)
		{
			return Create(InventoryItemType.Container, stringId, count);
		}

		Trace.LogError("Unknown inventory item: " + stringId);
		return null;
	}

	public static InventoryItem Create(InventoryItemType type, string stringId, int count)
	{
		switch (type)
		{
			case InventoryItemType.Container:
				return new InventoryItemContainer(stringId, count);
			case InventoryItemType.CarDrawing:
				return new InventoryItemCarDrawing(stringId, count);
			case InventoryItemType.CarPart:
				return new InventoryItemCarPart(stringId, count);
			default:
				return new InventoryItem(type, stringId, count);
		}
	}

	public static InventoryItemContainer CreateContainer(string containerStringId)
	{
		return new InventoryItemContainer(containerStringId, 1);
	}

	public static InventoryItemContainer CreateContainer(ContainerMetaGrom containerMetaGrom)
	{
		return CreateContainer(containerMetaGrom.stringId);
	}

	/// <summary>
	/// Each chance keeps its generator per source tag, so a chance of wins out of attempts gives
	/// exactly that many items over that many calls.
	/// </summary>
	public static List<InventoryItem> GenerateItems(List<ItemChance> itemChances, string sourceTag)
	{
		var results = new List<InventoryItem>();
		foreach (var chance in itemChances)
		{
			var key = sourceTag + chance.itemStringId;
			// A stored generator is reused only while the chance's id, wins and attempts are
			// unchanged; an edited chance starts a fresh generator.
			if (!s_drops.TryGetValue(key, out var drop) || !drop.Equals(chance.itemStringId, chance.wins, chance.attempts))
			{
				drop = new ItemDrop();
				drop.Init(chance.itemStringId, chance.wins, chance.attempts);
				s_drops[key] = drop;
			}

			if (drop.TryChance())
			{
				// Random part ids are rolled here. An unknown id gives null and is skipped, so
				// fewer items than won draws can come back.
				var item = Create(chance.itemStringId, chance.count);
				if (item != null)
				{
					results.Add(item);
				}
			}
		}

		GeneratedLoot.CombineSameItems(results);

		return results;
	}

	public static List<InventoryItem> GenerateFallbackItems()
	{
		return new List<InventoryItem> { InventoryItem.Fallback };
	}

	public static string GenerateRandomIfNeed(string stringId)
	{
		if (!stringId.StartsWith(RANDOM_CAR_PART_PREFIX))
		{
			return stringId;
		}

		var upgrades = UpgradeMetaGrom.currentlyAvailableUpgrades;

		// The level is kept and the upgrade is drawn uniformly; integer Random.Range excludes its
		// upper bound. For example, "car_part_random_3" becomes "car_part_" plus the drawn upgrade
		// name plus "_3".
		return GetCarPartStrinId(upgrades[UnityEngine.Random.Range(0, upgrades.Length)], ExtractItem_Level(stringId));
	}

	public static Color GetItemLevelColor(int level)
	{
		return s_levelColors[Mathf.Clamp(level, 0, s_levelColors.Length - 1)];
	}

	public static bool ItemPredicate<T>(InventoryItem item, Predicate<T> match) where T : InventoryItem
	{
		return item is T typed && match(typed);
	}

	/// <summary>
	/// Gold price of one car part of the item's level; 0 for anything else.
	/// </summary>
	public static int GetPrice(string stringId)
	{
		var level = ExtractItem_Level(stringId);
		var prices = DB.Globals.GlobalParams.instance.general.carPartGoldPrices;

		// Level 2 with at least two prices gives prices[1]. Ids that are not parts give -1, and
		// levels past the list's end give 0.
		return level > 0 && level <= prices.Count ? prices[level - 1] : 0;
	}

	/// <summary>
	/// The level closing a car part id ("car_part_PistonBlock_3" gives 3); -1 for other ids.
	/// </summary>
	public static int ExtractItem_Level(string stringId)
	{
		if (!stringId.StartsWith(CAR_PART_PREFIX))
		{
			return -1;
		}

		// Everything after the last underscore is parsed, so "car_part_random_3" also yields 3.
		return int.Parse(stringId.Substring(stringId.LastIndexOf('_') + 1));
	}

	public static string GetCarPartIdAsRandom(int level)
	{
		return RANDOM_CAR_PART_PREFIX + level;
	}

	public static string GetCarPartStrinId(UpgradeName upgradeName, int level)
	{
		return CAR_PART_PREFIX + upgradeName + "_" + level;
	}
}
