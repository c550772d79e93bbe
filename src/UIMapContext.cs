using UnityEngine.UI;

/// <summary>
/// The world map screen.
/// </summary>
public class UIMapContext : BaseContext
{
	public Button campaignButton;
	public Button vipButton;

	/// <summary>
	/// Redraws the map's nodes from the current data; the map here has no nodes of its own.
	/// </summary>
	public void UpdateMapContents()
	{
	}
}
