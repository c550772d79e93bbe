/*
 * Exercises special races of the XRace, MonoRace and RandomRace kinds. It covers which stages are
 * offered, how their timers open and remove them, the chain lists and previews that start them,
 * the boosters panels shown before a race, timer estimates, and the saved attempts and ratings.
 * Stages asks SpecialRacesUtils afresh on every call, so a list kept in a variable is a snapshot
 * that later calls may replace. Time advances with Boot.Frames in seconds; the 61 and 62 s waits
 * step past the one-minute timers the estimates test shows.
 */
using System.Collections.Generic;
using System.Linq;
using DB.Meta;
using DB.Meta.NonStatic;
using DI;
using SpecialRaces;
using UnityEngine;
using Utils.CustomEvents;
using Assets.Scripts.UI.SmallComponents;
using UI.Templates;
using Xunit;

public class SpecialRaceTests
{
	static ContextOwner Owner { get { return DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner; } }

	/// <summary>
	/// A fresh query on each call. Comparing two results shows whether the stages were rebuilt in
	/// between.
	/// </summary>
	static List<SpecialRaceStageData> Stages(RaceType raceType) { return SpecialRacesUtils.GetAvailableStages(raceType); }

	[Fact]
	public void StagesFillUpToTheLimitFollowTheirTimersAndAreRebuilt()
	{
		Boot.Game();
		DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.CarSelectionSaveData>().lastCarSelectedId = 1;
		List<SpecialRaceStageData> x = Stages(RaceType.XRace);
		Assert.Equal(2, x.Count);
		// The two XRace stages differ in level path plus stage type, so no level is offered twice.
		Assert.NotEqual(x[0].levelResourcePath + x[0].stageAndCarData.stageType, x[1].levelResourcePath + x[1].stageAndCarData.stageType);
		List<int> nodes = new[] { RaceType.XRace, RaceType.MonoRace, RaceType.RandomRace }.SelectMany(Stages).Select(s => s.nodeId).ToList();
		// The three kinds together give six stages, each on its own map node.
		Assert.Equal(6, nodes.Distinct().Count());
		Owner.Push<UIXRacePreviewPanelContext>();
		// While the preview panel is open, 61 s pass and no stage opens. Once it is removed, half
		// a second is enough, so opening waits for that panel to go.
		Boot.Frames(61);
		Assert.DoesNotContain(x, s => s.opened);
		Owner.UnsafeRemove<UIXRacePreviewPanelContext>();
		Boot.Frames(0.5f);
		Assert.All(x, s => Assert.True(s.openedAndHasAttempts));
		Race(x[0]);
		// Starting the race spends one attempt.
		Assert.Equal(SpecialRaceStageData.maxAttempts - 1, x[0].attempts);

		// The back key leaves the race for the map.
		DependencyInjector.Resolve<NavigationHistoryManager>().Back();
		Assert.True(Owner.IsActive<UIMapContext>());
		Boot.Frames(62);
		// After 62 s every offered stage is marked Removed, none is offered again, and two new
		// XRace stages replace them.
		Assert.All(x, s => Assert.Equal(SpecialRaceStageStateType.Removed, s.state));
		Assert.Empty(Stages(RaceType.XRace).Intersect(x));
		Assert.Equal(2, Stages(RaceType.XRace).Count);

		DependencyInjector.Resolve<PlayerManager>().AddExperience(300);
		// Adding 300 experience raises the number of XRace stages offered from two to three.
		Assert.Equal(3, Stages(RaceType.XRace).Count);

		List<SpecialRaceStageData> random = Stages(RaceType.RandomRace);
		// The chapter's last stage won.
		Boot.CampaignRace(5);
		RaceGameCtx.instance.raceManager.Finish(1, 40f);
		// None of the random stages listed before the win remain, so the win rebuilt the random
		// list.
		Assert.Empty(Stages(RaceType.RandomRace).Intersect(random));
		// A stage type found only first in the last chapter takes that stage's reward.
		DependencyInjector.Resolve<DB.BaseModel>().GetById<StageMetaGrom>(101).stageType = StageType.TimeTrial;
		// Reset is checked twenty times, so the coin rule holds for every stage set a reset
		// produces, not just one.
		for (int i = 0; i < 20; i++)
		{
			SpecialRaces.RandomRaces.RandomRace.instance.Reset();
			Assert.All(Stages(RaceType.RandomRace).Where(s => s.stageType == StageType.TimeTrial), s => Assert.Equal(800, s.reward.actualCoins));
		}

		DependencyInjector.Resolve<NavigationHistoryManager>().Back();
		Boot.Frames(61);
		SpecialRaceStageData raced = Stages(RaceType.XRace).First(stage => stage.availableForRace);
		Race(raced);
		// Focus is dropped before the reboot on the persistent data. The attempt spent in the race
		// reads back afterwards from the stage found by id.
		EngineLoop.SetApplicationFocus(false);
		Boot.Game(Application.persistentDataPath);
		Assert.Equal(SpecialRaceStageData.maxAttempts - 1, SpecialRace.GetStage(RaceType.XRace, raced.id).attempts);
	}

	/// <summary>Opens the stage's preview, as its list does, and starts its race.</summary>
	static void Race(SpecialRaceStageData stage)
	{
		// Link is called on the pushed panel, so the race starts from that stage's own preview.
		Owner.Push<UIXRacePreviewPanelContext>().Link(stage);
		Boot.Race(Owner.Get<UIXRacePreviewPanelContext>());
	}

	static List<RaceChainTemplate> Items(BaseChainContext list)
	{
		// The list keeps its item template as a child, and that template is left out so only real
		// stage items remain.
		return list.GetComponentsInChildren<RaceChainTemplate>().Where(item => item != list.raceChainTemplate).ToList();
	}

	[Fact]
	public void ListShowsItsStagesAndSelectPushesTheirPreview()
	{
		Boot.Game();
		DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.CarSelectionSaveData>().lastCarSelectedId = 1;
		List<RaceChainTemplate> items = Items(Owner.Push<UIXRaceChainContext>());
		// Items are numbered from 1 in list order.
		Assert.Equal(new[] { "1", "2" }, items.Select(item => item.orderText.text));
		// The one-minute timer shows as 00:01:00, and the item stays locked until 61 s pass.
		Assert.Equal("00:01:00", items[0].timeLeftText.text);
		Assert.True(items[0].lockedMark.activeSelf);
		Boot.Frames(61);
		Assert.False(items[0].lockedMark.activeSelf);
		Assert.True(items[0].newMark.activeSelf);
		// Selecting an open item replaces the list with the preview and remembers the stage id.
		items[0].button.onClick.Invoke();
		Assert.False(Owner.IsActive<UIXRaceChainContext>());
		Assert.True(Owner.IsActive<UIXRacePreviewPanelContext>());
		Assert.Equal(Stages(RaceType.XRace)[0].id, RaceContextData.lastSpecialRaceId);

		Items(Owner.Push<UIMonoRaceChainContext>())[0].button.onClick.Invoke();
		UI.Popups.UIRequiredCarModalPanelContext modal = Owner.Get<UI.Popups.UIRequiredCarModalPanelContext>();
		// The mono race needs a car the player lacks, so selecting it shows the required-car modal
		// instead of a preview.
		Assert.True(Owner.IsActive<UI.Popups.UIRequiredCarModalPanelContext>());
		Assert.Contains(modal.carImage.carName.text, new[] { "Kaze", "Brute" });
		Owner.UnsafeRemove<UI.Popups.UIRequiredCarModalPanelContext>();
		SaveData.PlayerCarsSaveData playerCars = DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.PlayerCarsSaveData>();
		playerCars.SetCarPurchased(2, true);
		playerCars.SetCarPurchased(3, true);
		// Once cars 2 and 3 are bought, the same item opens the mono preview for the car the modal
		// named.
		Items(Owner.Get<UIMonoRaceChainContext>())[0].button.onClick.Invoke();
		UIMonoRacePreviewPanelContext monoPreview = Owner.Get<UIMonoRacePreviewPanelContext>();
		Assert.Equal(modal.carImage.carName.text, monoPreview.carIcon.carName.text);
		// The rating reads as two numbers around a slash, and both halves must be equal.
		Assert.Equal(monoPreview.rating.text.Split('/')[1], monoPreview.rating.text.Split('/')[0]);

		Items(Owner.Push<UIRandomRaceChainContext>())[0].button.onClick.Invoke();
		UIRandomRaceCarSelectionPanelContext cars = Owner.Get<UIRandomRaceCarSelectionPanelContext>();
		Assert.True(Owner.IsActive<UIRandomRaceCarSelectionPanelContext>());
		cars.OnSelectCarAndRide(DependencyInjector.Resolve<DB.BaseModel>().GetById<PlayerCarMetaGrom>(1));
		Assert.True(Owner.IsActive<UIRandomRacePreviewPanelContext>());
		// Choosing car 1 and riding opens the random race preview and saves car 1 as the last
		// selected car.
		Assert.Equal(1, DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.CarSelectionSaveData>().lastCarSelectedId);
	}

	[Fact]
	public void PreviewShowsTheStageAndStartsItsRaceForFuel()
	{
		Boot.Game();
		DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.CarSelectionSaveData>().lastCarSelectedId = 2;
		Boot.Frames(61);
		SpecialRaceStageData stage = Stages(RaceType.XRace)[0];
		// The stage is given stage 1's meta, so the preview shows that stage's reward, type,
		// rating and difficulty.
		stage.SetStageMeta(DependencyInjector.Resolve<DB.BaseModel>().GetById<StageMetaGrom>(1));
		RaceContextData.RememberSpecialRace(stage);
		UIXRacePreviewPanelContext preview = Owner.Push<UIXRacePreviewPanelContext>();
		preview.Link(stage);
		Assert.Equal("700", preview.rewardPanel.coinsText.text);
		Assert.Equal("Race", preview.stageTypeCaption.text.text);
		Assert.Equal("55/75", preview.rating.text);
		Assert.Equal("Hard", preview.difficultyName.text);
		// The first Link opens a modal. A second Link of the same stage does not open it again.
		Assert.True(Owner.IsActive<UIModalWindowContext>());
		Owner.UnsafeRemove<UIModalWindowContext>();
		preview.Link(stage);
		Assert.False(Owner.IsActive<UIModalWindowContext>());
		preview.OnHelpRating();
		Assert.Equal(LocDB.Get("#help_rating_message"), Owner.Get<UIModalWindowContext>().messageText.text);
		Owner.UnsafeRemove<UIModalWindowContext>();

		preview.OnBoosters();
		Assert.True(Owner.IsActive<UIBoostersPreChoicePanelContext>());
		Owner.UnsafeRemove<UIBoostersPreChoicePanelContext>();
		// The fuel button starts loading the race and remembers the stage as the last special
		// race.
		preview.GetComponentInChildren<StageFuelButton>().button.onClick.Invoke();
		Assert.True(States.IsCurrent<LoadRaceState>());
		Assert.Equal(stage.id, RaceContextData.lastSpecialRaceId);
	}

	[Fact]
	public void EstimatesTimersFilterAndLastStage()
	{
		string dataPath = System.IO.Directory.CreateTempSubdirectory("game").FullName;
		// A temporary data folder is seeded with two timers before boot.
		System.IO.File.WriteAllText(System.IO.Path.Combine(dataPath, "TimeTracker.json"), "{\"timers\":{\"SpecOpenGone\":1e12,\"Other\":1e12}}");
		Boot.Game(dataPath);
		Boot.Frames(0.5f);
		TimeTracker tracker = DependencyInjector.Resolve<TimeTracker>();
		// After boot, of the two seeded timers only Other is left with no offered stage owning it.
		Assert.Equal(new[] { "Other" }, tracker.timers.Keys.Where(name => !Stages(RaceType.XRace).Concat(Stages(RaceType.MonoRace)).Concat(Stages(RaceType.RandomRace)).Any(s => s.IsTimerOwner(name))));

		// A race type with no special stages gives null, not an empty set.
		Assert.Null(SpecialRace.GetNearestSpecialRacesEstimates(new HashSet<RaceType> { RaceType.SinglePlayer }));
		HashSet<SpecialRaceEstimate> estimates = SpecialRace.GetNearestSpecialRacesEstimates(new HashSet<RaceType> { RaceType.XRace });
		Assert.Equal(new[] { RaceType.XRace, RaceType.XRace }, estimates.Select(e => e.raceType));
		// Both XRace stages report 60 s until they open. After 61 s nothing is pending and the
		// call gives null again.
		Assert.All(estimates, e => Assert.Equal(60, e.timeInSeconds));
		Boot.Frames(61);
		Assert.Null(SpecialRace.GetNearestSpecialRacesEstimates(new HashSet<RaceType> { RaceType.XRace }));

		SpecialRaceStageData stage = Stages(RaceType.XRace)[0];
		RaceContextData.RememberSpecialRace(stage);
		Assert.Same(stage, SpecialRace.GetStage(RaceType.XRace, stage.id));
		Assert.Same(stage, SpecialRace.GetLastSpecialStage());
		// The remembered stage is the last special stage for its own type. MonoRace has none,
		// which IsLastStage treats as Closed.
		Assert.True(SpecialRace.IsLastStage(RaceType.XRace, SpecialRaceStageStateType.Opened));
		Assert.Null(SpecialRace.GetLastSpecialStage(RaceType.MonoRace));
		Assert.True(SpecialRace.IsLastStage(RaceType.MonoRace, SpecialRaceStageStateType.Closed));
	}

	[Fact]
	public void BoostersPreChoiceStartsOrAsksBeforeLeavingWithBoughtBoosters()
	{
		Boot.Game();
		MoneyManager money = DependencyInjector.Resolve<MoneyManager>();
		StageMetaGrom stageMeta = DependencyInjector.Resolve<DB.BaseModel>().GetById<StageMetaGrom>(1);
		UIBoostersPreChoicePanelContext panel = Owner.Push<UIBoostersPreChoicePanelContext>();
		panel.LinkToStage(stageMeta);
		money.AddGold(10);
		int gold = money.totalGold;
		panel.boostersFrame.OnBuyBooster(5);
		// Buying a booster takes 5 gold.
		Assert.Equal(gold - 5, money.totalGold);
		// OnEscape returns false and asks first, because a bought booster would be lost.
		// Confirming refunds the 5 gold and closes the panel.
		Assert.False(panel.OnEscape());
		UIModalWindowContext modal = Owner.Get<UIModalWindowContext>();
		Assert.True(Owner.IsActive<UIModalWindowContext>());
		modal.yesButton.onClick.Invoke();
		Assert.Equal(gold, money.totalGold);
		Assert.False(Owner.IsActive<UIBoostersPreChoicePanelContext>());

		Owner.Push<UIBoostersPreChoicePanelContext>().LinkToStage(stageMeta);
		panel.OnEscape();
		// With nothing bought, leaving asks nothing and closes at once.
		Assert.False(Owner.IsActive<UIModalWindowContext>());
		Assert.False(Owner.IsActive<UIBoostersPreChoicePanelContext>());

		Owner.Push<UIBoostersPreChoicePanelContext>().LinkToStage(stageMeta);
		panel.GetComponentInChildren<StageFuelButton>().button.onClick.Invoke();
		Assert.True(States.IsCurrent<LoadRaceState>());
	}

	[Fact]
	public void BoostersChoiceLoadsReloadsOrRestartsTheRace()
	{
		Boot.Game();
		DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.CarSelectionSaveData>().lastCarSelectedId = 1;
		SaveData.FuelSaveData fuel = DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.FuelSaveData>();
		Boot.Frames(61);
		List<SpecialRaceStageData> stages = Stages(RaceType.XRace);
		// Spends all attempts but one; the race below spends the last, so the fuel button then
		// finds none left.
		for (int i = 1; i < SpecialRaceStageData.maxAttempts; i++) stages[0].DecreaseAttempts();
		Race(stages[0]);
		UIBoostersChoicePanelContext panel = Owner.Push<UIBoostersChoicePanelContext>();
		panel.LinkToStage(stages[0].GetStageMeta(), true);
		// Linking with true puts the garage top row into restart mode.
		Assert.True(Owner.Get<UITopGarageRowContext>().restartMode);
		Assert.False(panel.boostersBlocker.activeSelf);
		StageFuelButton fuelButton = panel.GetComponentInChildren<StageFuelButton>();
		fuelButton.button.onClick.Invoke();
		Assert.Equal(LocDB.Get("#special_race_no_attempts_message"), Owner.Get<UIModalWindowContext>().messageText.text);
		// Only the first race's fuel is counted; the refused restart spends none.
		Assert.Equal(1, fuel.spent);
		Owner.UnsafeRemove<UIModalWindowContext>();
		DependencyInjector.Resolve<NavigationHistoryManager>().Back();
		Boot.Frames(0.2f);
		Assert.False(Owner.IsActive<UIBoostersChoicePanelContext>());

		Race(stages[1]);
		Owner.Push<UIBoostersChoicePanelContext>().LinkToStage(stages[1].GetStageMeta(), true);
		fuelButton.button.onClick.Invoke();
		Assert.True(States.IsCurrent<RaceRestartState>());
		Boot.Frames(3.5f);
		Assert.True(States.IsCurrent<RacePlayState>());
		// One fuel for the first race, one for this race's start and one for its restart make 3.
		Assert.Equal(3, fuel.spent);

		RaceGameCtx.instance.raceManager.Finish(2, 60f);
		// After a finish, linking with false reloads the race instead of restarting it, and the
		// play state returns within 3.5 s.
		Owner.Push<UIBoostersChoicePanelContext>().LinkToStage(stages[1].GetStageMeta(), false);
		fuelButton.button.onClick.Invoke();
		Assert.True(States.IsCurrent<RaceReloadState>());
		Boot.Frames(3.5f);
		Assert.True(States.IsCurrent<RacePlayState>());

		// Boosters are blocked in the story campaign's races.
		Boot.CampaignRace(1);
		Owner.Push<UIBoostersChoicePanelContext>().LinkToStage(RaceContextData.lastStage, false);
		Assert.True(panel.boostersBlocker.activeSelf);
	}

	[Fact]
	public void XRaceAttemptsAndMonoRaceRatingsAreSaved()
	{
		Boot.Game();
		SaveData.XRacesSaveData attempts = DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.XRacesSaveData>();
		attempts.SetInitiallyLocked(7);
		Assert.True(attempts.initiallyLocked);
		// Decreasing stage 8, which differs from the locked 7, starts it at full attempts less one
		// and clears the locked flag.
		Assert.Equal(SpecialRaces.XRaces.XRace.xRaceMaxAttempts - 1, attempts.DecreaseAttempts(8));
		Assert.False(attempts.initiallyLocked);
		// These xRaceMaxAttempts further decreases exceed the attempts left by one. The count read
		// after the reboot is 0, so it stops at zero.
		for (int i = 0; i < SpecialRaces.XRaces.XRace.xRaceMaxAttempts; i++) attempts.DecreaseAttempts(8);
		SaveData.MonoRacesRatingsSaveData ratings = DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.MonoRacesRatingsSaveData>();
		ratings.SetRating("a", 70);
		ratings.SetRating("b", 80);
		// A reset rating reads back as null after the reboot, while the rating of "a" is kept.
		ratings.ResetRating("b");

		Boot.Game(Application.persistentDataPath);
		attempts = DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.XRacesSaveData>();
		Assert.Equal(8, attempts.GetCurrentStageId());
		Assert.Equal(0, attempts.GetAttemptsLeft());
		// ResetAttempts restores full attempts for the saved current stage.
		attempts.ResetAttempts();
		Assert.Equal(SpecialRaces.XRaces.XRace.xRaceMaxAttempts, attempts.GetAttemptsLeft());
		ratings = DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.MonoRacesRatingsSaveData>();
		Assert.Equal(70, ratings.GetRating("a"));
		Assert.Null(ratings.GetRating("b"));
	}
}
