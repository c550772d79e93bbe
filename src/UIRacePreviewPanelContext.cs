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

	public void Link(DB.Meta.StageMetaGrom stage)
	{
		// Remembered first: the reward shown is read for the last stage.
		RaceContextData.RememberCampaignRace(stage);
		raceType = RaceContextData.lastRaceType;
		m_stageMeta = stage;
		m_stageType = stage.stageType;
		UpdateAll();
	}

	protected override void OnStartRace()
	{
		RaceContextData.RememberCampaignRace(m_stageMeta);
		States.State<LoadRaceState>().LoadRace();
		Clear();
	}
}
