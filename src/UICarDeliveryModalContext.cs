/*
 * Modal context showing the selected car's delivery countdown with skip options. Activation
 * injects dependencies, builds a DeliverySkipInfoProvider over CarSelection and CarDelivery,
 * checks the timer, draws once, and subscribes to timer ticks and deliveries. Deactivation
 * unsubscribes. The tutorial state machine is told of each open and close. When the selected car
 * is delivered, the modal removes itself.
 */
using UI.Skips.Impl;
using DI;
using DynamicModels;
using UI.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UICarDeliveryModalContext : UISkipContext {

    private CarSelection m_carSelection;
    private CarDelivery m_carDelivery;

    public override void OnActivate() {
        base.OnActivate();

        DependencyInjector.MakeDependenciesInjected(this);
        m_carSelection = DynamicModelManager.Get<CarSelection>();
        m_carDelivery = DynamicModelManager.Get<CarDelivery>();

        m_skip = new DeliverySkipInfoProvider(m_carSelection, m_carDelivery);

        m_carDelivery.CheckTimer();

        // Draws once right away so the subviews are filled before the first timer event arrives.
        TickUpdate(0f);

        m_carDelivery.OnCarDeliveringTimerEvent += TickUpdate;
        m_carDelivery.OnCarDeliveredEvent += OnCarDelivered;

        Tutors.TutorialHelper.GetFSM().ProcessOpen(this);
    }

    public override void OnDeactivate() {
        m_carDelivery.OnCarDeliveringTimerEvent -= TickUpdate;
        m_carDelivery.OnCarDeliveredEvent -= OnCarDelivered;

        Tutors.TutorialHelper.GetFSM().ProcessClose(this);
        base.OnDeactivate();
    }

    public override void ShowShop() {
        UIShopContext.Show(owner, DB.Meta.StoreItemType.Hard, UIShopContext.ShopEnteredReasonType.CarSkipDelivery, true);
    }

    private void OnCarDelivered(int? carId) {
        // Deliveries are ignored while no car is selected. Otherwise only the delivery of the
        // selected car closes this modal.
        if (!m_carSelection.currentCarId.HasValue) {
            return;
        }

        if (carId.Value == m_carSelection.currentCarId.Value) {
            owner.UnsafeRemove<UICarDeliveryModalContext>();
        }
    }

    private void TickUpdate(float dt) {
        UpdateSubviews(dt);
    }
}
