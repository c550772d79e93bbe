/*
 * Presents an inventory item as a reward card. Init sizes the layout from the view's own rect and
 * moves the item's card into the container, resetting its scale and position. Most card calls are
 * then passed on to that inner card. The description text shows the item's short description for a
 * given count. Init must run before Set, IsFiltered or Release, which all use the inner card.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class InventoryRewardItemView : MonoBehaviour, IViewableItemCard
{
	public Image background;
	public TextMeshProUGUI itemDescription;
	public Transform container;

	InventoryItem m_item;
	InventoryItemCard m_card;

	public void Init(InventoryItem item)
	{
		m_item = item;
		var rt = (RectTransform)transform;
		var layoutElement = gameObject.GetOrAddComponent<LayoutElement>();
		layoutElement.minWidth = rt.GetWidth();
		layoutElement.minHeight = rt.GetHeight();
		// The cast throws unless the item's card is an InventoryItemCard.
		m_card = (InventoryItemCard)item.GetCard();
		m_card.transform.SetParent(container, false);
		m_card.transform.localScale = Vector3.one;
		m_card.transform.localPosition = Vector3.zero;
	}

	public Transform GetTransform()
	{
		return transform;
	}

	public void Release()
	{
		m_card.Release();
		m_card = null;
		m_item = null;
	}

	public void Set(IViewableItemBase item, ContextOwner owner)
	{
		m_card.Set(item, owner);
		// The inner card's count badge is hidden, and the count goes into the description text
		// instead.
		m_card.countBadge.SetActive(false);
		UpdateCountText(m_item.count);
	}

	public bool IsFiltered(InventoryFilterType filterType)
	{
		return m_card.IsFiltered(filterType);
	}

	public void SetCount(int value)
	{
		UpdateCountText(value);
	}

	void UpdateCountText(int count)
	{
		itemDescription.text = m_item.GetLocalizedShortDescription(count);
	}

	public void SetCountActive(bool value)
	{
		//always active
	}

	public virtual Transform GetMainView()
	{
		return container;
	}

	public virtual Transform GetCaption()
	{
		return itemDescription.transform;
	}

	public virtual string GetStringId()
	{
		return m_item != null ? m_item.stringId : null;
	}
}
