/*
 * Grants level-up rewards when PlayerManager reports a new level. Start resolves PlayerManager,
 * subscribes to its level changes and records the minimum level. On the world map the reward is
 * granted at once. Elsewhere a flag and a state-entry handler defer it until the world map is
 * entered. Link must supply a ContextOwner for the reward popup to appear.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Command;
using DI;
using DB;
using DB.Meta;
using DB.Meta.SmallSerializables;

public class PlayerLevelUpManager : MonoBehaviour
{
    ContextOwner m_owner;
    PlayerManager m_playerManager;
    int m_minLevel;
    bool m_rewardOnWorldMap;

    void Start()
    {
        m_playerManager = DependencyInjector.Resolve<PlayerManager>();
        m_playerManager.PlayerLevelChangedEvent += OnPlayerLevelChanged;

        m_minLevel = m_playerManager.GetMinPlayerLevel();
    }

    public void Link(ContextOwner owner)
    {
        m_owner = owner;
    }

    void OnPlayerLevelChanged(int level)
    {
        // Levels at or below the minimum read at Start are ignored. With a minimum of 1, a change
        // to 1 does nothing, while a change to 2 goes on to a reward.
        if (level<=m_minLevel)
        {
            return;
        }

        if (States.current is WorldMapState)
        {
            Reward(level);
        }
        else
        {
            SetRewardOnMap(true);
        }
    }

    private void Reward(int level)
    {
        FuelService fuelService = DependencyInjector.Resolve<FuelService>();
        // Read before the grant refills it, because the popup mentions fuel only when the tank was
        // not already full.
        bool showFuelFullMessage = !fuelService.isFuelFull;

        // The command pays each level at most once and returns null when the level was already
        // rewarded or has no drop row.
        List<InventoryItem> generatedItems;
        DropReward dropReward = LevelUpRewardCommand.GrantReward(level, out generatedItems);

        // Without a linked owner the reward is still granted, but no popup is pushed.
        if (dropReward != null && m_owner != null)
        {
            UIPlayerLevelUpContext uiPlayerLevelUp = m_owner.Push<UIPlayerLevelUpContext>();
            uiPlayerLevelUp.Link(m_owner, level, dropReward, generatedItems, showFuelFullMessage);
        }
    }

    void SetRewardOnMap(bool value)
    {
        m_rewardOnWorldMap = value;
        if (m_rewardOnWorldMap)
        {
            States.onEnterToNewState += OnEnterToNewState;
        }
        else
        {
            States.onEnterToNewState -= OnEnterToNewState;
        }
    }

    void OnEnterToNewState(BaseState state)
    {
        if (state is WorldMapState)
        {
            if (m_rewardOnWorldMap)
            {
                // The half-second delay goes through Invoke by method name, so ShowReward has to
                // keep that name.
                Invoke("ShowReward", 0.5f);
            }
        }
    }

    void ShowReward()
    {
        // Clearing the flag also removes the state-entry handler, so later world map visits do not
        // repeat the reward.
        SetRewardOnMap(false);
        // Uses the level that is current at this moment, not the one from the event. Levels passed
        // in between are not rewarded by this path.
        Reward(m_playerManager.GetCurrentLevel());
    }

    public static List<int> GetAvailableCarIds(int level)
    {
        BaseModel model = DependencyInjector.Resolve<BaseModel>();
        // Keeps only visible cars at exactly the given level. Ids repeated across rows are listed
        // once, in query order.
        List<PlayerCarMetaGrom> carMetas = model.QueryAll<PlayerCarMetaGrom>().FindAll(target => target.isVisible && target.level == level);
        List<int> carIds = new List<int>();

        foreach (PlayerCarMetaGrom carMeta in carMetas)
        {
            if (!carIds.Contains(carMeta.id))
            {
                carIds.Add(carMeta.id);
            }
        }

        return carIds;
    }
}
