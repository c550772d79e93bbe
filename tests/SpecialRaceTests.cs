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

	static List<SpecialRaceStageData> Stages(RaceType raceType) { return SpecialRacesUtils.GetAvailableStages(raceType); }

	[Fact]
	public void StagesFillUpToTheLimitFollowTheirTimersAndAreRebuilt()
	{
		Boot.Game();
		List<SpecialRaceStageData> x = Stages(RaceType.XRace);
		Assert.Equal(2, x.Count);
		Assert.NotEqual(x[0].levelResourcePath + x[0].stageAndCarData.stageType, x[1].levelResourcePath + x[1].stageAndCarData.stageType);
		List<int> nodes = new[] { RaceType.XRace, RaceType.MonoRace, RaceType.RandomRace }.SelectMany(Stages).Select(s => s.nodeId).ToList();
		Assert.Equal(6, nodes.Distinct().Count());
		Owner.Push<UIXRacePreviewPanelContext>();
		Boot.Frames(61);
		Assert.DoesNotContain(x, s => s.opened);
		Owner.UnsafeRemove<UIXRacePreviewPanelContext>();
		Boot.Frames(0.5f);
		Assert.All(x, s => Assert.True(s.openedAndHasAttempts));
		RaceContextData.RememberSpecialRace(x[0]);
		States.Change<RacePlayState>();
		Assert.Equal(SpecialRaceStageData.maxAttempts - 1, x[0].attempts);

		States.Change<WorldMapState>();
		Boot.Frames(62);
		Assert.All(x, s => Assert.Equal(SpecialRaceStageStateType.Removed, s.state));
		Assert.Empty(Stages(RaceType.XRace).Intersect(x));
		Assert.Equal(2, Stages(RaceType.XRace).Count);

		DependencyInjector.Resolve<PlayerManager>().AddExperience(300);
		Assert.Equal(3, Stages(RaceType.XRace).Count);

		List<SpecialRaceStageData> random = Stages(RaceType.RandomRace);
		GlobalEventSystem.GlobalEventSystem<ChapterCompletedEvent>.Raise(new ChapterCompletedEvent());
		Assert.Empty(Stages(RaceType.RandomRace).Intersect(random));

		SpecialRaceStageData raced = Stages(RaceType.XRace)[0];
		RaceContextData.RememberSpecialRace(raced);
		States.Change<RacePlayState>();
		EngineLoop.SetApplicationFocus(false);
		Boot.Game(Application.persistentDataPath);
		Assert.Equal(SpecialRaceStageData.maxAttempts - 1, SpecialRace.GetStage(RaceType.XRace, raced.id).attempts);
	}

	static List<RaceChainTemplate> Items(BaseChainContext list)
	{
		return list.GetComponentsInChildren<RaceChainTemplate>().Where(item => item != list.raceChainTemplate).ToList();
	}

	[Fact]
	public void ListShowsItsStagesAndSelectPushesTheirPreview()
	{
		Boot.Game();
		DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.CarSelectionSaveData>().lastCarSelectedId = 1;
		List<RaceChainTemplate> items = Items(Owner.Push<UIXRaceChainContext>());
		Assert.Equal(new[] { "1", "2" }, items.Select(item => item.orderText.text));
		Assert.Equal("00:01:00", items[0].timeLeftText.text);
		Assert.True(items[0].lockedMark.activeSelf);
		Boot.Frames(61);
		Assert.False(items[0].lockedMark.activeSelf);
		Assert.True(items[0].newMark.activeSelf);
		items[0].button.onClick.Invoke();
		Assert.False(Owner.IsActive<UIXRaceChainContext>());
		Assert.True(Owner.IsActive<UIXRacePreviewPanelContext>());
		Assert.Equal(Stages(RaceType.XRace)[0].id, RaceContextData.lastSpecialRaceId);

		Items(Owner.Push<UIMonoRaceChainContext>())[0].button.onClick.Invoke();
		UI.Popups.UIRequiredCarModalPanelContext modal = Owner.Get<UI.Popups.UIRequiredCarModalPanelContext>();
		Assert.True(Owner.IsActive<UI.Popups.UIRequiredCarModalPanelContext>());
		Assert.Contains(modal.carImage.carName.text, new[] { "Kaze", "Brute" });
		Owner.UnsafeRemove<UI.Popups.UIRequiredCarModalPanelContext>();
		SaveData.PlayerCarsSaveData playerCars = DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.PlayerCarsSaveData>();
		playerCars.SetCarPurchased(2, true);
		playerCars.SetCarPurchased(3, true);
		Items(Owner.Get<UIMonoRaceChainContext>())[0].button.onClick.Invoke();
		UIMonoRacePreviewPanelContext monoPreview = Owner.Get<UIMonoRacePreviewPanelContext>();
		Assert.Equal(modal.carImage.carName.text, monoPreview.carIcon.carName.text);
		Assert.Equal(monoPreview.rating.text.Split('/')[1], monoPreview.rating.text.Split('/')[0]);

		Items(Owner.Push<UIRandomRaceChainContext>())[0].button.onClick.Invoke();
		UIRandomRaceCarSelectionPanelContext cars = Owner.Get<UIRandomRaceCarSelectionPanelContext>();
		Assert.True(Owner.IsActive<UIRandomRaceCarSelectionPanelContext>());
		cars.OnSelectCarAndRide(DependencyInjector.Resolve<DB.BaseModel>().GetById<PlayerCarMetaGrom>(1));
		Assert.True(Owner.IsActive<UIRandomRacePreviewPanelContext>());
		Assert.Equal(1, DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.CarSelectionSaveData>().lastCarSelectedId);
	}

	/// <summary>The fuel start button a screen's prefab holds among its children.</summary>
	static void GiveFuelButton<T>() where T : Component
	{
		Resources.MakePlaceholder(typeof(StageFuelButton), 0).transform.SetParent(Resources.Load<T>(typeof(T).Name).transform, false);
	}

	[Fact]
	public void PreviewShowsTheStageAndStartsItsRaceForFuel()
	{
		Boot.Game();
		GiveFuelButton<UIXRacePreviewPanelContext>();
		GiveFuelButton<UIBoostersPreChoicePanelContext>();
		DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.CarSelectionSaveData>().lastCarSelectedId = 2;
		Boot.Frames(61);
		SpecialRaceStageData stage = Stages(RaceType.XRace)[0];
		stage.SetStageMeta(DependencyInjector.Resolve<DB.BaseModel>().GetById<StageMetaGrom>(1));
		RaceContextData.RememberSpecialRace(stage);
		UIXRacePreviewPanelContext preview = Owner.Push<UIXRacePreviewPanelContext>();
		preview.Link(stage);
		Assert.Equal("700", preview.rewardPanel.coinsText.text);
		Assert.Equal("Race", preview.stageTypeCaption.text.text);
		Assert.Equal("55/75", preview.rating.text);
		Assert.Equal("Hard", preview.difficultyName.text);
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
		preview.GetComponentInChildren<StageFuelButton>().button.onClick.Invoke();
		Assert.True(States.IsCurrent<LoadRaceState>());
		Assert.Equal(1, DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.FuelSaveData>().spent);
		Assert.Equal(stage.id, RaceContextData.lastSpecialRaceId);
	}

	[Fact]
	public void EstimatesTimersFilterAndLastStage()
	{
		string dataPath = System.IO.Directory.CreateTempSubdirectory("game").FullName;
		System.IO.File.WriteAllText(System.IO.Path.Combine(dataPath, "TimeTracker.json"), "{\"timers\":{\"SpecOpenGone\":1e12,\"Other\":1e12}}");
		Boot.Game(dataPath);
		Boot.Frames(0.5f);
		TimeTracker tracker = DependencyInjector.Resolve<TimeTracker>();
		Assert.Equal(new[] { "Other" }, tracker.timers.Keys.Where(name => !Stages(RaceType.XRace).Concat(Stages(RaceType.MonoRace)).Concat(Stages(RaceType.RandomRace)).Any(s => s.IsTimerOwner(name))));

		Assert.Null(SpecialRace.GetNearestSpecialRacesEstimates(new HashSet<RaceType> { RaceType.SinglePlayer }));
		HashSet<SpecialRaceEstimate> estimates = SpecialRace.GetNearestSpecialRacesEstimates(new HashSet<RaceType> { RaceType.XRace });
		Assert.Equal(new[] { RaceType.XRace, RaceType.XRace }, estimates.Select(e => e.raceType));
		Assert.All(estimates, e => Assert.Equal(60, e.timeInSeconds));
		Boot.Frames(61);
		Assert.Null(SpecialRace.GetNearestSpecialRacesEstimates(new HashSet<RaceType> { RaceType.XRace }));

		SpecialRaceStageData stage = Stages(RaceType.XRace)[0];
		RaceContextData.RememberSpecialRace(stage);
		Assert.Same(stage, SpecialRace.GetStage(RaceType.XRace, stage.id));
		Assert.Same(stage, SpecialRace.GetLastSpecialStage());
		Assert.True(SpecialRace.IsLastStage(RaceType.XRace, SpecialRaceStageStateType.Opened));
		Assert.Null(SpecialRace.GetLastSpecialStage(RaceType.MonoRace));
		Assert.True(SpecialRace.IsLastStage(RaceType.MonoRace, SpecialRaceStageStateType.Closed));
	}

	[Fact]
	public void BoostersPreChoiceStartsOrAsksBeforeLeavingWithBoughtBoosters()
	{
		Boot.Game();
		GiveFuelButton<UIBoostersPreChoicePanelContext>();
		MoneyManager money = DependencyInjector.Resolve<MoneyManager>();
		StageMetaGrom stageMeta = DependencyInjector.Resolve<DB.BaseModel>().GetById<StageMetaGrom>(1);
		UIBoostersPreChoicePanelContext panel = Owner.Push<UIBoostersPreChoicePanelContext>();
		panel.LinkToStage(stageMeta);
		money.AddGold(10);
		int gold = money.totalGold;
		panel.boostersFrame.OnBuyBooster(5);
		Assert.Equal(gold - 5, money.totalGold);
		Assert.False(panel.OnEscape());
		UIModalWindowContext modal = Owner.Get<UIModalWindowContext>();
		Assert.True(Owner.IsActive<UIModalWindowContext>());
		modal.yesButton.onClick.Invoke();
		Assert.Equal(gold, money.totalGold);
		Assert.False(Owner.IsActive<UIBoostersPreChoicePanelContext>());

		Owner.Push<UIBoostersPreChoicePanelContext>().LinkToStage(stageMeta);
		panel.OnEscape();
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
		GiveFuelButton<UIBoostersChoicePanelContext>();
		StageMetaGrom stageMeta = DependencyInjector.Resolve<DB.BaseModel>().GetById<StageMetaGrom>(1);
		RaceContextData.lastCampaignId = CampaignsIds.Story;
		UIBoostersChoicePanelContext panel = Owner.Push<UIBoostersChoicePanelContext>();
		panel.LinkToStage(stageMeta, false);
		Assert.True(Owner.Get<UITopGarageRowContext>().restartMode);
		Assert.True(panel.boostersBlocker.activeSelf);
		DependencyInjector.Resolve<NavigationHistoryManager>().Back();
		Boot.Frames(0.2f);
		Assert.False(Owner.IsActive<UIBoostersChoicePanelContext>());

		RaceContextData.lastCampaignId = 0;
		new GameObject("Race").AddComponent<RaceGameCtx>().raceManager = new GameObject("RaceManager").AddComponent<RaceManager>();
		List<SpecialRaceStageData> stages = Stages(RaceType.XRace);
		RaceContextData.RememberSpecialRace(stages[0]);
		for (int i = 0; i < SpecialRaceStageData.maxAttempts; i++) stages[0].DecreaseAttempts();
		Owner.Push<UIBoostersChoicePanelContext>().LinkToStage(stageMeta, true);
		Assert.False(panel.boostersBlocker.activeSelf);
		StageFuelButton fuelButton = panel.GetComponentInChildren<StageFuelButton>();
		fuelButton.button.onClick.Invoke();
		Assert.Equal(LocDB.Get("#special_race_no_attempts_message"), Owner.Get<UIModalWindowContext>().messageText.text);
		RaceContextData.RememberSpecialRace(stages[1]);
		fuelButton.button.onClick.Invoke();
		Assert.True(States.IsCurrent<RaceRestartState>());

		States.Change<RaceResultState>();
		Owner.Push<UIBoostersChoicePanelContext>().LinkToStage(stageMeta, false);
		fuelButton.button.onClick.Invoke();
		Assert.True(States.IsCurrent<RaceReloadState>());
	}

	[Fact]
	public void XRaceAttemptsAndMonoRaceRatingsAreSaved()
	{
		Boot.Game();
		SaveData.XRacesSaveData attempts = DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.XRacesSaveData>();
		attempts.SetInitiallyLocked(7);
		Assert.True(attempts.initiallyLocked);
		Assert.Equal(SpecialRaces.XRaces.XRace.xRaceMaxAttempts - 1, attempts.DecreaseAttempts(8));
		Assert.False(attempts.initiallyLocked);
		for (int i = 0; i < SpecialRaces.XRaces.XRace.xRaceMaxAttempts; i++) attempts.DecreaseAttempts(8);
		SaveData.MonoRacesRatingsSaveData ratings = DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.MonoRacesRatingsSaveData>();
		ratings.SetRating("a", 70);
		ratings.SetRating("b", 80);
		ratings.ResetRating("b");

		Boot.Game(Application.persistentDataPath);
		attempts = DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.XRacesSaveData>();
		Assert.Equal(8, attempts.GetCurrentStageId());
		Assert.Equal(0, attempts.GetAttemptsLeft());
		attempts.ResetAttempts();
		Assert.Equal(SpecialRaces.XRaces.XRace.xRaceMaxAttempts, attempts.GetAttemptsLeft());
		ratings = DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.MonoRacesRatingsSaveData>();
		Assert.Equal(70, ratings.GetRating("a"));
		Assert.Null(ratings.GetRating("b"));
	}
}
