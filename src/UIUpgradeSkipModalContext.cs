using UnityEngine.UI;

/// <summary>
/// Skips the setup time of an ordered upgrade.
/// </summary>
public class UIUpgradeSkipModalContext : UISkipContext
{
	public Button skipWithGoldButton;
}
