using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows a list of items as cards under the container; each Link replaces the cards shown before.
/// </summary>
public class ItemsViewer : MonoBehaviour
{
	public Transform container;

	readonly List<IViewableItemCard> m_cards = new List<IViewableItemCard>();

	public void Link(ContextOwner owner, List<InventoryItem> items)
	{
		foreach (var card in m_cards)
		{
			card.Release();
		}
		m_cards.Clear();

		if (items == null)
		{
			return;
		}

		foreach (var item in items)
		{
			var card = item.GetCard();
			card.GetTransform().SetParent(container, false);
			card.Set(item, owner);
			m_cards.Add(card);
		}
	}

	public void SetCountsActive(bool value)
	{
		foreach (var card in m_cards)
		{
			card.SetCountActive(value);
		}
	}
}
