/*
 * An inventory entry with kind, string id, count and seen flag; its sprites are loaded from
 * Resources by id and by type, and its count never drops below zero on Remove.
 */
using DB.Enums;
using UnityEngine;

public class InventoryItem : IViewableItemBase
{
	public InventoryItemType type;
	public string stringId;
	public int count { get; set; }
	public bool seen;

	const int FALLBACK_SOFT_COUNT = 100;

	float m_gachaChance;

	/// <summary>
	/// What an empty roll gives: a new item each time, so combining never changes a shared one.
	/// </summary>
	public static InventoryItem Fallback => new InventoryItem(InventoryItemType.Soft, FALLBACK_SOFT_COUNT);

	public InventoryItem()
	{
	}

	/// <summary>
	/// The id defaults to the type name in lower case.
	/// </summary>
	public InventoryItem(InventoryItemType type, int count) : this(type, type.ToString().ToLowerInvariant(), count)
	{
	}

	public InventoryItem(InventoryItemType type, string stringId, int count)
	{
		this.type = type;
		this.stringId = stringId;
		this.count = count;
	}

	public void Add(int value)
	{
		count += value;
	}

	public void Remove(int value)
	{
		// Example: count 3 and Remove(5) leaves 0.
		count = Mathf.Max(0, count - value);
	}

	public bool IsEnough(int value)
	{
		return count >= value;
	}

	public void SetGachaChance(float chance)
	{
		m_gachaChance = chance;
	}

	public float GetGachaCance()
	{
		return m_gachaChance;
	}

	public virtual Sprite GetIcon()
	{
		return Resources.Load<Sprite>("Items/" + stringId);
	}

	public virtual Sprite GetBackground()
	{
		return Resources.Load<Sprite>("Items/" + type);
	}

	public virtual IViewableItemCard GetCard()
	{
		// Each call instantiates a new card; the card's Release destroys it.
		return Object.Instantiate(Resources.Load<InventoryItemCard>("InventoryItemCard"));
	}

	public string GetLocalizedShortDescription(int value)
	{
		// The localization tag is built from the type, and value fills the text's first
		// placeholder.
		return string.Format(LocDB.Get("#ui_item_" + type), value);
	}
}
