/*
 * Booster choice panel shown before a race; it blocks going back and handles escape itself. If the
 * player bought any boosters, a confirmation dialog guards the exit; otherwise it exits at once.
 * LinkToStage wires the fuel button to load the race and links booster info for the stage.
 */
using Assets.Scripts.UI.SmallComponents;
using UI.SmallComponents;

public class UIBoostersPreChoicePanelContext : BaseContext
{
	public BoostersChoiceFrame		boostersFrame;

	StageFuelButton					m_stageFuelButton;

	public override bool IsBlockingGoingBack(bool isPhysicalKey) { return true; }

	void Awake()
	{
		m_stageFuelButton = GetComponentInChildren<StageFuelButton>();
		if (m_stageFuelButton == null)
		{
			Trace.LogError("stageFuelButton is null", gameObject);
		}
	}

	public void LinkToStage(DB.Meta.StageMetaGrom stage)
	{
		m_stageFuelButton.Set(RaceContextData.lastRaceType, StartRace, owner);
		boostersFrame.LinkBoostersInfo(owner, stage);
	}

	void CancelAndExit()
	{
		// Selected boosters are returned first, then both the modal window and this panel are
		// removed.
		boostersFrame.ReturnAllSelectedBoosters();
		owner.UnsafeRemove<UIModalWindowContext>();
		owner.UnsafeRemove<UIBoostersPreChoicePanelContext>();
	}

	public override bool OnEscape()
	{
		if (boostersFrame.HasPlayerBoughtAnyBoosters())
		{
			UIModalWindowContext.Show(owner, string.Empty, "#exit_are_you_sure", "#ui_yes", "#ui_no", () => CancelAndExit(), null);
		}
		else
		{
			CancelAndExit();
		}

		return base.OnEscape();
	}

	void StartRace()
	{
		States.State<LoadRaceState>().LoadRace();
	}
}
