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

	public override void OnDeactivate()
	{
		restartMode = false;
	}
}
