/*
 * Loads the held items from InventorySaveData once at construction and keeps them in one list that
 * Add, Spend and Remove change. Save writes the whole list back. After each edit, Changed sorts
 * and saves, while AddItems holds both off until the whole batch is in. The constructor also sets
 * itself as Inventory.instance, which InventoryItemContainer uses to reach it.
 */
using System;
using System.Collections.Generic;
using DB.Enums;
using DB.Meta;
using SaveData;

/// <summary>
/// The player's items, kept in InventorySaveData. Cash items are paid out to MoneyManager instead
/// of being held.
/// </summary>
public class Inventory
{
	public static Inventory instance;

	readonly InventorySaveData m_data;
	readonly MoneyManager m_moneyManager;
	List<InventoryItem> m_items;

	public Inventory(SaveDataProxy saveDataProxy, MoneyManager moneyManager)
	{
		instance = this;
		m_moneyManager = moneyManager;
		m_data = saveDataProxy.Get<InventorySaveData>();
		// Saved entries already carry their type, so the typed Create overload is used and random
		// part ids are not rolled again.
		m_items = m_data.items.ConvertAll(item => InventoryUtils.Create(item.type, item.stringId, item.count));
	}

	public InventoryItem GetItem(string stringId)
	{
		return Find(item => item.stringId == stringId);
	}

	public List<InventoryItem> Get(InventoryItemType type)
	{
		return FindAll(item => item.type == type);
	}

	public InventoryItemCarPart GetCarPart(UpgradeName upgradeName, int level)
	{
		return GetItem(InventoryUtils.GetCarPartStrinId(upgradeName, level)) as InventoryItemCarPart;
	}

	public int GetCount(string stringId)
	{
		var item = GetItem(stringId);

		return item != null ? item.count : 0;
	}

	public InventoryItem Find(Predicate<InventoryItem> match)
	{
		return m_items.Find(match);
	}

	public List<InventoryItem> FindAll(Predicate<InventoryItem> match)
	{
		return m_items.FindAll(match);
	}

	public bool HasItems(InventoryItemType type)
	{
		return m_items.Exists(item => item.type == type);
	}

	/// <summary>
	/// Adds to the held item of the same id, or holds a new one.
	/// </summary>
	public void Add(InventoryItem item, bool save = true, bool sort = true)
	{
		// Soft items are money: their count goes to MoneyManager, and nothing is held, sorted or
		// saved here.
		if (item.type == InventoryItemType.Soft)
		{
			m_moneyManager.AddMoney(item.count, MoneyManager.MoneyIncreasedReason.Loot);
			return;
		}

		// Matching is by stringId only, so adding car_part_X_2 twice leaves a single item whose
		// count is the sum.
		var held = GetItem(item.stringId);
		if (held != null)
		{
			held.Add(item.count);
		}
		else
		{
			m_items.Add(item);
		}

		Changed(save, sort);
	}

	public void AddItems(List<InventoryItem> items)
	{
		foreach (var item in items)
		{
			// Sorting and saving are skipped for each item; the single Changed call below does
			// both once.
			Add(item, false, false);
		}

		Changed(true, true);
	}

	/// <summary>
	/// Takes count of the item only when enough is held; an emptied item is removed.
	/// </summary>
	public bool Spend(string stringId, int count)
	{
		var item = GetItem(stringId);
		if (item == null || !item.IsEnough(count))
		{
			return false;
		}

		item.Remove(count);
		if (item.count == 0)
		{
			m_items.Remove(item);
		}

		Save();

		return true;
	}

	public void Remove(InventoryItem item, bool save = true, bool sort = true)
	{
		// Removes every held entry with that id, whatever its count.
		m_items.RemoveAll(held => held.stringId == item.stringId);
		Changed(save, sort);
	}

	public void Save()
	{
		m_data.items = m_items;
		m_data.Save();
	}

	void Changed(bool save, bool sort)
	{
		if (sort)
		{
			// Orders by the type's enum value first and then by id in ordinal order, so items of
			// one kind sit together.
			m_items.Sort((a, b) => a.type != b.type ? a.type - b.type : string.CompareOrdinal(a.stringId, b.stringId));
		}

		if (save)
		{
			Save();
		}
	}
}
