/*
 * Boots the game and checks how meta records from the model and player save data show up in UI
 * templates, in small helpers and across a restart. BaseModel and SaveDataProxy are resolved
 * through the injector on each access rather than kept. Restarts pass
 * Application.persistentDataPath, read before the reboot, back to Boot.Game, so the second run
 * loads what the first one saved. Templates come from Boot.Spawn, and the fields a test needs are
 * filled by hand before use.
 */
using System.Collections.Generic;
using System.Linq;
using DB;
using DB.Meta;
using DI;
using Prefs;
using PelvaLix.InputControl.Enums;
using SaveData;
using UI.Helpers;
using UI.Templates;
using UnityEngine;
using User;
using Xunit;

public class DataTests
{
	static BaseModel Model { get { return DependencyInjector.Resolve<BaseModel>(); } }
	static SaveDataProxy Saves { get { return DependencyInjector.Resolve<SaveDataProxy>(); } }

	[Fact]
	public void CarAcceptanceShowsTheClassesTheStageAccepts()
	{
		Boot.Game();
		var panel = Boot.Spawn<CarAcceptancePanel>();
		// The template gets four empty sprites and the four class names and is hidden, so only
		// icons the panel turns on count below.
		panel.carClassAcceptanceIconTemplate.carClassIcons = new Sprite[4];
		panel.carClassAcceptanceIconTemplate.carClassNames = new[] { "SUV", "JDM", "Muscle", "Touring" };
		panel.carClassAcceptanceIconTemplate.gameObject.SetActive(false);
		// Stage 1 accepts all four classes and is the only one that shows the all-classes caption;
		// 2, 4 and 101 accept fewer.
		foreach (var (stageId, classes) in new[] { (1, "SUV JDM Muscle Touring"), (2, "JDM Muscle"), (4, "JDM"), (101, "Muscle") })
		{
			panel.SetCarClassAcceptanceByStage(Model.GetById<StageMetaGrom>(stageId));
			var shown = panel.GetComponentsInChildren<CarClassAcceptanceIcon>().Where(i => i.gameObject.activeSelf).Select(i => i.classNameCaption.text);
			Assert.Equal(classes, string.Join(" ", shown));
			Assert.Equal(stageId == 1, panel.allClassesCaption.activeSelf);
		}
	}

	[Fact]
	public void StageItemShowsTheStageAndCallsBackOnlyWhenUnlocked()
	{
		Boot.Game();
		// Stage 1 is unlocked with a finish rank of 2, which lights the first two of the three
		// stars below.
		Saves.Get<UnlockedStagesSaveData>().unlockedStageIds.Add(1);
		Saves.Get<StageStatisticsSaveData>().finishRanks[1] = 2;
		var toggled = new List<string>();
		var item = Boot.Spawn<StageItemTemplate>();
		// Three plain objects stand in for the stars, and the toggle's listener is wired by hand
		// so that setting isOn reaches the handler.
		item.sortedStars = new[] { new GameObject(), new GameObject(), new GameObject() };
		item.toggle.onValueChanged.AddListener(item.OnToggleValueChanged);

		item.CopyInfoFromStageMeta(Model.GetById<StageMetaGrom>(1), (template, on) => toggled.Add(template.stageMeta.name), null);
		Assert.Equal("STAGE 1", item.nameLabel.text);
		Assert.Equal("60 sec 50 sec 40 sec", string.Join(" ", item.oneStarScoreLabel.text, item.twoStarsScoreLabel.text, item.threeStarsScoreLabel.text));
		Assert.False(item.hardBlock.activeSelf);
		Assert.Equal(new[] { true, true, false }, item.sortedStars.Select(star => star.activeSelf));
		// Turning the toggle on while stage 1 is shown calls back once, adding the meta name Stage
		// 1, not the upper-case label.
		item.toggle.isOn = true;

		// Stage 2 is not unlocked: it shows the hard block, the toggle is not interactable, and
		// calling the handler directly adds nothing.
		item.CopyInfoFromStageMeta(Model.GetById<StageMetaGrom>(2), (template, on) => toggled.Add(template.stageMeta.name), null);
		Assert.True(item.hardBlock.activeSelf);
		Assert.False(item.toggle.interactable);
		item.OnToggleValueChanged(true);

		// A coming-soon item hides the main block and never calls its callback either, so Stage 1
		// stays the only entry.
		item.CreateComingSoon("Soon", (template, on) => toggled.Add("soon"));
		Assert.True(item.comingSoon.activeSelf);
		Assert.False(item.mainBlock.activeSelf);
		item.OnToggleValueChanged(true);
		Assert.Equal(new[] { "Stage 1" }, toggled);
	}

	[Fact]
	public void DataHelpers()
	{
		Boot.Game();
		// Kept for the reboot below, which reloads the saves written to this path.
		string path = Application.persistentDataPath;
		Assert.Equal(new List<int> { 0, 1, 2 }, new ChapterListHelper().chapterIdList);

		var user = Saves.Get<UserProfileSaveData>();
		user.name = "Max";
		// A profile turned into a boss keeps its name and counts as the user's boss, while boss 1
		// from the model does not.
		BossMetaGrom boss = user.AsBoss();
		Assert.True(UserBoss.IsUserBoss(boss));
		Assert.Equal("Max", boss.name);
		Assert.False(UserBoss.IsUserBoss(Model.GetById<BossMetaGrom>(1)));

		var upgrades = new CarUpgrades();
		// With the first two of three upgrades installed, the last installed id among 11, 12 and
		// 13 is 12; nothing installed, or a reset, gives 0.
		upgrades.SetInstalledUpgrades(UpgradeName.PistonBlock, new[] { true, true, false });
		Assert.Equal(12, upgrades.GetLastInstalledUpgradeId(UpgradeName.PistonBlock, new[] { 11, 12, 13 }));
		Assert.Equal(0, upgrades.GetLastInstalledUpgradeId(UpgradeName.Turbo, new[] { 21 }));
		upgrades.ResetUpgrades();
		Assert.Equal(0, upgrades.GetLastInstalledUpgradeId(UpgradeName.PistonBlock, new[] { 11, 12, 13 }));

		// These input options must survive a reboot on the same data path.
		Saves.Get<InputOptionsSaveData>().Set(SteeringType.Buttons, false, AccelerationType.Manual, TransmissionType.Manual, BrakeType.Auto, false);
		Boot.Game(path);
		var options = Saves.Get<InputOptionsSaveData>();
		Assert.Equal(SteeringType.Buttons, options.steering);
		Assert.Equal(TransmissionType.Manual, options.transmissionType);
		Assert.False(options.handbrakeOn);
		Assert.False(options.tachometerOn);

		Assert.Equal("Desert Canyon", Model.GetById<MapMetaGrom>(1).GetLocalizedName());
		SpecialRaceMeta xRace = Model.QueryAll<SpecialRaceMeta>().Find(r => r.raceType == RaceType.XRace);
		// For the X race, 4 gives stage 1 first, 5 gives stage 4, and 100 gives null.
		Assert.Equal(1, xRace.GetStagesInfo(4)[0].id);
		Assert.Equal(4, xRace.GetStagesInfo(5)[0].id);
		Assert.Null(xRace.GetStagesInfo(100));
	}

	// With the summed limits below MAX_NODES, every replacement stage finds a free node.
	[Fact]
	public void ReplacementSpecialStagesFindFreeNodes()
	{
		Boot.Game();
		// 300 experience and 250 frames give the special races time to pick their stages before
		// the node ids of all three race types are compared.
		DependencyInjector.Resolve<PlayerManager>().AddExperience(300);
		Boot.Frames(250);
		var nodes = new[] { RaceType.XRace, RaceType.MonoRace, RaceType.RandomRace }.SelectMany(SpecialRaces.SpecialRacesUtils.GetAvailableStages).Select(s => s.nodeId).ToList();
		Assert.Equal(nodes.Count, nodes.Distinct().Count());
	}

	// The car picked for a random race is saved.
	[Fact]
	public void CarPickedForARandomRaceIsKeptOverARestart()
	{
		Boot.Game();
		// Opens the random race chain list, presses the first item that is not the template, then
		// rides car 1 from the car selection panel that press opened.
		var list = DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner.Push<UIRandomRaceChainContext>();
		list.GetComponentsInChildren<RaceChainTemplate>().First(item => item != list.raceChainTemplate).button.onClick.Invoke();
		list.owner.Get<UIRandomRaceCarSelectionPanelContext>().OnSelectCarAndRide(Model.GetById<PlayerCarMetaGrom>(1));
		// Rebooting on the same data path shows the pick was saved.
		Boot.Game(Application.persistentDataPath);
		Assert.Equal(1, Saves.Get<CarSelectionSaveData>().lastCarSelectedId);
	}

	// With no car selected yet, a preview rates the car 0.
	[Fact]
	public void PreviewWithNoCarSelectedRatesItZero()
	{
		Boot.Game();
		var preview = DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner.Push<UIXRacePreviewPanelContext>();
		preview.Link(SpecialRaces.SpecialRacesUtils.GetAvailableStages(RaceType.XRace)[0]);
		Assert.StartsWith("0/", preview.rating.text);
	}
}
