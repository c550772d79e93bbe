using DB;
using DB.Meta;

/// <summary>
/// Finds where an item can be got.
/// </summary>
public static class ItemNavigation
{
	/// <summary>
	/// The first container listing the drawing among its drops; null when none does.
	/// </summary>
	public static ContainerMetaGrom FindDrawing(InventoryItemCarDrawing drawing)
	{
		var model = DI.DependencyInjector.Resolve<BaseModel>();

		return model.Get<ContainerMetaGrom>(c => c.items.Exists(i => i.itemStringId == drawing.stringId));
	}
}
