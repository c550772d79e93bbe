/*
 * Preview panel for mono races. It sets the race type in its constructor; on activation it runs
 * base activation and injection and caches the car selection model. OpenGarage is an empty hook
 * for subclasses.
 */
using DynamicModels;
using DynamicModels.Data;
using SaveData;

/// <summary>
/// Mono race context for game preview panel.
/// </summary>
public class UIMonoRacePreviewPanelContext : UISpecialRacePreviewPanelContextBase
{
	protected CarSelection m_carSelection;
	
	public UIMonoRacePreviewPanelContext()
	{
		raceType = DB.Meta.RaceType.MonoRace;
	}

	public override BackButtonDisplayMode backButtonDisplayMode { get { return BackButtonDisplayMode.Show; } }
	public override bool shouldPauseMainRender { get { return true; } }

	public override void OnActivate()
	{
		base.OnActivate();
		DI.DependencyInjector.MakeDependenciesInjected(this);
		m_carSelection = DynamicModelManager.Get<CarSelection>();
	}

	protected virtual void OpenGarage()
	{
	}
}
