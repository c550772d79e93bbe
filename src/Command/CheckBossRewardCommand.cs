/*
 * Decides, after a single-player race, whether finishing a stage should queue a boss reward
 * notification. A stage counts as a boss when it is a duel with exactly one rival. Execute skips
 * the stage if its race chain's reward event is already recorded in ChapterCompletionSaveData, and
 * also skips it unless it is the last boss stage of the chain. GrantBossReward then queues a
 * GameEvent_BossReward only when some car meta has this stage's id. The completion flag is set
 * later, by that event when it shows.
 */
using System;
using DB;
using DB.Meta;
using DI;
using SaveData;
using DynamicModels;

namespace Command
{
    public class CheckBossRewardCommand
    {
        public static void Execute(BaseModel model, int completedStageId)
        {
            if (RaceContextData.lastRaceType != RaceType.SinglePlayer)
                return;

            var completedStage = model.GetById<StageMetaGrom>(completedStageId);

            if (IsBossStage(completedStage))
            {
                var raceChainId = completedStage.raceChainId;

                SaveDataProxy saveDataProxy = DependencyInjector.Resolve<SaveDataProxy>();
                var chapterCompletionSaveData = saveDataProxy.Get<ChapterCompletionSaveData>();

                if (chapterCompletionSaveData.IsRewardEventCompleted(raceChainId))
                    return;

                Custom.ChapterManager chapterManager =  DependencyInjector.Resolve<Custom.ChapterManager>();
                var stages = chapterManager.GetStages(raceChainId);
                var bossStages = stages.FindAll(IsBossStage);
                // With three boss stages in the chain, finishing the one at index 2 gives 2 + 1 ==
                // 3 (last boss); finishing index 0 gives 1 != 3.
                var isLastBoss = bossStages.IndexOf(completedStage) + 1 == bossStages.Count;

                if (isLastBoss)
                    GrantBossReward(model, completedStage);
            }
        }

        static void GrantBossReward(BaseModel model, StageMetaGrom bossStage)
        {
            var rivalCar = model.QueryAll<PlayerCarMetaGrom>().Find(aCar => aCar.stageId == bossStage.id);

            if (rivalCar != null)
            {
                GameEvent_BossReward gameEvent = new GameEvent_BossReward();
                gameEvent.Init(bossStage.id);
                GameNotifyManager.instance.AddGameEvent(gameEvent);
            }
        }

        static bool IsBossStage(StageMetaGrom stage)
        {
            return stage.stageType == StageType.Duel && stage.GetRivalsCount() == 1;
        }

    }
}
