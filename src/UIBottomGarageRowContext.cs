using UnityEngine.UI;

public class UIBottomGarageRowContext : BaseContext
{
	public Button upgradesButton;
	public Button inventoryButton;
}
