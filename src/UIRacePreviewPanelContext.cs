/// <summary>
/// Preview of a campaign stage.
/// </summary>
public class UIRacePreviewPanelContext : UIRacePreviewPanelContextBase
{
	public override void OnActivate()
	{
		base.OnActivate();
		Tutors.TutorialHelper.GetFSM().ProcessRacePreviewPanelOpened(owner);
	}
}
