/*
 * Base for special races whose stages follow the player's level and last unlocked chapter.
 * DefineStages adds stages until the race meta's allowed count is reached, then makes sure at
 * least one is open with attempts left. Each new stage gets a free map node, the race meta, a
 * stage meta chosen from the level's stage list merged with every stage of unlocked chapters, and
 * a reward copied from the newest chapter stage of the same type, scaled by a farming ratio.
 * Completing a stage raises a saved tries count per stage type that grows that ratio, and
 * completing a chapter calls Reset.
 */
namespace SpecialRaces
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using DB.Globals;
	using DB.Meta;
	using DB.Meta.NonStatic;
	using DB.Meta.SmallSerializables;

	using UnityEngine;

	using UnityEngine.Assertions;

	using Utils.CustomEvents;

	public abstract class SpecialRaceDependenceByChapter : SpecialRace
	{
		protected SpecialRaceDependenceByChapter() { }

		/// <summary>
		/// The ratio starts at the minimum, grows by one step per saved try beyond the first and is
		/// capped at the maximum; with min 1, step 0.25, max 2 and 3 tries it is 1 + 0.25 * 2 =
		/// 1.5, while 0 or 1 try gives 1.
		/// </summary>
		protected float GetRewardFarmingRatio(StageType type)
		{
			GlobalParams.SpecialRacesParams globalParams = GlobalParams.instance.specialRacesParams;
			SaveData.SpecialRaceSaveData saveData = DI.DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.SpecialRaceSaveData>();
			float ratio = globalParams.randomRaceFarmingRatioMin;
			int tries = saveData.GetRandomRaceTries(type) - 1;
			tries = tries < 0 ? 0 : tries;
			ratio += globalParams.randomRaceFarmingRatioIncreaseStep * tries;
			return ratio > globalParams.randomRaceFarmingRatioMax ? globalParams.randomRaceFarmingRatioMax : ratio;
		}

		protected override void AddEvents()
		{
			GlobalEventSystem.GlobalEventSystem<ChapterCompletedEvent>.EventHappened += OnChapterCompleted;
			SpecialRaceStageData.StageStateChangedEvent += OnStageStateChanged;
			States.onEnterToNewState += OnEnterToNewState;
		}

		protected virtual void OnChapterCompleted(ChapterCompletedEvent e)
		{
			Reset();
		}

		/// <summary>
		/// The saved count is raised before base handling, so rewards of stages of this type
		/// created afterwards use the higher ratio.
		/// </summary>
		protected override void OnStageStateChanged(SpecialRaceStageData stageData)
		{
			if (stageData != null && stageData.completed)
			{
				SaveData.SpecialRaceSaveData saveData = DI.DependencyInjector.Resolve<SaveData.SaveDataProxy>().Get<SaveData.SpecialRaceSaveData>();
				saveData.AddOneRandomRaceTries(stageData.stageType);
			}
			base.OnStageStateChanged(stageData);
		}

		protected override void DefineStages()
		{
			int chapterId = GetLastUnlockedChapterId();
			m_stagesData = GetOrCreateOpenedStages(DI.DependencyInjector.Resolve<PlayerManager>().GetCurrentLevel(), chapterId);
			ControlOpenAnyStage();
		}

		/// <summary>
		/// If no stage is open with attempts left, one random stage is set to Opened; a null pick
		/// is skipped.
		/// </summary>
		protected virtual void ControlOpenAnyStage()
		{
			List<SpecialRaceStageData> openStagesWithAttempts = m_stagesData.FindAll(stage => stage.openedAndHasAttempts);
			if (openStagesWithAttempts.Count == 0)
			{
				SpecialRaceStageData randomStage = m_stagesData.RandomItem();
				if (randomStage != null)
				{
					randomStage.SetState(SpecialRaceStageStateType.Opened);
				}
			}
		}

		protected virtual int GetLastUnlockedChapterId()
		{
			Custom.ChapterManager chapterSystem = DI.DependencyInjector.Resolve<Custom.ChapterManager>();
			return chapterSystem.GetLastUnlockedChapterId();
		}

		/// <summary>
		/// Calls Add until GetAvailableStages reaches the allowed count; with a count of zero or
		/// less nothing is added and the current stages are returned as they are.
		/// </summary>
		protected virtual List<SpecialRaceStageData> GetOrCreateOpenedStages(int level, int chapterId)
		{
			int maxStageToCreate = GetMaxNumberOfAvailableRaces(level, chapterId);
			if (maxStageToCreate > 0)
			{
				while (GetAvailableStages().Count < maxStageToCreate)
				{
					Add(chapterId);
				}
			}
			return GetAvailableStages();
		}

		/// <summary>
		/// Takes the first bracket, in meta order, whose inclusive level range holds the level and
		/// whose raceChainId is not above the chapter; level 12 with chapter 3 matches a 10 to 20
		/// bracket with raceChainId 2. No meta or no matching bracket gives 0.
		/// </summary>
		protected virtual int GetMaxNumberOfAvailableRaces(int level, int chapterId)
		{
			DB.BaseModel model = DI.DependencyInjector.Resolve<DB.BaseModel>();
			SpecialRaceMeta specialRaceMeta = model.QueryAll<SpecialRaceMeta>().Find(target => target.raceType == raceType);
			if (specialRaceMeta == null)
			{
				return 0;
			}
			SpecialRaceMaxNumberOfAvailableRaces maxNumberOfAvailableRaces = specialRaceMeta.maxNumberOfAvailableRaces.Find(target => level >= target.minLevel && level <= target.maxLevel && chapterId >= target.raceChainId);
			return maxNumberOfAvailableRaces != null ? maxNumberOfAvailableRaces.amount : 0;
		}

		/// <summary>
		/// Order matters: stageData.stageType, read before SetStageMeta, picks the stage meta,
		/// whose own type then picks the reward, and stageData.Add runs last on the fully set
		/// stage.
		/// </summary>
		protected override SpecialRaceStageData CreateStageData(int chapterId)
		{
			SpecialRaceStageData stageData = CreateStageData(raceType);
			// Picks from MAX_NODES map nodes, avoiding lastNode and nodes used by any race type.
			stageData.nodeId = SpecialRacesUtils.GetFreeNodeId(MAX_NODES, lastNode);
			DB.BaseModel model = DI.DependencyInjector.Resolve<DB.BaseModel>();
			ISpecialRaceMeta specialRaceMeta = model.QueryAll<SpecialRaceMeta>().Find(target => target.raceType == raceType);
			stageData.SetRaceMeta(specialRaceMeta);
			int playerLevel = DI.DependencyInjector.Resolve<PlayerManager>().GetCurrentLevel();
			List<int> openStageMetasIds = AddOpenedStagesMetaGromsIDsTo(specialRaceMeta.GetStagesInfo(playerLevel));
			StageMetaGrom stageMeta = GetAvailableStage(stageData.stageType, openStageMetasIds);
			stageData.SetReward(GetRewardByLastChapterStageType(stageMeta.stageType));
			stageData.SetStageMeta(stageMeta);
			stageData.Add();
			return stageData;
		}

		/// <summary>
		/// Walks chapters down from the last unlocked one and, within each, stages from last to
		/// first, taking the first of the wanted type; starting at chapter 3 it checks 3, 2 and 1
		/// and stops early once a reward is set. A matching stage with no drop data still ends the
		/// search, with an empty reward.
		/// </summary>
		protected virtual DropReward GetRewardByLastChapterStageType(StageType stageType)
		{
			DropReward dropReward = null;
			Custom.ChapterManager chapterSystem = DI.DependencyInjector.Resolve<Custom.ChapterManager>();
			int chapter = chapterSystem.GetLastUnlockedChapterId();
			do
			{
				List<StageMetaGrom> stages = chapterSystem.GetStages(chapter);
				for (int i = stages.Count - 1; i >= 0; i--)
				{
					StageMetaGrom stage = stages[i];
					if (stage.stageType == stageType)
					{
						DB.BaseModel model = DI.DependencyInjector.Resolve<DB.BaseModel>();
						StageDropMetaGrom drop = model.GetById<StageDropMetaGrom>(stage.id);
						if (drop == null || drop.reward == null)
						{
							Trace.LogErrorFormat("StageDropMetaGrom not found for stage: {0}[{1}] for stage type: {2}",
								stage.name, stage.id, stageType);
							dropReward = new DropReward();
						}
						else
						{
							dropReward = drop.reward.Clone();
						}
						// Gold and experience are zeroed so only the remaining drop contents are
						// rewarded.
						dropReward.SetGold(0); // no gold 4 rich
						dropReward.SetExperience(0); // no EXP 4 rich
						break;
					}
				}
				--chapter;
			}
			while (chapter > 0 && dropReward == null);
			// No match in any chapter still yields an empty reward, which then gets the farming
			// ratio.
			dropReward = dropReward ?? new DropReward();
			float ratio = GetRewardFarmingRatio(stageType);
			dropReward.SetFarmingRatio(ratio);
			dropReward.RoundUpCoins(50);
			return dropReward;
		}

		protected override SpecialRaceStageMeta GetStageMeta(int chapterId)
		{
			return GetStageMeta(stage => chapterId == stage.raceChainId);
		}

		protected override SpecialRaceTargetMeta GetTargetMeta(int chapterId)
		{
			return GetTargetMeta(target => chapterId == target.raceChainId);
		}

		protected virtual List<StageType> GetUsedStageTypes()
		{
			List<StageType> types = new List<StageType>();
			for (int i = 0; i < m_stagesData.Count; i++)
			{
				StageType type = m_stagesData[i].stageType;
				if (!types.Contains(type))
				{
					types.Add(type);
				}
			}
			return types;
		}

		/// <summary>
		/// Merges the given stage info IDs with the stage IDs of every unlocked chapter's race
		/// chain, skipping duplicates; a null list returns an empty list without adding chapter
		/// stages.
		/// </summary>
		protected virtual List<int> AddOpenedStagesMetaGromsIDsTo(List<SpecialRaceStageInfo> currentList)
		{
			if (currentList == null)
			{
				return new List<int>();
			}
			List<int> availableStageMetasIDs = currentList.ConvertAll(target => target.id);
			DB.BaseModel model = DI.DependencyInjector.Resolve<DB.BaseModel>();
			List<RaceChainMetaGrom> raceChainMetaGroms = model.QueryAll<RaceChainMetaGrom>();
			Custom.ChapterManager chapterMgr = DI.DependencyInjector.Resolve<Custom.ChapterManager>();
			for (int i = 0; i < raceChainMetaGroms.Count; i++)
			{
				RaceChainMetaGrom raceChainMeta = raceChainMetaGroms[i];
				if (chapterMgr.IsChapterUnlocked(raceChainMeta.id))
				{
					List<StageMetaGrom> stages = UI.Helpers.StagesAvailability.GetChainStageList(model, raceChainMeta.id);
					for (int j = 0; j < stages.Count; j++)
					{
						StageMetaGrom stage = stages[j];
						if (!availableStageMetasIDs.Contains(stage.id))
						{
							availableStageMetasIDs.Add(stage.id);
						}
					}
				}
			}
			return availableStageMetasIDs;
		}

		protected virtual SpecialRaceStageMeta GetStageMetaByChapter(int chapterId)
		{
			return GetStageMeta(stage => chapterId == stage.raceChainId);
		}

	}
}
