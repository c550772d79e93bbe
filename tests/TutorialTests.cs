using System.IO;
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

	/// <summary>Taps the highlighted button, or sets the highlighted toggle on.</summary>
	static void Tap(ContextOwner owner)
	{
		Transform target = Highlighted(owner);
		if (target.GetComponent<Toggle>() != null)
			target.GetComponent<Toggle>().isOn = true;
		else
			target.GetComponent<Button>().onClick.Invoke();
		Boot.Frames(0.5f);
	}

	static void BackKey()
	{
		DependencyInjector.Resolve<NavigationHistoryManager>().Back();
		Boot.Frames(0.5f);
	}

	/// <summary>Checks the monologue on top and closes it with the back key.</summary>
	static void CloseMonologue(ContextOwner owner, string text)
	{
		Assert.Equal(text, Assert.IsType<UIMonologuePanelContext>(owner.GetTopContextItem()).messageText.text);
		BackKey();
	}

	[Fact]
	public void ANewPlayerTapsFromTheMapIntoTheFirstStagePreview()
	{
		Boot.Game();
		ContextOwner owner = Owner;
		Assert.IsType<RaceChainTutorFSM>(TutorialHelper.GetFSM());
		Assert.Same(owner.Get<UIMapContext>().campaignButton.transform, Highlighted(owner));
		Tap(owner);
		var stage = Highlighted(owner).GetComponent<UI.Templates.RaceChainTemplate>();
		Assert.True(owner.IsActive<UIRaceChainContext>());
		Assert.Equal("1", stage.orderText.text);
		Assert.True(stage.newMark.activeSelf);

		// The first car is the tutorial car a new save is given. The preview's race button is
		// highlighted a frame later; the race is the race flow's part.
		stage.button.onClick.Invoke();
		Assert.Equal("Ranger", Highlighted(owner).GetComponent<UI.SmallComponents.CarHardcodedImage>().carName.text);
		Highlighted(owner).GetComponent<Button>().onClick.Invoke();
		Assert.True(owner.IsActive<UIRacePreviewPanelContext>());
		Assert.Equal(1, RaceContextData.lastStage.id);
		Assert.Equal(1, Save<CarSelectionSaveData>().lastCarSelectedId);
		Assert.IsType<FirstStageTutorFSM>(TutorialHelper.GetFSM());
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
	public void UpgradesInventoryAndVIPTutorsRunThroughTapsAndAreNotRepeated()
	{
		ContextOwner owner = BootShown(TutorialKeys.FirstStage);
		// The VIP tutorial waits for the chapter's third stage to be won.
		Save<StageStatisticsSaveData>().successfulTries[3] = 1;
		Assert.IsType<GarageGUIState>(States.current);
		CloseMonologue(owner, "Well driven! Now let's make your car faster. Open the upgrades.");
		Tap(owner);
		CloseMonologue(owner, "Pick the piston block and order it.");
		Assert.Equal(DB.Meta.UpgradeName.PistonBlock, Highlighted(owner).GetComponent<UpgradeTypeListItemTemplate>().upgradeType);
		Tap(owner);
		var money = DependencyInjector.Resolve<MoneyManager>();
		Assert.Equal(200, money.totalMoney);
		Tap(owner);
		Assert.Equal(0, money.totalMoney);
		Tap(owner);
		Assert.Same(owner.Get<UIUpgradeSkipModalContext>().skipWithGoldButton.transform, Highlighted(owner));
		Tap(owner);
		Assert.Equal(0, money.totalGold);
		Assert.False(owner.IsActive<UIUpgradeSkipModalContext>());
		Tap(owner);
		CloseMonologue(owner, "Installed! Your car is faster now.");
		Assert.Same(owner.Get<UITopGarageRowContext>().backButton.transform, Highlighted(owner));
		Tap(owner);
		Assert.Same(owner.Get<UIBottomGarageRowContext>().inventoryButton.transform, Highlighted(owner));
		Tap(owner);
		CloseMonologue(owner, "Parts, drawings and containers you win are kept here.");
		BackKey();
		BackKey();
		Assert.IsType<WorldMapState>(States.current);
		CloseMonologue(owner, "You are doing great! Take VIP status and 100 VIP points as a gift.");
		Tap(owner);
		Boot.Frames(1.5f);
		CloseMonologue(owner, "VIP players get more from every race.");
		Assert.Equal(typeof(BasicTutorsFSM), TutorialHelper.GetFSM().GetType());

		Boot.Game(Application.persistentDataPath);
		Boot.Frames(2);
		Assert.Equal(typeof(BasicTutorsFSM), TutorialHelper.GetFSM().GetType());
		Assert.IsType<UIMapContext>(Owner.GetTopContextItem());
		Assert.Equal(new[] { TutorialKeys.TutorialStage, TutorialKeys.FirstStage, TutorialKeys.Upgrades, TutorialKeys.Inventory, TutorialKeys.VIP }, Save<ShownTutorialsSaveData>().shown);
		var vip = DependencyInjector.Resolve<VIPService>();
		Assert.Equal(new long[] { 1, 24 * 3600, 100 }, new long[] { vip.vipLevel, vip.vipSecondsLeft, vip.vipScore });
		Assert.True(Save<PlayerCarsSaveData>().GetSettingsForCar(1).upgrades.GetInstalledUpgrades(DB.Meta.UpgradeName.PistonBlock)[0]);
	}
}
