/// <summary>
/// The garage's top row; in restart mode it stands over the boosters panel of a race restart.
/// </summary>
public class UITopGarageRowContext : BaseContext
{
	public UnityEngine.UI.Button backButton;

	public bool restartMode { get; private set; }

	void Awake()
	{
		backButton.onClick.AddListener(DI.DependencyInjector.Resolve<NavigationHistoryManager>().Back);
	}

	public void SetRestartMode()
	{
		restartMode = true;
	}

	/// <summary>
	/// Leaving the car view returns to the map, whichever way the garage was entered.
	/// </summary>
	public override bool OnEscape()
	{
		if (restartMode)
		{
			return base.OnEscape();
		}
		States.Change<WorldMapState>();
		return true;
	}

	public override void OnDeactivate()
	{
		restartMode = false;
	}
}
