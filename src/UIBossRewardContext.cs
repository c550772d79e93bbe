/*
 * A modal window that shows a race chain's boss, a description with the chain number and the won
 * car. It lets the player jump to the garage with that car preselected. Link fills the window from
 * the stage and the car. OnDeactivate clears the car, so ToGarageButton does nothing afterwards.
 */
using DB;
using DB.Meta;
using DI;
using DynamicModels;
using Localization;
using SaveData;
using UI.Context;
using UI.SmallComponents;
using UnityEngine;


public class UIBossRewardContext : BaseContext
{
    public BossAvatarImage bossImage;
    public TMPro.TextMeshProUGUI bossDescription;
    public LevelUpRewardPanel rewardPanel;
    public AudioClip levelUpClip;
    
    PlayerCarMetaGrom m_carReward;

    public override ContextPreferredOrder preferredDisplayOrder { get { return ContextPreferredOrder.ModalWindow; } }

    /// <summary>
    /// Back navigation is blocked for every call, physical key or not.
    /// </summary>
    public override bool IsBlockingGoingBack(bool isPhysicalKey)
    {
        return true;
    }

    public override void OnActivate()
    {
        base.OnActivate();
        DependencyInjector.MakeDependenciesInjected(this);
    }

    public override void OnDeactivate()
    {
        base.OnDeactivate();
        m_carReward = null;
    }

    public void Link(StageMetaGrom stage, PlayerCarMetaGrom carReward)
    {
        m_carReward = carReward;

        var model = DependencyInjector.Resolve<BaseModel>();
        var raceChain = model.GetById<RaceChainMetaGrom>(stage.raceChainId);

        rewardPanel.Link(carReward);

        bossImage.SetAvatar(raceChain.bossId);
        // The displayed number is raceChain.id + 1, so chain id 0 shows 1.
        UIUtils.SetTextLocTagFormat(bossDescription, "#ui_boss_reward_description", raceChain.id + 1);
        SoundFxManager.PlaySound(levelUpClip);
    }

    public void ToGarageButton()
    {
        // Null before Link or after deactivation, in which case the button does nothing.
        if (m_carReward != null)
        {
            DynamicModels.CarSelection.PreferStartWithCar(m_carReward.id);
            States.Change<GarageGUIState>();
        }
    }
}
