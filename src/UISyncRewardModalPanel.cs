/*
 * Modal-ordered panel that shows a DropReward's actual coins and gold as text. A null reward
 * leaves both fields unchanged.
 */
using DB.Meta.SmallSerializables;
using UI.Context;
using TMPro;
using UnityEngine;

public class UISyncRewardModalPanel : BaseContext{

    [Header("Bonus")]
    public TextMeshProUGUI moneyText;
    public TextMeshProUGUI goldText;

    public override ContextPreferredOrder preferredDisplayOrder {
        get {
            return ContextPreferredOrder.ModalWindow;
        }
    }

    public void SetReward(DropReward reward) {
        if (reward != null) {
            UIUtils.SetText(moneyText, reward.actualCoins.ToString());
            UIUtils.SetText(goldText, reward.actualGold.ToString());
        }
    }
}
