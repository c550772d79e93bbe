/*
 * Decides, after a stage is completed, whether to queue a chapter reward event. Execute acts only
 * after a duel race and only when the completed stage counts as a boss stage. If the chapter's
 * reward event is not yet recorded as done, it collects the chapter's boss stages and grants the
 * reward only when the completed stage is the last of them. GrantChapterReward builds that event
 * and hands it to the game notification manager.
 */
using System;
using System.Collections.Generic;
using Custom;
using DB;
using DB.Meta;
using SaveData;

namespace Command
{
    public class CheckBossAndChapterRewardCommand
    {
        public static void Execute(BaseModel model, int completedStageId)
        {
            // Any race type other than Duel leaves chapter rewards untouched.
            if (RaceContextData.lastRaceType != RaceType.Duel)
            {
                return;
            }
            
            StageMetaGrom stage = model.GetById<StageMetaGrom>(completedStageId);
            
            if (IsBossStage(stage))
            {
                // The stage's race chain id is used as the chapter id for both the save data
                // lookup and the stage list.
                int chapterId = stage.raceChainId;
                
                var proxy = DI.DependencyInjector.Resolve<SaveDataProxy>();
                ChapterCompletionSaveData chapterData = proxy.Get<ChapterCompletionSaveData>();
                if (chapterData.IsRewardEventCompleted(chapterId))
                {
                    // All chapter rewards already received
                    return;
                }
                
                var chapterManager = DI.DependencyInjector.Resolve<ChapterManager>();
                List<StageMetaGrom> stages = chapterManager.GetStages(chapterId);
                List<StageMetaGrom> bosses = stages.FindAll(IsBossStage);
                
                // The stage must be the final boss of the chapter. With three boss stages, only
                // the one at index 2 passes, because 2 + 1 == 3.
                bool isCompleted = bosses.IndexOf(stage) + 1 == bosses.Count;
                if (isCompleted)
                {
                    GrantChapterReward(chapterId, completedStageId);
                }
            }
        }

        private static void GrantChapterReward(int chapterId, int stageId)
        {
            // A negative chapter id sends no event.
            if (chapterId < 0)
            {
                return;
            }

            GameEvent_ChapterReward gameEvent = new GameEvent_ChapterReward();
            gameEvent.Init(chapterId, stageId, false);
            GameNotifyManager.instance.AddGameEvent(gameEvent);
        }

        /// <summary>
        /// A boss stage is a duel-type stage with exactly one rival.
        /// </summary>
        private static bool IsBossStage(StageMetaGrom stage) => stage.stageType == StageType.Duel
                                                              && stage.GetRivalsCount() == 1;
    }
}
