/*
 * Shows an inventory item's icon, background and count on a card, and tells whether the item
 * passes an inventory filter.
 */
using DB.Enums;
using UnityEngine;
using UnityEngine.UI;

public class InventoryItemCard : MonoBehaviour, IViewableItemCard
{
	public Image icon;
	public Image background;
	public CountBadge countBadge;

	InventoryItem m_item;

	public Transform GetTransform()
	{
		return transform;
	}

	public void Release()
	{
		// Destroys the whole card object.
		Destroy(gameObject);
	}

	public void Set(IViewableItemBase item, ContextOwner owner)
	{
		// IsFiltered reads m_item for every filter but All, so it needs an InventoryItem here.
		m_item = item as InventoryItem;
		icon.sprite = item.GetIcon();
		background.sprite = item.GetBackground();
		countBadge.Set(item.count.IntToStringAvoidAlloc());
	}

	public void SetCountActive(bool value)
	{
		countBadge.SetActive(value);
	}

	/// <summary>
	/// Whether the item shows under the filter.
	/// </summary>
	public bool IsFiltered(InventoryFilterType filterType)
	{
		switch (filterType)
		{
			case InventoryFilterType.Containers:
				return m_item.type == InventoryItemType.Container;
			case InventoryFilterType.CarDrawings:
				return m_item.type == InventoryItemType.CarDrawing;
			case InventoryFilterType.CarParts:
				return m_item.type == InventoryItemType.CarPart;
			default:
				return true;
		}
	}
}
