/*
 * Runs the pre-race booster choice panel and wires its fuel start button. Activation injects
 * dependencies, pushes the top garage row in restart mode and subscribes to back navigation, and
 * deactivation undoes both. LinkToStage must run before a start click, because the mode flag it
 * stores decides whether starting restarts the current race or loads one.
 */
using Assets.Scripts.UI.SmallComponents;
using DI;
using UI.Helpers;
using UI.SmallComponents;
using UnityEngine;

public class UIBoostersChoicePanelContext : BaseContext
{
    public BoostersChoiceFrame boostersFrame;
    public GameObject         boostersBlocker;

    private bool m_reloadFromMenuMode;

    [Dependency]
    private NavigationHistoryManager m_navigationHistoryManager;

    [Dependency]
    private FuelService m_fuelService;

    protected StageFuelButton m_stageFuelButton;

    //-------------------------------------------------------------

    private void Awake()
    {
        m_stageFuelButton = this.GetComponentInChildren<StageFuelButton>();

        if (m_stageFuelButton == null)
        {
            Trace.LogError("stageFuelButton is null", this.gameObject);
        }
    }

    public override void OnActivate()
    {
        base.OnActivate();

        // Injection must come before the subscription below, which uses the injected navigation
        // manager.
        DependencyInjector.MakeDependenciesInjected(this);

        UITopGarageRowContext topGarageContext = owner.Push<UITopGarageRowContext>();
        topGarageContext.SetRestartMode();

        m_navigationHistoryManager.PreBackEvent += OnCancel;
    }

    public override void OnDeactivate()
    {
        base.OnDeactivate();

        owner.UnsafeRemove<UITopGarageRowContext>();

        m_navigationHistoryManager.PreBackEvent -= OnCancel;
    }

    public override void Preload()
    {
        base.Preload();

        owner.Preload<UITopGarageRowContext>();
    }

    //-------------------------------------------------------------

    public void LinkToStage(DB.Meta.StageMetaGrom stage, bool reloadFromMenuMode)
    {
        m_reloadFromMenuMode = reloadFromMenuMode;

        // StartRace becomes the start action, while overrideOnClick sends clicks through
        // OnClickFuelStartButton first.
        m_stageFuelButton.Set(RaceContextData.lastRaceType, StartRace, owner);
        m_stageFuelButton.overrideOnClick = OnClickFuelStartButton;

        boostersFrame.LinkBoostersInfo(owner, stage);

        // The blocker covers booster choice only in story campaigns.
        boostersBlocker.SetActive(CampaignsIds.IsStoryCampaign(RaceContextData.lastCampaignId));
    }

    public void OnCancel()
    {
        // Back handling depends on the top context: with the garage row on top, Back runs on the
        // next frame, and with this panel on top, the selected boosters are returned.
        BaseContext context = owner.GetTopContextItem(false);

        if (context is UITopGarageRowContext)
        {
            StartCoroutine(Utils.Timers.CoroutineUtilities.CallOnNextFrame(Back));
        }
        else if (context is UIBoostersChoicePanelContext)
        {
            boostersFrame.ReturnAllSelectedBoosters();
        }
    }

    private void OnClickFuelStartButton()
    {
        if (m_reloadFromMenuMode)
        {
            RaceExitHelper.CheckRaceAttemptsAndExecute(owner, m_stageFuelButton.SpendFuelAndTryStart);
        }
        else
        {
            m_stageFuelButton.SpendFuelAndTryStart();
        }
    }

    private void StartRace()
    {
        if (m_reloadFromMenuMode)
        {
            // The tutorial is told about the restart before the race manager forces its exit into
            // the restart state.
            Tutors.TutorialHelper.GetFSM().ProcessRaceRestart(owner);
            RaceGameCtx.instance.raceManager.ForceExitAndChangeState<RaceRestartState>();
        }
        else
        {
            if (States.current is RaceResultState)
            {
                States.Change<RaceReloadState>();
            }
            else
            {
                States.State<LoadRaceState>().LoadRace();
            }
        }
    }
}
