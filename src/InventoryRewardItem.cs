/*
 * Wraps an inventory item with a card view taken from a pool. The icon comes from the wrapped
 * item; the background and the card come from the pooled view.
 */
using Utils.UI;

public class InventoryRewardItem : InventoryItem
{
	InventoryItem         m_item;
	InventoryRewardItemView m_card;

	public InventoryRewardItem(InventoryItem item, TemplatePool<InventoryRewardItemView> pool)
	{
		m_item = item;
		m_card = pool.Get();
		m_card.Init(item);
	}

	public override UnityEngine.Sprite GetIcon()
	{
		return m_item.GetIcon();
	}

	public override UnityEngine.Sprite GetBackground()
	{
		return m_card.background.sprite;
	}

	public override IViewableItemCard GetCard()
	{
		return m_card;
	}
}
