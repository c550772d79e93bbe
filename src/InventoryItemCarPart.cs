/*
 * A car part whose upgrade level is read from its string id.
 */
using DB.Enums;

public class InventoryItemCarPart : InventoryItem
{
	public readonly int upgradeLevel;

	public InventoryItemCarPart(string stringId, int count) : base(InventoryItemType.CarPart, stringId, count)
	{
		upgradeLevel = InventoryUtils.ExtractItem_Level(stringId);
	}
}
