using System.IO;
using Assets.Scripts.UI.SmallComponents;
using DI;
using SaveData;
using Tutors;
using UI.CarUpgrades;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
	static ContextOwner Owner { get { return DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner; } }

	static T Save<T>() where T : ISaveData, new()
	{
		return DependencyInjector.Resolve<SaveDataProxy>().Get<T>();
	}

	/// <summary>Boots the game on data where the given tutorials are already shown.</summary>
	static ContextOwner BootShown(params TutorialKeys[] keys)
	{
		string dir = Directory.CreateTempSubdirectory("game").FullName;
		Boot.Game(dir);
		foreach (TutorialKeys key in keys)
			Save<ShownTutorialsSaveData>().SetShown(key);
		Boot.Game(dir);
		Boot.Frames(0.5f);
		return Owner;
	}

	static Transform Highlighted(ContextOwner owner)
	{
		return owner.IsActive<UITutorFadeContext>() ? owner.Get<UITutorFadeContext>().targets.targets[0] : null;
	}

	/// <summary>Checks the monologue shown, closes it as a tap would and runs the frames after.</summary>
	static void CloseMonologue(ContextOwner owner, string text)
	{
		Assert.Equal(text, owner.Get<UIMonologuePanelContext>().messageText.text);
		owner.Get<UIMonologuePanelContext>().Back();
		Boot.Frames(0.5f);
	}

	[Fact]
	public void RaceChainTutorHighlightsTheWayIntoTheFirstStage()
	{
		ContextOwner owner = BootShown();
		BasicTutorsFSM fsm = TutorialHelper.GetFSM();
		Assert.IsType<RaceChainTutorFSM>(fsm);
		Save<StageStatisticsSaveData>().SetNumberOfTries(1, 3);
		fsm.ProcessWorldMapOpened(owner);
		Assert.Equal(0, Save<StageStatisticsSaveData>().GetNumberOfTries(1));
		Assert.Same(owner.Get<UIMapContext>().campaignButton.transform, Highlighted(owner));

		owner.Push<UIXRaceChainContext>();
		fsm.ProcessRaceChainOpened(owner);
		Assert.True(UI.GameUI.isLocked);
		Boot.Frames(0.5f);
		Assert.False(UI.GameUI.isLocked);
		Assert.NotNull(Highlighted(owner).GetComponent<UI.Templates.RaceChainTemplate>());
		owner.Push<UIRandomRaceCarSelectionPanelContext>();
		fsm.ProcessRaceCarSelectionPanelOpened(owner);
		Assert.NotNull(Highlighted(owner).GetComponent<UI.SmallComponents.CarHardcodedImage>());

		// The preview's prefab holds its fuel start button among its children.
		Resources.MakePlaceholder(typeof(StageFuelButton), 0).transform.SetParent(Resources.Load<UIRacePreviewPanelContext>("UIRacePreviewPanelContext").transform, false);
		owner.Push<UIRacePreviewPanelContext>();
		fsm.ProcessRacePreviewPanelOpened(owner);
		Assert.IsType<FirstStageTutorFSM>(TutorialHelper.GetFSM());
		Boot.Frames(0.5f);
		Assert.Same(owner.Get<UIRacePreviewPanelContext>().GetComponentInChildren<StageFuelButton>().transform, Highlighted(owner));
	}

	[Fact]
	public void FirstStageTutorBlocksExitRestartsOnLossAndStartsUpgradesOnWin()
	{
		ContextOwner owner = BootShown();
		BasicTutorsFSM.StartFSM<FirstStageTutorFSM>();
		BasicTutorsFSM fsm = TutorialHelper.GetFSM();
		Assert.False(fsm.CanExitRace(owner));
		Assert.True(owner.IsActive<UIModalWindowContext>());
		owner.Get<UIModalWindowContext>().yesButton.Press();

		fsm.ProcessRaceStarted(1);
		Assert.True(fsm.ProcessEndRace(owner, false));
		owner.Get<UIModalWindowContext>().yesButton.Press();
		Assert.IsType<RaceRestartState>(States.current);
		// The restarted race must report its start again before a result counts.
		Assert.False(fsm.ProcessEndRace(owner, true));

		fsm.ProcessRaceStarted(2);
		Assert.False(fsm.ProcessEndRace(owner, true));
		fsm.ProcessRaceStarted(1);
		Assert.True(fsm.ProcessEndRace(owner, true));
		Assert.True(BasicTutorsFSM.IsShown(TutorialKeys.FirstStage));
		Assert.True(fsm.CanExitRace(owner));
		Boot.Frames(0.5f);
		Assert.Equal(FirstStageTutorFSM.EmptyScene, UnityEngine.SceneManagement.SceneManager.lastLoadedScene);
		Assert.IsType<UpgradesTutorFSM>(TutorialHelper.GetFSM());
		Assert.IsType<GarageGUIState>(States.current);
	}

	[Fact]
	public void UpgradesTutorGuidesThroughTheUpgradeAndStartsInventory()
	{
		ContextOwner owner = BootShown(TutorialKeys.FirstStage);
		BasicTutorsFSM fsm = TutorialHelper.GetFSM();
		Assert.IsType<UpgradesTutorFSM>(fsm);
		var money = DependencyInjector.Resolve<MoneyManager>();
		Assert.Equal(200, money.totalMoney);
		Assert.Equal(5, money.totalGold);

		fsm.ProcessWorldMapOpened(owner);
		Boot.Frames(0.5f);
		Assert.IsType<GarageGUIState>(States.current);
		owner.Push<UIBottomGarageRowContext>();
		fsm.ProcessGarageCarViewOpened(owner);
		CloseMonologue(owner, "Well driven! Now let's make your car faster. Open the upgrades.");
		Assert.Same(owner.Get<UIBottomGarageRowContext>().upgradesButton.transform, Highlighted(owner));

		var panel = owner.Push<UICarUpgradeTypeListPanel>();
		fsm.ProcessUpgradeTypeListPanelOpened(owner);
		CloseMonologue(owner, "Pick the piston block and order it.");
		Toggle piston = Highlighted(owner).GetComponent<Toggle>();
		Assert.Equal(DB.Meta.UpgradeName.PistonBlock, piston.GetComponent<UpgradeTypeListItemTemplate>().upgradeType);
		piston.isOn = true;
		Boot.Frames(0.5f);
		Assert.Same(panel.upgradeButton.transform, Highlighted(owner));

		var service = DependencyInjector.Resolve<CarUpgradeService>();
		service.UpgradeStartedEvent(1, DB.Meta.UpgradeName.PistonBlock, 1);
		owner.Push<UIUpgradeSkipModalContext>();
		fsm.ProcessUpgradeSkipModalOpened(owner);
		Assert.Same(owner.Get<UIUpgradeSkipModalContext>().skipWithGoldButton.transform, Highlighted(owner));
		service.UpgradeInstalledEvent(1, DB.Meta.UpgradeName.PistonBlock, 1);
		Assert.False(owner.IsActive<UITutorFadeContext>());
		Boot.Frames(0.5f);
		Assert.False(BasicTutorsFSM.IsShown(TutorialKeys.Upgrades));
		CloseMonologue(owner, "Installed! Your car is faster now.");
		Assert.True(BasicTutorsFSM.IsShown(TutorialKeys.Upgrades));
		Assert.Same(owner.Get<UITopGarageRowContext>().backButton.transform, Highlighted(owner));
		Assert.IsType<InventoryTutorFSM>(TutorialHelper.GetFSM());
	}

	[Fact]
	public void InventoryTutorHighlightsTheButtonThenTalksInsideAndStartsVIP()
	{
		ContextOwner owner = BootShown(TutorialKeys.FirstStage, TutorialKeys.Upgrades);
		BasicTutorsFSM fsm = TutorialHelper.GetFSM();
		Assert.IsType<InventoryTutorFSM>(fsm);
		owner.Push<UIBottomGarageRowContext>();
		fsm.ProcessGarageCarViewOpened(owner);
		Boot.Frames(0.5f);
		Assert.Same(owner.Get<UIBottomGarageRowContext>().inventoryButton.transform, Highlighted(owner));

		owner.Push<UIInventoryContext>();
		fsm.ProcessInventoryOpened(owner);
		Boot.Frames(0.5f);
		CloseMonologue(owner, "Parts, drawings and containers you win are kept here.");
		Assert.True(BasicTutorsFSM.IsShown(TutorialKeys.Inventory));
		Assert.IsType<VIPTutorFSM>(TutorialHelper.GetFSM());
	}

	[Fact]
	public void VIPTutorGrantsLevelAndScoreOnlyAfterTheDetails()
	{
		ContextOwner owner = BootShown(TutorialKeys.FirstStage, TutorialKeys.Upgrades, TutorialKeys.Inventory);
		BasicTutorsFSM fsm = TutorialHelper.GetFSM();
		Assert.IsType<VIPTutorFSM>(fsm);
		fsm.ProcessWorldMapOpened(owner);
		Assert.False(owner.IsActive<UIMonologuePanelContext>());

		Save<StageStatisticsSaveData>().successfulTries[3] = 1;
		fsm.ProcessWorldMapOpened(owner);
		CloseMonologue(owner, "You are doing great! Take VIP status and 100 VIP points as a gift.");
		Assert.Same(owner.Get<UIMapContext>().vipButton.transform, Highlighted(owner));

		var vip = DependencyInjector.Resolve<VIPService>();
		fsm.ProcessVIPInfoOpened(owner);
		Assert.True(UI.GameUI.isLocked);
		Boot.Frames(1.6f);
		Assert.False(UI.GameUI.isLocked);
		Assert.Equal(0, vip.vipLevel);
		CloseMonologue(owner, "VIP players get more from every race.");
		Assert.Equal(1, vip.vipLevel);
		Assert.Equal(24 * 3600, vip.vipSecondsLeft);
		Assert.Equal(100, vip.vipScore);
		Assert.True(BasicTutorsFSM.IsShown(TutorialKeys.VIP));
		Assert.Equal(typeof(BasicTutorsFSM), TutorialHelper.GetFSM().GetType());
	}
}
