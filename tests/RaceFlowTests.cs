/*
 * End-to-end race tests that walk from menus through the race and results and back, using the
 * navigation history, the state machine and the save data. Special races are checked to copy a
 * campaign stage without touching its statistics, while spending fuel and an attempt and being
 * replaced after a win. Campaign tests cover a locked stage, a boss stage lost and then won, and
 * the last chapter stage putting its reward parts in the inventory.
 */
using System.Linq;
using DB.Meta;
using DB.Meta.NonStatic;
using DI;
using SaveData;
using SpecialRaces;
using UI.SmallComponents.RacePoints;
using UI.Templates;
using UnityEngine;
using Utils.CustomEvents;
using Xunit;

public class RaceFlowTests
{
	static ContextOwner Owner { get { return DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner; } }

	/// <summary>
	/// Reads a save record through the shared proxy, so values set here are the ones the game code
	/// sees.
	/// </summary>
	static T Save<T>() where T : ISaveData, new() => DependencyInjector.Resolve<SaveDataProxy>().Get<T>();

	static void Back() { DependencyInjector.Resolve<NavigationHistoryManager>().Back(); }

	[Fact]
	public void SpecialRaceRunsFromItsPreviewThroughTheResultsBackToTheMap()
	{
		Boot.Game();
		Save<CarSelectionSaveData>().lastCarSelectedId = 1;
		// Sixty-one seconds pass before the list opens, so the chain's timed state is reached
		// first.
		Boot.Frames(61);
		UIXRaceChainContext list = Owner.Push<UIXRaceChainContext>();
		// The template object itself is also a RaceChainTemplate, so it is skipped and the first
		// real entry is chosen.
		list.GetComponentsInChildren<RaceChainTemplate>().First(item => item != list.raceChainTemplate).button.onClick.Invoke();
		SpecialRaceStageData stage = SpecialRace.GetLastSpecialStage();
		int stageId = stage.GetStageMeta().id;
		Boot.Race(Owner.Get<UIXRacePreviewPanelContext>());
		Assert.True(States.IsCurrent<RacePlayState>());
		Assert.True(Owner.IsActive<UIRaceWindowContext>());
		Assert.Equal("0", Owner.Get<UIRaceWindowContext>().GetComponentInChildren<RacePointsRadar>().distance.text);
		// The campaign stage that the special stage copies is left as it was.
		Assert.Equal(0, Save<StageStatisticsSaveData>().GetNumberOfTries(stageId));
		Assert.Equal(1, Save<FuelSaveData>().spent);
		// Starting the race spends one fuel and one attempt and starts the recording.
		Assert.Equal(SpecialRaceStageData.maxAttempts - 1, stage.attempts);
		Assert.True(Everyplay.IsRecording());

		MoneyManager money = DependencyInjector.Resolve<MoneyManager>();
		int coins = money.totalMoney;
		int available = SpecialRacesUtils.GetAvailableStages(RaceType.XRace).Count;
		// Rank 1 in 42 seconds is a win, paying the stage's actual coin reward.
		RaceGameCtx.instance.raceManager.Finish(1, 42f);
		Assert.True(States.IsCurrent<RaceResultState>());
		Assert.True(Owner.IsActive<UIRaceResultsBgContext>());
		Assert.Equal(coins + stage.reward.actualCoins, money.totalMoney);
		// Won, the stage is completed and replaced.
		Assert.Null(SpecialRace.GetStage(RaceType.XRace, stage.id));
		// The won stage is removed but a new one takes its place, so the number of available
		// stages is unchanged.
		Assert.Equal(available, SpecialRacesUtils.GetAvailableStages(RaceType.XRace).Count);
		Back();
		Assert.True(Owner.IsActive<UIMapContext>());

		// Booting again from the persisted data shows the copied campaign stage still has no
		// successful tries.
		Boot.Game(Application.persistentDataPath);
		Assert.Equal(0, Save<StageStatisticsSaveData>().GetNumberOfSuccessfullTries(stageId));
	}

	[Fact]
	public void ATapOnALockedCampaignStageOpensNothing()
	{
		Boot.Game();
		Boot.PastTutorials();
		Owner.Get<UIMapContext>().campaignButton.onClick.Invoke();
		RaceChainTemplate stage = Owner.Get<UIRaceChainContext>().GetComponentsInChildren<RaceChainTemplate>()[2];
		// The third stage on the chain is locked, and tapping it leaves the chain as the top
		// context.
		Assert.True(stage.lockedMark.activeSelf);
		stage.button.onClick.Invoke();
		Assert.True(Owner.GetTopContextItem() is UIRaceChainContext);
	}

	[Fact]
	public void CampaignBossLossGrantsNothingWhileItsWinGrantsTheRewardsAndTheBossRewardOnTheMap()
	{
		Boot.Game();
		MoneyManager money = DependencyInjector.Resolve<MoneyManager>();
		int coins = money.totalMoney, gold = money.totalGold;
		Boot.CampaignRace(5);
		// The first stage tutorial is current: it keeps the player in the race.
		Back();
		Assert.True(States.IsCurrent<RacePlayState>());
		Assert.Equal(LocDB.Get("#tutor_cannot_exit_race_message"), Owner.Get<UIModalWindowContext>().messageText.text);
		// A second place in 61 seconds pays nothing but still records rank 2 for the stage.
		RaceGameCtx.instance.raceManager.Finish(2, 61f);
		Assert.True(Owner.IsActive<UIRaceResultsBgContext>());
		Assert.Equal(coins, money.totalMoney);
		Assert.Equal(2, Save<StageStatisticsSaveData>().GetFinishRankOnStage(5));
		Back();

		bool chapterCompleted = false;
		GlobalEventSystem.GlobalEventSystem<ChapterCompletedEvent>.EventHappened += e => chapterCompleted = true;
		Boot.CampaignRace(5);
		RaceGameCtx.instance.raceManager.Finish(1, 40f);
		// The win pays 1000 coins, 5 gold and 50 experience, and raises the chapter completed
		// event.
		Assert.Equal(coins + 1000, money.totalMoney);
		Assert.Equal(gold + 5, money.totalGold);
		Assert.Equal(50, Save<ExperienceSaveData>().experience);
		Assert.True(chapterCompleted);
		Assert.Equal(1, Save<StageStatisticsSaveData>().GetFinishRankOnStage(5));
		Back();
		// The boss reward window appears only after three seconds back on the map.
		Boot.Frames(3f);
		Assert.True(Owner.IsActive<UIBossRewardContext>());
	}

	[Fact]
	public void WinningTheLastChapterStagePutsItsRewardItemsInTheInventoryWithNoMissingDrop()
	{
		Boot.Game();
		Boot.PastTutorials();
		var errors = new System.Collections.Generic.List<string>();
		// Every error logged during the race is captured, so a missing reward drop fails the test
		// through the empty check below.
		Application.logMessageReceived += (message, stack, type) => { if (type == LogType.Error) errors.Add(message); };
		Boot.CampaignRace(102);
		RaceGameCtx.instance.raceManager.Finish(1, 50f);
		Assert.Equal(1, DependencyInjector.Resolve<Inventory>().GetCount("car_part_PistonBlock_3"));
		Assert.Empty(errors);
	}
}
