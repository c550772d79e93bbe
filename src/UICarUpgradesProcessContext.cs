/*
 * Modal upgrade list that pauses the main render while open. Link shows the count, fills the
 * panel, moves the scroll back to the start, and then shows either the scroll view or the empty
 * placeholder.
 */
using System.Collections.Generic;
using DB;
using DI;
using UI.Context;
using UnityEngine;

public class UICarUpgradesProcessContext : BaseContext
{
    public CarUpgradesPanel    itemsPanel;
    public UnityEngine.UI.ScrollRect scrollRect;
    public TMPro.TextMeshProUGUI countText;
    public GameObject          emptyPanel;
    //------------------------------------------------------------------

    public override ContextPreferredOrder preferredDisplayOrder
    {
        get { return ContextPreferredOrder.ModalWindow; }
    }

    public override bool shouldPauseMainRender
    {
        get { return true; }
    }

    public override void OnActivate()
    {
        base.OnActivate();

        DependencyInjector.MakeDependenciesInjected(this);
    }

    public void Link(List<CarServiceUpgradeInfo> upgradesInfo)
    {
        // A null list counts as zero, so the text reads 0 and the empty panel shows, but the null
        // list is still passed to the items panel.
        int upgradesCount = upgradesInfo == null ? 0 : upgradesInfo.Count;
        UIUtils.SetText(countText, upgradesCount.IntToStringAvoidAlloc(), updateIfEqual: false);

        var isEmpty = upgradesInfo == null || upgradesInfo.Count == 0;

        itemsPanel.Link(owner, upgradesInfo);
        if (scrollRect != null)
        {
            scrollRect.horizontalNormalizedPosition = 0;
        }

        UIUtils.SetActive(scrollRect, isEmpty == false);
        UIUtils.SetActive(emptyPanel, isEmpty);
    }
}
