namespace UI.CarUpgrades
{
	using System;
	using DB.Meta;
	using UnityEngine;
	using UnityEngine.UI;

	/// <summary>
	/// The upgrade types of the garage car, one toggle each. The upgrade button orders the upgrade
	/// of the type picked, opens the skip window while it is set up, and installs it once set up.
	/// </summary>
	public class UICarUpgradeTypeListPanel : BaseContext
	{
		public Transform typesScrollViewContent;
		public UpgradeTypeListItemTemplate typeTemplate;
		public Button upgradeButton;

		int m_carId;
		UpgradeName m_upgradeType;

		void Awake()
		{
			upgradeButton.onClick.AddListener(OnUpgradeButton);
		}

		public override void OnActivate()
		{
			base.OnActivate();
			if (typesScrollViewContent.childCount == 0)
			{
				foreach (UpgradeName type in Enum.GetValues(typeof(UpgradeName)))
				{
					UpgradeTypeListItemTemplate item = Instantiate(typeTemplate, typesScrollViewContent);
					item.upgradeType = type;
					item.GetComponent<Toggle>().onValueChanged.AddListener(isOn =>
					{
						if (isOn) m_upgradeType = type;
					});
				}
			}
			Tutors.TutorialHelper.GetFSM().ProcessUpgradeTypeListPanelOpened(owner);
		}

		public void Link(int carId)
		{
			m_carId = carId;
		}

		void OnUpgradeButton()
		{
			CarUpgradeService service = DI.DependencyInjector.Resolve<CarUpgradeService>();
			Prefs.NowInstallingUpgrade upgrade = service.GetInstallingUpgrade(m_carId, m_upgradeType);
			if (upgrade == null)
			{
				service.OrderUpgrade(m_carId, m_upgradeType);
			}
			else if (upgrade.SetupTime > 0)
			{
				owner.Push<UIUpgradeSkipModalContext>().Link(upgrade);
			}
			else
			{
				service.InstallUpgrade(m_carId, upgrade);
			}
		}
	}
}
