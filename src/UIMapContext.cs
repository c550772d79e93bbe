using UnityEngine.UI;

/// <summary>
/// The world map screen.
/// </summary>
public class UIMapContext : BaseContext
{
	public Button campaignButton;
	public Button vipButton;

	void Awake()
	{
		campaignButton.onClick.AddListener(() => owner.Push<UIRaceChainContext>());
		vipButton.onClick.AddListener(() => owner.Push<UIVIPInfoContext>());
	}

	public override void OnActivate()
	{
		base.OnActivate();
		Tutors.TutorialHelper.GetFSM().ProcessWorldMapOpened(owner);
	}

	/// <summary>
	/// Redraws the map's nodes from the current data; the map here has no nodes of its own.
	/// </summary>
	public void UpdateMapContents()
	{
	}
}
