/*
 * MonoBehaviour front for container items kept in the inventory resolved in Start, and each method
 * forwards to that inventory. Linking a non-null owner while on the world map, with containers in
 * stock, triggers the check for containers to open.
 */
using UnityEngine;
using DI;
using DB;
using DB.Enums;

public class ContainerStorage : MonoBehaviour 
{
	public void Link(ContextOwner owner) {
		m_owner = owner;

		if(m_owner != null && States.IsCurrent<WorldMapState>() && m_inventory.HasItems(InventoryItemType.Container)) {
			ContainerUtils.CheckContainersForOpen();
		}
	}

	public int GetContainersCount() {
		return m_inventory.Get(InventoryItemType.Container).Count;
	}

	public void Add(InventoryItemContainer itemContainer) {
		m_inventory.Add(itemContainer, true, true);
	}

	public void Remove(InventoryItemContainer itemContainer) {
		m_inventory.Remove(itemContainer, true, true);
	}

	public bool Spend(string stringId, int count) {
		return m_inventory.Spend(stringId, count);
	}

	/// <summary>
	/// A null container is ignored. Otherwise it is added before Open, so it is already in the
	/// inventory when opened.
	/// </summary>
	public void AddAndOpen(InventoryItemContainer itemContainer, ContextOwner owner) {
		if(itemContainer != null) {
			Add(itemContainer);
			itemContainer.Open(owner, false);
		}
	}

	private void Start() {
		// Calls made before Start runs find m_inventory still null.
		m_inventory = DI.DependencyInjector.Resolve<Inventory>();
	}

	private Inventory m_inventory;
	private ContextOwner m_owner;
}
