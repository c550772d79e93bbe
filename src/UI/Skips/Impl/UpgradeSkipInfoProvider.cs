using DB.Globals;
using Prefs;
using UI.Interfaces;
using UnityEngine;

namespace UI.Skips.Impl {
    /// <summary>
    /// Supplies the skip window with the setup of an ordered upgrade; CarUpgradeService finishes
    /// the setup once its time left is 0.
    /// </summary>
    public class UpgradeSkipInfoProvider : ISkipInfoProvider
    {
        private NowInstallingUpgrade m_upgrade;

        public UpgradeSkipInfoProvider(NowInstallingUpgrade upgrade)
        {
            m_upgrade = upgrade;
        }

        public string SkipWithAdCaptionLocKey {
            get{ return "#ui_upgrade_skip_with_ad"; }
        }

        public string SkipWithAdDescriptionLocKey {
            get{ return "#ui_upgrade_skip_with_ad_desc"; }
        }

        public float GetSkipTimerValue() {
            return m_upgrade.SetupTime;
        }

        public int CalculateSkipCost() {
            return SkipFunction.CalculateSkipCost(m_upgrade.SetupTime);
        }

        /// <summary>
        /// An ad skips as much of a setup as of a delivery: the ads have one skip time.
        /// </summary>
        public int GetAdSkipTimeInMinutes() {
            return Mathf.FloorToInt(GlobalParams.instance.ads.deliverySkipTimeSec / 60.0f);
        }

        public void ProcessAdShow() {
            m_upgrade.SetupTime -= GlobalParams.instance.ads.deliverySkipTimeSec;
        }

        public void ProcessSkipWithGold(int goldCost, MoneyManager moneyMgr) {
            moneyMgr.SubGold(goldCost);
            m_upgrade.SetupTime = 0;
        }
    }
}
