/*
 * A queued notification that, once the world map is showing, opens the boss reward window and
 * grants the boss stage's rival car. The boss stage id is its only state: it feeds the priority,
 * is written to intData1 on save and is read back on restore. StartShow records the race chain's
 * reward as completed only after the window was created. CheckBossRewardCommand checks that same
 * flag before queueing another event.
 */
using DB;
using DB.Meta;
using DI;
using DynamicModels;
using Localization;
using SaveData;
using UI.SmallComponents;
using UnityEngine;

public class GameEvent_BossReward : GameNotifyEvent
{
    private int m_bossStageId;

    public void Init(int bossStageId)
    {
        m_bossStageId = bossStageId;
        InnerInit();
    }
    
    public override bool IsCanShowNow(State curState)
    {
        return curState == State.WorldMap;
    }
    
    public override int GetPriority()
    {
        // Adding the stage id to the base priority ranks pending boss rewards by stage id.
        return GameNotifications.PRIORITY_BOSS_REWARD + m_bossStageId;
    }

    public override GameEventSaveData GetSaveData()
    {
        GameEventSaveData savedata = base.GetSaveData();
        savedata.intData1 = m_bossStageId;
        return savedata;
    }

    public override bool RestoreFromData(GameEventSaveData dataBlock)
    {
        // Init runs first so the id and InnerInit are in place before the base class restores the
        // rest of the block.
        Init(dataBlock.intData1);
        return base.RestoreFromData(dataBlock);
    }

    public override bool StartShow()
    {
        var window = CreateRewardWindowAndAddReward();

        if (window != null)
        {
            // The window's object is passed to SetDoneShowTargetGameObject.
            SetDoneShowTargetGameObject(window.gameObject);

            var model = DependencyInjector.Resolve<BaseModel>();
            var raceChainId = model.GetById<StageMetaGrom>(m_bossStageId).raceChainId;
            var saveDataProxy = DependencyInjector.Resolve<SaveDataProxy>();
            var chapterCompletionSaveData = saveDataProxy.Get<ChapterCompletionSaveData>();
            chapterCompletionSaveData.SetRewardEventCompleted(raceChainId);

            return true;
        }
        return false;
    }

    UIBossRewardContext CreateRewardWindowAndAddReward()
    {
        var owner = CurrentContextOwner();

        if (owner != null)
        {
            var model = DependencyInjector.Resolve<BaseModel>();

            var bossStage = model.GetById<StageMetaGrom>(m_bossStageId);

            if (bossStage == null)
            {
                return null;
            }

            var rivalCar = model.QueryAll<PlayerCarMetaGrom>().Find(aCar => aCar.stageId == bossStage.id);

            if (rivalCar == null)
            {
                return null;
            }

            var window = owner.Push<UIBossRewardContext>();
            window.Link(bossStage, rivalCar);
            // The car is marked purchased as soon as the window is pushed, before the player
            // interacts with it.
            DependencyInjector.Resolve<SaveDataProxy>().Get<PlayerCarsSaveData>().SetCarPurchased(rivalCar.id, true);
            return window;
        }
        return null;
    }
}
