/*
 * A notification event that keeps chapter id, stage id and a silent flag in GameEventSaveData and
 * waits for the world map. When shown, it puts the chapter's container into the inventory, marks
 * the chapter rewarded and, unless silent, opens the container.
 */
using DI;
using SaveData;

/// <summary>
/// The reward for completing a chapter: the chapter's pre-pack container, put into the inventory
/// and, unless silent, opened on the world map.
/// </summary>
public class GameEvent_ChapterReward : GameNotifyEvent
{
    private int m_chapterId;
    private int m_stageId;
    private bool m_silent;

    public void Init(int chapterId, int stageId, bool silent)
    {
        m_chapterId = chapterId;
        m_stageId = stageId;
        m_silent = silent;
        InnerInit();
    }

    public override bool IsCanShowNow(State curState)
    {
        return curState == State.WorldMap;
    }

    public override int GetPriority()
    {
        // Example: stage 3 gives PRIORITY_BOSS_REWARD plus 3, so later stages get a larger
        // priority.
        return GameNotifications.PRIORITY_BOSS_REWARD + m_stageId;
    }

    public override GameEventSaveData GetSaveData()
    {
        GameEventSaveData savedata = base.GetSaveData();
        // The generic int and bool slots carry this event's fields; RestoreFromData reads them
        // back from the same slots.
        savedata.intData1 = m_chapterId;
        savedata.intData2 = m_stageId;
        savedata.boolData = m_silent;
        return savedata;
    }

    public override bool RestoreFromData(GameEventSaveData dataBlock)
    {
        // Going through Init means InnerInit runs for a restored event too.
        Init(dataBlock.intData1, dataBlock.intData2, dataBlock.boolData);
        return base.RestoreFromData(dataBlock);
    }

    public override bool StartShow()
    {
        var owner = CurrentContextOwner();
        if (owner == null)
        {
            // Without an owner or a container nothing is granted or marked, and false is returned.
            return false;
        }

        var container = ContainerUtils.GenerateContainerToInventory(ContainerUtils.MakePrePackContainerNameForChapter(m_chapterId));
        if (container == null)
        {
            return false;
        }

        // Marked only once the container exists in the inventory.
        DependencyInjector.Resolve<SaveDataProxy>().Get<ChapterCompletionSaveData>().SetRewardEventCompleted(m_chapterId);
        // A silent reward is granted but not opened.
        if (!m_silent)
        {
            ContainerUtils.OpenContainer(owner, container.stringId);
            // The opening context's object becomes the target of this show.
            SetDoneShowTargetGameObject(owner.Get<UIContainerOpeningContext>().gameObject);
        }

        return true;
    }
}
