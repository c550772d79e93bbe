using DB.Meta;
using GlobalEventSystem;
using TMPro;
using UI.Context;
using Utils.CustomEvents;

/// <summary>
/// Opens a held container: the container is spent, its loot goes into the inventory and is shown.
/// </summary>
public class UIContainerOpeningContext : BaseContext
{
	public ContainerImage containerImage;
	public TextMeshProUGUI titleText;
	public ItemsViewer itemsViewer;

	public override ContextPreferredOrder preferredDisplayOrder { get { return ContextPreferredOrder.ModalWindow; } }

	/// <summary>
	/// With openAll every held copy is opened at once.
	/// </summary>
	public void LinkAndOpen(ContextOwner owner, ContainerMetaGrom container, bool openAll)
	{
		var inventory = Inventory.instance;
		var count = openAll ? inventory.GetCount(container.stringId) : 1;
		inventory.Spend(container.stringId, count);

		var loot = ContainerUtils.Generate(container, count);
		inventory.AddItems(loot.GetItems());

		containerImage.Set(container.type);
		UIUtils.SetTextLocTag(titleText, ContainerUtils.GetNameTag(container.type));
		itemsViewer.Link(owner, loot.GetItems());
	}

	/// <summary>
	/// However it closes, the pop-up queue goes on.
	/// </summary>
	public override void OnDeactivate()
	{
		base.OnDeactivate();
		GlobalEventSystem<RewardGrantedEvent>.Raise(new RewardGrantedEvent { contextType = typeof(UIContainerOpeningContext) });
	}

	/// <summary>
	/// After closing, the next held container gets its turn.
	/// </summary>
	public void OkButton()
	{
		Back();
		ContainerUtils.CheckContainersForOpen();
	}
}
