/*
 * A modal level-up window that shows the new level, its rewards through LevelUpRewardPanel and an
 * optional fuel-restored message with its effect. Link must run before OkButton, because OkButton
 * uses the owner stored there to remove this window. OkButton then asks ContainerUtils to check
 * for containers to open.
 */
using System.Collections.Generic;
using DB;
using DB.Meta.SmallSerializables;
using DI;
using DynamicModels;
using Localization;
using SaveData;
using UI.Context;
using UI.SmallComponents;
using UnityEngine;

public class UIPlayerLevelUpContext : BaseContext
{
    public TMPro.TextMeshProUGUI levelText;
    public LevelUpRewardPanel rewardPanel;
    public RectTransform fuelRestoredMessage;
    public AudioClip levelUpClip;

    ContextOwner m_owner;

    public override ContextPreferredOrder preferredDisplayOrder { get { return ContextPreferredOrder.ModalWindow; } }

    public override bool IsBlockingGoingBack(bool isPhysicalKey)
    {
        return true;
    }

    public override void OnActivate()
    {
        base.OnActivate();
        DependencyInjector.MakeDependenciesInjected(this);
    }

    public void Link(ContextOwner owner, int level, DropReward dropReward, List<InventoryItem> generatedItems, bool isFuelRestored)
    {
        m_owner = owner;

        UIUtils.SetText(levelText, UIUtils.IntToStringAvoidAlloc(level), true);
        rewardPanel.Link(owner, level, dropReward, generatedItems);
        // The message is hidden when fuel was not restored, so a reused window does not keep an
        // earlier state.
        fuelRestoredMessage.gameObject.SetActive(isFuelRestored);
        if (isFuelRestored)
            FuelService.PlayFuelIncrementEffect(fuelRestoredMessage);

        SoundFxManager.PlaySound(levelUpClip);
    }

    public void OkButton()
    {
        // m_owner is set only by Link; calling this first dereferences null.
        m_owner.UnsafeRemove<UIPlayerLevelUpContext>();
        ContainerUtils.CheckContainersForOpen();
    }
}
