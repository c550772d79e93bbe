/*
 * Grants a reward at most once per saved state, with the rewarded flag read from and written to
 * FacebookSaveData through the injected SaveDataProxy. When the flag is clear,
 * TryGiveRewardAndShowRewardWindow builds a DropReward from fixed values, shows it in a pushed
 * UISyncRewardModalPanel, credits its actual coins and gold, sets the flag and returns true.
 * Otherwise it returns false. Reset clears the flag.
 */
using DB.Meta.SmallSerializables;
using DI;
using SaveData;
using UnityEngine;

public class FacebookSyncReward {
    public static bool rewarded {
        get  { 
            var data = DI.DependencyInjector.Resolve<SaveDataProxy>().Get<FacebookSaveData>();
            return data.rewarded;
        }

        private set{
            var proxy = DI.DependencyInjector.Resolve<SaveDataProxy>();
            var data = proxy.Get<FacebookSaveData>();
            data.SetRewardedState(value);
        } 
    }

    public static bool TryGiveRewardAndShowRewardWindow(ContextOwner owner) {
        
        if (!rewarded) {

            var reward = new DropReward(
                5000,
                10,
                0
            );
            
            var rewardWindow = owner.Push<UISyncRewardModalPanel>();
            rewardWindow.SetReward(reward);
            var moneyManager = DependencyInjector.Resolve<MoneyManager>();
            moneyManager.AddMoney(reward.actualCoins, MoneyManager.MoneyIncreasedReason.SyncReward);
            moneyManager.AddGold(reward.actualGold, MoneyManager.MoneyIncreasedReason.SyncReward);
            // The flag is set only after the window is shown and the money is credited, so any
            // later call returns false without paying again.
            rewarded = true;
            return true;

        }

        return false;
    }

    public static void Reset()
    {
        rewarded = false;
    }
}
