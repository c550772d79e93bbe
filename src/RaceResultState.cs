using System.Collections.Generic;
using DB;
using DB.Meta;
using DB.Meta.SmallSerializables;
using DI;
using DynamicModels.Data;
using SaveData;
using SpecialRaces;
using Utils.CustomEvents;

/// <summary>
/// The race's results: the stage's reward granted, and shown until the player leaves.
/// </summary>
public class RaceResultState : BaseState
{
	public override void Enter()
	{
		StageMetaGrom stage = RaceContextData.lastStage;
		bool isWin = RaceSummary.current.finishRank == 1;
		var statistics = DependencyInjector.Resolve<SaveDataProxy>().Get<StageStatisticsSaveData>();
		// Priced as the preview prices it: only grid races look at the wins before this one, which
		// RacePlayState has counted already.
		bool firstRace = RaceContextData.lastRaceType != RaceType.Grid || statistics.GetNumberOfSuccessfullTries(stage.id) == (isWin ? 1 : 0);

		DropReward reward = RewardManager.GetRewardByResult(isWin, RaceContextData.lastRaceType, firstRace);
		var money = DependencyInjector.Resolve<MoneyManager>();
		money.AddMoney(reward.actualCoins);
		money.AddGold(reward.actualGold);
		DependencyInjector.Resolve<PlayerManager>().AddExperience(reward.actualExperience);
		List<ItemChance> itemChances = reward.GetItemChances();
		if (itemChances != null && itemChances.Count > 0)
		{
			DependencyInjector.Resolve<Inventory>().AddItems(InventoryUtils.GenerateItems(itemChances, ItemDropSource.GetStageTag(RaceContextData.lastRaceType, stage.id, firstRace)));
		}

		if (isWin)
		{
			// A won special stage is completed, which replaces it.
			SpecialRace.GetLastSpecialStage()?.SetState(SpecialRaceStageStateType.Completed);
			var model = DependencyInjector.Resolve<BaseModel>();
			Command.CheckBossRewardCommand.Execute(model, stage.id);
			Command.CheckBossAndChapterRewardCommand.Execute(model, stage.id);
			List<StageMetaGrom> chapterStages = DependencyInjector.Resolve<Custom.ChapterManager>().GetStages(stage.raceChainId);
			if (chapterStages[chapterStages.Count - 1].id == stage.id)
			{
				GlobalEventSystem.GlobalEventSystem<ChapterCompletedEvent>.Raise(new ChapterCompletedEvent());
			}
		}

		ContextOwner owner = DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner;
		owner.Push<UIRaceResultsBgContext>();
		Tutors.TutorialHelper.GetFSM().ProcessRaceResultsOpened(owner);
	}
}
