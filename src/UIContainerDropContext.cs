/*
 * Shows what a container can drop. The title is the localized name of the container type, and each
 * item chance becomes an inventory item in the items viewer. Counts are shown according to
 * showCounts. A null container leaves the panel unchanged.
 */
using System.Collections.Generic;
using TMPro;

public class UIContainerDropContext : BaseContext
{
	public ItemsViewer itemsViewer;
	public TextMeshProUGUI titleText;
	public bool showCounts = true;

	readonly List<InventoryItem> m_inventoryItems	= new List<InventoryItem>();

	public void Link(DB.Meta.ContainerMetaGrom containerMetaGrom)
	{
		if(containerMetaGrom == null)
			return;

		string name = LocDB.Get(ContainerUtils.GetNameTag(containerMetaGrom.type));
		UIUtils.SetText(titleText, name, true);

		// The list is reused, so it is cleared to keep repeated Link calls from piling up items.
		m_inventoryItems.Clear();
		foreach (DB.Meta.SmallSerializables.ItemChance itemInfo in containerMetaGrom.items)
		{
			var item = InventoryUtils.Create(itemInfo.itemStringId, itemInfo.count);
			m_inventoryItems.Add(item);
		}

		this.Link(m_inventoryItems);
	}

	public void Link(List<InventoryItem> inventoryItems)
	{
		itemsViewer.Link(owner, inventoryItems);
		itemsViewer.SetCountsActive(showCounts);
	}
}
