/*
 * Skip window for an upgrade being installed: Link hands the base class its skip info, and while
 * the window is active it listens to the upgrade service, closing itself when an upgrade is
 * processed.
 */
using DB.Meta;
using DI;
using UnityEngine.UI;

/// <summary>
/// Skips the setup time of an ordered upgrade; closes once the upgrade is set up.
/// </summary>
public class UIUpgradeSkipModalContext : UISkipContext
{
	public Button skipWithGoldButton;

	void Awake()
	{
		skipWithGoldButton.onClick.AddListener(OnSkipWithGoldButton);
	}

	public override void OnActivate()
	{
		base.OnActivate();
		// Paired with the removal in OnDeactivate, so a closed window no longer reacts.
		DependencyInjector.Resolve<CarUpgradeService>().UpgradeProcessedEvent += OnUpgradeProcessed;
		Tutors.TutorialHelper.GetFSM().ProcessUpgradeSkipModalOpened(owner);
	}

	public override void OnDeactivate()
	{
		DependencyInjector.Resolve<CarUpgradeService>().UpgradeProcessedEvent -= OnUpgradeProcessed;
		base.OnDeactivate();
	}

	public void Link(Prefs.NowInstallingUpgrade upgrade)
	{
		m_skip = new UI.Skips.Impl.UpgradeSkipInfoProvider(upgrade);
	}

	void OnUpgradeProcessed(int carId, UpgradeName upgradeType, int upgradeLevel)
	{
		Back();
	}
}
