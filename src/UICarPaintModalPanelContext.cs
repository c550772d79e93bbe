/*
 * Paint purchase confirmation modal. The caller sets the price text and the clickBuyEvent
 * callback. Buy invokes the callback and then goes Back; Cancel only goes Back.
 */
using System;
using DI;
using DynamicModels;
using Model;
using Model.Purchases;
using TMPro;
using UI.Context;
using UI.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UICarPaintModalPanelContext : BaseContext {
    public TextMeshProUGUI modalBuyCost;
    public Action clickBuyEvent;

    [Dependency]
    private MoneyManager m_moneyManager;

    public override void OnActivate() {
        base.OnActivate();
        
        DependencyInjector.MakeDependenciesInjected(this);
    }

    public override void OnDeactivate() {
        base.OnDeactivate();
        // Cleared on deactivation so that a later opening cannot fire a stale callback.
        clickBuyEvent = null;
    }

    public void SetPrice(int price) {
       modalBuyCost.text = price.FormatNumber();
    }

    public void OnCancelClick() {
        Back();
    }

    public void OnBuyClick() {
       clickBuyEvent.Call();
       Back();
    }
}
