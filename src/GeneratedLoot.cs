/*
 * Collects items rolled from containers and keeps them merged. Every add path calls
 * CombineSameItems, so after each call there is one entry per type and string id, with counts and
 * chances summed. FilterAndCombineItems applies the drawing filter again to the whole list.
 */
using System;
using System.Collections.Generic;
using DB.Enums;
using UnityEngine;

public class GeneratedLoot
{
	public ContainerType type;

	public string sourceName = "unknown";

	private List<InventoryItem> m_items = new List<InventoryItem>();

	public int Count => m_items.Count;

	/// <summary>
	/// Stores the given list itself, so the caller's list is the one merged and changed from then
	/// on.
	/// </summary>
	public void SetItems(List<InventoryItem> items)
	{
		m_items = items;
		CombineSameItems();
	}

	public void AddItems(List<InventoryItem> items)
	{
		m_items.AddRange(items);
		CombineSameItems();
	}

	public void AddItems(GeneratedLoot otherLoot)
	{
		m_items.AddRange(otherLoot.GetItems());
		CombineSameItems();
	}

	/// <summary>
	/// Returns the internal list, not a copy, so changes made by the caller change the loot.
	/// </summary>
	public List<InventoryItem> GetItems()
	{
		return m_items;
	}

	private void CombineSameItems()
	{
		CombineSameItems(m_items);
	}

	/// <summary>
	/// Keeps the first occurrence of each item, adds the later ones' counts and chances to it,
	/// merges their seen flags and removes them. j-- stops the shifted element from being skipped.
	/// For example, [A×2, B×1, A×3] becomes [A×5, B×1].
	/// </summary>
	public static void CombineSameItems(List<InventoryItem> items)
	{
		for (var i = 0; i < items.Count; i++)
		{
			var kept = items[i];
			for (var j = i + 1; j < items.Count; j++)
			{
				var duplicate = items[j];
				if (IsSameItems(kept, duplicate))
				{
					kept.count += duplicate.count;
					kept.SetGachaChance(kept.GetGachaCance() + duplicate.GetGachaCance());
					kept.seen |= duplicate.seen;

					items.RemoveAt(j--);
				}
			}
		}
	}

	private static bool IsSameItems(InventoryItem item1, InventoryItem item2)
	{
		return item1.type == item2.type && item1.stringId == item2.stringId;
	}

	public void AddItem(InventoryItem item)
	{
		m_items.Add(item);
		CombineSameItems();
	}

	public void FilterAndCombineItems()
	{
		// The count is re-read each pass, so appended cash items are visited too. Being soft
		// currency, they pass through unchanged before the final merge.
		for (var i = 0; i < m_items.Count; i++)
		{
			m_items[i] = ContainerUtils.FilterContainerItem(m_items[i], false, out var extraCashItem);
			if (extraCashItem != null)
			{
				m_items.Add(extraCashItem);
			}
		}

		CombineSameItems();
	}

	public void RemoveAll(Predicate<InventoryItem> match)
	{
		m_items.RemoveAll(match);
	}

	public bool IsEmpty()
	{
		return m_items.Count == 0;
	}

	public override string ToString()
	{
		if (IsEmpty())
		{
			return "[Gacha-Loot] " + type + " is Empty";
		}

		var str = "[Gacha-Loot] " + type + ": ";
		// Items are listed only when the type is set, so fallback loot prints just the header.
		if (type != ContainerType.None)
		{
			foreach (var item in m_items)
			{
				str += string.Format("{0} - {1} = {2}, ", item.type, item.stringId, item.count);
			}
		}

		return str;
	}
}
