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
		// A campaign stage is raced single-player; a time trial, having no rivals, is a race type of its own.
		raceType = stage.stageType == DB.Meta.StageType.TimeTrial ? DB.Meta.RaceType.TimeTrial : DB.Meta.RaceType.SinglePlayer;
		RaceContextData.RememberCampaignRace(stage, raceType);
		m_stageMeta = stage;
		m_stageType = stage.stageType;
		UpdateAll();
	}

	protected override void OnStartRace()
	{
		RaceContextData.RememberCampaignRace(m_stageMeta, raceType);
		States.State<LoadRaceState>().LoadRace();
		Clear();
	}
}
