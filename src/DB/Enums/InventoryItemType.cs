/*
 * The four kinds of inventory item.
 */
namespace DB.Enums
{
	public enum InventoryItemType
	{
		Soft,
		Container,
		CarDrawing,
		CarPart
	}
}
