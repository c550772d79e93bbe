using DB.Enums;

public class InventoryItemContainer : InventoryItem
{
	public InventoryItemContainer(string stringId, int count) : base(InventoryItemType.Container, stringId, count)
	{
	}

	public void Open(ContextOwner owner, bool openAll)
	{
		var context = owner.Push<UIContainerOpeningContext>();
		context.LinkAndOpen(owner, ContainerUtils.GetContainerMeta(stringId), openAll);
	}

	/// <summary>
	/// Every held copy is opened straight into the inventory, without a window.
	/// </summary>
	public void SilentOpenAll()
	{
		var inventory = Inventory.instance;
		var loot = ContainerUtils.Generate(stringId, count);
		inventory.Remove(this);
		inventory.AddItems(loot.GetItems());
	}
}
