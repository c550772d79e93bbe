/*
 * Tutorial for the first car upgrade. Start strips the tutorial car's upgrades and tops up money,
 * gold and parts for the PistonBlock upgrade. From the world map it moves to the garage,
 * highlights the upgrades button, then the PistonBlock item in the type list; choosing it
 * subscribes to the upgrade service, whose start and processed events re-highlight the upgrade and
 * whose installed event unsubscribes, marks the tutorial complete and starts InventoryTutorFSM.
 * m_state records the step, and IsCompleted also holds once the tutorial key is saved as shown,
 * which the panel handlers and OnUpgradeStarted check first.
 */
namespace Tutors
{
	using System.Collections;
	using Scripts.UtilityComponents;
	using DB.Meta;
	using UI;
	using UI.CarUpgrades;
	using Utils;
	using UnityEngine;
	using UnityEngine.UI;

   public class UpgradesTutorFSM : BasicTutorsFSM
   {
		public const UpgradeName UPGRADE_TYPE = UpgradeName.PistonBlock;
		
		private FSMState m_state;
		private Toggle m_upgradeToggle;
		private ContextOwner m_owner;

		public override void Start()
		{
			base.Start();
			SetState(FSMState.START);
			ResetCarUpgrades();
			MakeSurePlayerHasResourcesForUpgrade();
		}

		private void SetState(FSMState newState)
		{
			m_state = newState;
      }

		/// <summary>
		/// Gold covers the skip cost of the upgrade's setup time; only the missing parts are added,
		/// so needing 3 while holding 1 adds 2.
		/// </summary>
		public static void MakeSurePlayerHasResourcesForUpgrade()
		{
			var upgrade = GetUpgradeService().GetUpgrades<IUpgrade>(tutorialBuyCarId, UpgradeName.PistonBlock)[0];
			EnsurePlayerHasMoney(GetUpgradeService().GetUpgradeCost(upgrade, tutorialBuyCarId));
			EnsurePlayerHasGold(UI.Skips.SkipFunction.CalculateSkipCost(upgrade.baseUpgradeData.actualSetupTime));

			var inventory = DI.DependencyInjector.Resolve<Inventory>();
			if (inventory != null)
			{
				int neededPartsCount = CarDrawingsAndPartsUtils.GetCarPartsRequiredCount(tutorialBuyCarId, UpgradeName.PistonBlock, 1);
				string upgradePartItemStringId = InventoryUtils.GetCarPartStrinId(UpgradeName.PistonBlock, 1);
				int havePartsCount = inventory.GetCount(upgradePartItemStringId);
				if (havePartsCount < neededPartsCount)
				{
					var item = InventoryUtils.Create(DB.Enums.InventoryItemType.CarPart, upgradePartItemStringId, neededPartsCount - havePartsCount);
					inventory.Add(item);
				}
			}
		}

		public override void ProcessWorldMapOpened(ContextOwner owner)
		{
			base.ProcessWorldMapOpened(owner);
			// Only in START does the world map send the player to the garage, so later visits stay
			// on the map.
			if (m_state == FSMState.START)
			{
				TimeController.RunCoroutine(ChangeStateLater<GarageGUIState>());
			}
		}

		private bool IsCompleted()
		{
			// is upgrade completed & mech monologue's shown
			return m_state == FSMState.COMPLETE || IsShown(TutorialKeys.Upgrades);
		}

		public override void ProcessGarageCarViewOpened(ContextOwner owner)
		{
			if (IsCompleted())
			{
				return;
			}
			Utils.TutorHighlightUtils.ForceCloseTutorFade(owner);
			PrependState(owner, typeof(WorldMapState));
			PushMonologue(owner, MonologueId("Finish_first_stage_mech"), () =>
			{
				UIHighlightHelper.HighlightUpgradesButton(owner);
			});
		}

		public override void ProcessUpgradeSkipModalOpened(ContextOwner owner)
		{
			if (IsCompleted())
			{
				return;
			}
			SetState(FSMState.UPGRADE_SKIP);
			UIHighlightHelper.HighlightUpgradeSkipWithGoldButton(owner);
		}

		public override void ProcessUpgradeTypeListPanelOpened(ContextOwner owner)
		{
			if (IsCompleted())
			{
				return;
			}
			SetState(FSMState.UPGRADE_ORDER);
			// The owner saved here is used by the upgrade event handlers and the final monologue.
			m_owner = owner;
			PushMonologue(owner, MonologueId("Upgrade_list"), () =>
			{
				HighlightUpgradeType(owner);
			});
		}

		/// <summary>
		/// Takes the first child whose item is PistonBlock, keeps its toggle and listens for a
		/// change before pointing the tip at it.
		/// </summary>
		private void HighlightUpgradeType(ContextOwner owner)
		{
			UICarUpgradeTypeListPanel panel = owner.Get<UICarUpgradeTypeListPanel>();
			for (int i = 0; i < panel.typesScrollViewContent.childCount; i++)
			{
				Transform t = panel.typesScrollViewContent.GetChild(i);
				UpgradeTypeListItemTemplate template = t.GetComponent<UpgradeTypeListItemTemplate>();
				if (template.upgradeType == UpgradeName.PistonBlock)
				{
					m_upgradeToggle = t.GetComponent<Toggle>();
					m_upgradeToggle.onValueChanged.AddListener(OnToggleUpgradeType);
					break;
				}
			}
			TipTargetList targets = Utils.TutorHighlightUtils.GetSingleTipTargetList("Upgrades_UpgradeType", m_upgradeToggle.transform);
			Utils.TutorHighlightUtils.Highlight(owner, targets);
		}

		/// <summary>
		/// Needs m_owner from ProcessUpgradeTypeListPanelOpened; it detaches the remaining handlers
		/// and removes the toggle-group highlight before the closing monologue.
		/// </summary>
		private void OnUpgradeInstalled(int carId, UpgradeName upgradeType, int upgradeLevel)
		{
			CarUpgradeService service = GetUpgradeService();
			service.UpgradeProcessedEvent -= OnUpgradeProcessed;
			service.UpgradeInstalledEvent -= OnUpgradeInstalled;

			UICarUpgradeTypeListPanel panel = m_owner.Get<UICarUpgradeTypeListPanel>();
			ToggleGroupTutorHighlightHelper.Cleanup(panel.transform, panel.typesScrollViewContent);

			SetState(FSMState.COMPLETE);
			Utils.TutorHighlightUtils.ForceCloseTutorFade(m_owner);
			TimeController.RunCoroutine(PushMonologueLater(m_owner, MonologueId("Set_upgrade"), () =>
				{
					SetShown(TutorialKeys.Upgrades);
					UIHighlightHelper.HighlightBackButton(m_owner);
					StartFSM<InventoryTutorFSM>();
				}));
		}

		/// <summary>
		/// The listener removes itself so only the first toggle change subscribes; each service
		/// handler is removed before being added, so a repeat never registers it twice.
		/// </summary>
		private void OnToggleUpgradeType(bool value)
		{
			m_upgradeToggle.onValueChanged.RemoveListener(OnToggleUpgradeType);

			CarUpgradeService service = GetUpgradeService();
			service.UpgradeStartedEvent -= OnUpgradeStarted;
			service.UpgradeProcessedEvent -= OnUpgradeProcessed;
			service.UpgradeInstalledEvent -= OnUpgradeInstalled;
			service.UpgradeStartedEvent += OnUpgradeStarted;
			service.UpgradeProcessedEvent += OnUpgradeProcessed;
			service.UpgradeInstalledEvent += OnUpgradeInstalled;
			HighlightUpgradeButton();
		}

		/// <summary>
		/// Detaches itself so only the first start moves the state to in progress.
		/// </summary>
		private void OnUpgradeStarted(int carId, UpgradeName upgradeType, int upgradeLevel)
		{
			if (IsCompleted())
			{
				return;
			}
			GetUpgradeService().UpgradeStartedEvent -= OnUpgradeStarted;
			SetState(FSMState.UPGRADE_IN_PROGRESS);
			HighlightUpgradeButton();
		}

		private void OnUpgradeProcessed(int carId, UpgradeName upgradeType, int upgradeLevel)
		{
			GetUpgradeService().UpgradeProcessedEvent -= OnUpgradeProcessed;
			HighlightUpgradeButton();
		}

		private void HighlightUpgradeButton()
		{
			TimeController.RunCoroutine(HighlightUpgradeCoroutine(m_owner));
		}

      /// <summary>
      /// Waits until the end of the frame so the fade is closed and the first upgrade highlighted
      /// after that frame's UI has been drawn.
      /// </summary>
      protected static IEnumerator HighlightUpgradeCoroutine(ContextOwner owner)
      {
			yield return new WaitForEndOfFrame();
			Utils.TutorHighlightUtils.ForceCloseTutorFade(owner);
			UIHighlightHelper.HighlightFirstUpgrade(owner);
      }

      private static CarUpgradeService GetUpgradeService()
		{
			return DI.DependencyInjector.Resolve<CarUpgradeService>();
		}

		private static void ResetCarUpgrades()
		{
			CarUpgradeService service = GetUpgradeService();
			service.UninstallAllUpgradeForCar(tutorialBuyCarId, true);
		}

		private enum FSMState
		{
			START,
			UPGRADE_ORDER,
			UPGRADE_IN_PROGRESS,
			UPGRADE_SKIP,
			COMPLETE,
		}
	}
}
