using UI.SmallComponents;

/// <summary>
/// The race screen; its tutorial button opens the controls settings.
/// </summary>
public class UIRaceWindowContext : BaseContext
{
	public TutorFastControlsButton fastControlsButton;

	void Awake()
	{
		fastControlsButton.Link(this);
	}

	public override void OnActivate()
	{
		base.OnActivate();
		// The window is reused from race to race: the button checks again whether this race shows it.
		fastControlsButton.gameObject.SetActive(true);
	}

	/// <summary>
	/// The back key leaves the race when the tutorial allows it.
	/// </summary>
	public override bool OnEscape()
	{
		if (Tutors.TutorialHelper.GetFSM().CanExitRace(owner))
		{
			RaceGameCtx.instance.raceManager.ForceExitAndChangeState<WorldMapState>();
		}
		return true;
	}

	public void OnFastControlsButton()
	{
		owner.Push<UISettingsMenuContext>();
	}
}
