using DB.Meta;
using TMPro;
using UI.Context;

/// <summary>
/// Tells the player where to get an item: the container it drops from.
/// </summary>
public class UINavigatorContext : BaseContext
{
	public TextMeshProUGUI messageText;
	public ContainerImage containerImage;

	public override ContextPreferredOrder preferredDisplayOrder { get { return ContextPreferredOrder.ModalWindow; } }

	public void Link(ContainerMetaGrom container)
	{
		UIUtils.SetActive(containerImage, container != null);
		if (container == null)
		{
			UIUtils.SetTextLocTag(messageText, "#ui_navigator_not_found");
			return;
		}

		containerImage.Set(container.type);
		UIUtils.SetTextLocTagFormat(messageText, "#ui_navigator_container", LocDB.Get(ContainerUtils.GetNameTag(container.type)));
	}
}
