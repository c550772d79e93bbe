/*
 * Supplies the skip dialog with data and actions for the selected car's delivery timer, backed by
 * the CarSelection and CarDelivery passed in. It reports the remaining timer, the gold cost, the
 * ad caption keys and the ad skip length. It applies either an ad skip or a paid gold skip.
 */
using DB.Globals;
using DI;
using DynamicModels;
using UI.Interfaces;
using UnityEngine;

namespace UI.Skips.Impl {
    public class DeliverySkipInfoProvider : ISkipInfoProvider
    {
        private CarSelection m_carSelection;
        private CarDelivery m_carDelivery;

        public DeliverySkipInfoProvider(CarSelection selection, CarDelivery delivery)
        {
            m_carSelection = selection;
            m_carDelivery = delivery;
        }

        public string SkipWithAdCaptionLocKey {
            get{ return "#ui_delivery_skip_with_ad"; }
        }

        public string SkipWithAdDescriptionLocKey {
            get{ return "#ui_delivery_skip_with_ad_desc"; }
        }

        public float GetSkipTimerValue() {
            // Requires a selected car, since currentCarId.Value is read without a check.
            return m_carDelivery.GetDeliveryTimer(m_carSelection.currentCarId.Value);
        }

        public int CalculateSkipCost() {
            return UI.Helpers.DeliverySkips.CalculateSelectedCarDeliverySkipCost(m_carSelection, m_carDelivery);
        }

        public int GetAdSkipTimeInMinutes() {
            // Whole minutes, rounded down: 150 seconds gives 2.
            return Mathf.FloorToInt(GlobalParams.instance.ads.deliverySkipTimeSec / 60.0f);
        }

        public void ProcessAdShow() {
            if(m_carSelection != null) {
                if(m_carSelection.currentCarId != null) {
                    // Only this action checks for a missing selection, and it does nothing in that
                    // case.
                    m_carDelivery.SkipDeliveryTimerWithAD(m_carSelection.currentCarId.Value);
                }
            }
        }

        public void ProcessSkipWithGold(int goldCost, MoneyManager moneyMgr) {
            // Gold is subtracted with the BoughtCar reason before the delivery timer is skipped
            // entirely.
            moneyMgr.SubGold(goldCost, MoneyManager.MoneyDecreasedReason.BoughtCar);
            m_carDelivery.SkipAllDeliveryTimer(m_carSelection.currentCarId.Value);
        }
    }
}
