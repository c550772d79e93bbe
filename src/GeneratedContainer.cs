/*
 * Holds the items produced for a container of a given type. It wraps a list that callers can
 * replace, read or edit in place, and it formats that list for logs. None is a shared instance
 * typed ContainerType.None.
 */
using System.Collections.Generic;
using DB.Enums;
using DB.Meta.SmallSerializables;
using UnityEngine;

public class GeneratedContainer
{
	public int Count {
		get {
			return m_items.Count;
		}
	}

	/// <summary>
	/// Stores the given list itself, so later changes made by the caller show here. A null list
	/// makes Count, IsEmpty and AddItem throw.
	/// </summary>
	public void SetItems(List<InventoryItem> items) {
		m_items = items;
	}

	/// <summary>
	/// Returns the live list, not a copy.
	/// </summary>
	public List<InventoryItem> GetItems() {
		return m_items;
	}

	public void AddItem(InventoryItem item) {
		m_items.Add(item);
	}

	public void RemoveAll(System.Predicate<InventoryItem> match) {
		m_items.RemoveAll(match);
	}

	public bool IsEmpty() {
		return m_items.Count == 0;
	}

	public override string ToString() {
		if(IsEmpty()) {
			return "[Gacha-Container] " + type.ToString() + " is Empty";
		} else {
			string message = "[Gacha-Container] " + type.ToString() + ": ";

			// A None-typed container prints no items even when it holds some.
			if(type != ContainerType.None) {
				foreach(InventoryItem item in m_items) {
					// Each item is logged as "type - stringId = count", and a trailing separator
					// is left after the last one.
					message += string.Format("{0} - {1} = {2}, ", item.type, item.stringId, item.count);
				}
			}

			return message;
		}
	}

	public ContainerType type;

	private List<InventoryItem> m_items = new List<InventoryItem>();

	public static readonly GeneratedContainer None = new GeneratedContainer()
	{
		type = ContainerType.None
	};
}
