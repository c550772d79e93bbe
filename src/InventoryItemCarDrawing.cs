/*
 * A car drawing whose car id is derived from its string id once, at construction.
 */
using DB.Enums;

public class InventoryItemCarDrawing : InventoryItem
{
	public readonly int carId;

	public InventoryItemCarDrawing(string stringId, int count = 0) : base(InventoryItemType.CarDrawing, stringId, count)
	{
		carId = CarDrawingsAndPartsUtils.GetCarIdByStringId(stringId);
	}
}
