/// <summary>
/// Filters for the inventory view; All shows every item.
/// </summary>
public enum InventoryFilterType
{
	All,
	Containers,
	CarDrawings,
	CarParts
}
