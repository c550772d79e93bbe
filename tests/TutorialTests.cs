/*
 * Plays the tutorial chain a new player meets: the map, the first race, the upgrades and inventory
 * lessons, and the VIP gift. It taps whatever the tutor fade highlights and closes monologues with
 * the back key. Highlighted reads the fade's first target, Tap presses it, and every step waits
 * half a second so the next tutorial screen is up before it is checked. A final reboot on the same
 * data checks that the shown tutorials, the VIP state and the installed upgrade were saved.
 */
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
		// The second boot on the same folder loads the marks set after the first, so the game
		// starts as if those tutorials had already been seen.
		Boot.Game(dir);
		Boot.Frames(0.5f);
		return Owner;
	}

	static Transform Highlighted(ContextOwner owner)
	{
		// Gives null when no fade is active, so Tap may only be called while something is
		// highlighted.
		return owner.IsActive<UITutorFadeContext>() ? owner.Get<UITutorFadeContext>().targets.targets[0] : null;
	}

	/// <summary>Taps the highlighted button, or sets the highlighted toggle on.</summary>
	static void Tap(ContextOwner owner)
	{
		Transform target = Highlighted(owner);
		// A highlighted toggle is switched on instead of clicked, because toggles take no button
		// press.
		if (target.GetComponent<Toggle>() != null)
			target.GetComponent<Toggle>().isOn = true;
		else
			target.GetComponentInChildren<Button>().onClick.Invoke();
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

	/// <summary>Opens the campaign, picks the stage, which must be open, and the first car, and starts the race.</summary>
	static void StartCampaignRace(ContextOwner owner, int order)
	{
		owner.Get<UIMapContext>().campaignButton.onClick.Invoke();
		// The order is 1-based, so it is shifted to index the stage items.
		var stage = owner.Get<UIRaceChainContext>().GetComponentsInChildren<UI.Templates.RaceChainTemplate>()[order - 1];
		Assert.False(stage.lockedMark.activeSelf);
		stage.button.onClick.Invoke();
		owner.Get<UIRaceCarSelectionPanelContext>().GetComponentInChildren<UI.SmallComponents.CarHardcodedImage>().GetComponent<Button>().onClick.Invoke();
		Boot.Race(owner.Get<UIRacePreviewPanelContext>());
	}

	[Fact]
	public void ANewPlayerPlaysTheTutorialChainThroughItsHighlightedButtons()
	{
		var exceptions = new System.Collections.Generic.List<string>();
		// Logged exceptions are collected and required to be empty at the end, so errors only
		// logged by the game still fail the test.
		Application.logMessageReceived += (message, stack, type) => { if (type == LogType.Exception) exceptions.Add(message); };
		Boot.Game();
		ContextOwner owner = Owner;
		Assert.IsType<RaceChainTutorFSM>(TutorialHelper.GetFSM());
		Assert.Same(owner.Get<UIMapContext>().campaignButton.transform, Highlighted(owner));
		Tap(owner);
		var stage = Highlighted(owner).GetComponent<UI.Templates.RaceChainTemplate>();
		Assert.Equal("1", stage.orderText.text);
		Assert.True(stage.newMark.activeSelf);
		Tap(owner);
		// The first car is the tutorial car a new save is given.
		Assert.Equal("Ranger", Highlighted(owner).GetComponent<UI.SmallComponents.CarHardcodedImage>().carName.text);
		Tap(owner);
		Assert.IsType<FirstStageTutorFSM>(TutorialHelper.GetFSM());
		Assert.Same(owner.Get<UIRacePreviewPanelContext>().GetComponentInChildren<Assets.Scripts.UI.SmallComponents.StageFuelButton>().transform, Highlighted(owner));
		Tap(owner);
		Boot.Frames(3f);

		// The first race can't be left, a loss restarts it and a win leads to the garage.
		BackKey();
		Assert.IsType<RacePlayState>(States.current);
		Assert.Equal(LocDB.Get("#tutor_cannot_exit_race_message"), owner.Get<UIModalWindowContext>().messageText.text);
		BackKey();
		// Finishing third is a loss. Confirming the modal restarts the race, which is back in play
		// within 3.5 s.
		RaceGameCtx.instance.raceManager.Finish(3, 75f);
		owner.Get<UIModalWindowContext>().yesButton.Press();
		Boot.Frames(3.5f);
		Assert.IsType<RacePlayState>(States.current);
		RaceGameCtx.instance.raceManager.Finish(1, 38f);
		Boot.Frames(0.5f);
		Assert.True(BasicTutorsFSM.IsShown(TutorialKeys.FirstStage));
		Assert.IsType<GarageGUIState>(States.current);

		CloseMonologue(owner, "Well driven! Now let's make your car faster. Open the upgrades.");
		Tap(owner);
		CloseMonologue(owner, "Pick the piston block and order it.");
		Assert.Equal(DB.Meta.UpgradeName.PistonBlock, Highlighted(owner).GetComponent<UpgradeTypeListItemTemplate>().upgradeType);
		Tap(owner);
		var money = DependencyInjector.Resolve<MoneyManager>();
		Assert.Equal(200, money.totalMoney);
		Tap(owner);
		// Ordering the upgrade spends the whole 200 the player held.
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

		// The VIP tutorial waits for the chapter's third stage to be won.
		Assert.IsType<VIPTutorFSM>(TutorialHelper.GetFSM());
		// No monologue appears yet, because the VIP tutorial waits for the third stage.
		Assert.False(owner.IsActive<UIMonologuePanelContext>());
		// Stage 1, won in the tutorial, has opened stage 2.
		StartCampaignRace(owner, 2);
		RaceGameCtx.instance.raceManager.Finish(1, 52f);
		BackKey();
		Assert.False(owner.IsActive<UIMonologuePanelContext>());
		StartCampaignRace(owner, 3);
		RaceGameCtx.instance.raceManager.Finish(1, 45f);
		BackKey();
		CloseMonologue(owner, "You are doing great! Take VIP status and 100 VIP points as a gift.");
		Tap(owner);
		Boot.Frames(1.5f);
		CloseMonologue(owner, "VIP players get more from every race.");
		Assert.Equal(typeof(BasicTutorsFSM), TutorialHelper.GetFSM().GetType());

		Boot.Game(Application.persistentDataPath);
		Boot.Frames(2);
		Assert.Equal(typeof(BasicTutorsFSM), TutorialHelper.GetFSM().GetType());
		Assert.IsType<UIMapContext>(Owner.GetTopContextItem());
		// Keys are saved in the order the tutorials were shown.
		Assert.Equal(new[] { TutorialKeys.TutorialStage, TutorialKeys.FirstStage, TutorialKeys.Upgrades, TutorialKeys.Inventory, TutorialKeys.VIP }, Save<ShownTutorialsSaveData>().shown);
		var vip = DependencyInjector.Resolve<VIPService>();
		// 24 * 3600 is one day in seconds, so the gift is VIP level 1 for a day with 100 points.
		Assert.Equal(new long[] { 1, 24 * 3600, 100 }, new long[] { vip.vipLevel, vip.vipSecondsLeft, vip.vipScore });
		// The piston block upgrade installed during the tutorial is saved for car 1.
		Assert.True(Save<PlayerCarsSaveData>().GetSettingsForCar(1).upgrades.GetInstalledUpgrades(DB.Meta.UpgradeName.PistonBlock)[0]);
		Assert.Empty(exceptions);
	}
}
