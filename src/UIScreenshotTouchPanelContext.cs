/*
 * Checks each frame for a screenshot click. When one happens and the garage's current car is
 * purchased, it swaps the active garage panel for the screenshot mode panel.
 */
using DI;
using DynamicModels;
using SaveData;
using UI.SmallComponents;
using UnityEngine;
using Utils;

public class UIScreenshotTouchPanelContext : BaseContext
{
    ScreenshotClickChecker m_screenshotClickChecker = new ScreenshotClickChecker();

    public UIScreenshotTouchPanelContext()
    {
    }

    void Update()
    {
        if (m_screenshotClickChecker.IsClickHappenedThisFrame())
        {
            GoToScreenshotingMode();
        }

    }

    private void GoToScreenshotingMode()
    {
        CarSelection carSelection = DynamicModelManager.Get<CarSelection>();
        SaveDataProxy saveDataManager = DependencyInjector.Resolve<SaveDataProxy>();

        // Checked once for all three cases; an unpurchased car leaves the panels unchanged.
        bool isCarPurchased = saveDataManager.Get<PlayerCarsSaveData>().IsCarPurchased(carSelection.currentCarId.Value);
        
        // The cases are checked in order, and the first active panel that matches wins and ends
        // the method.
        if (owner.IsActive<UICarOverviewPanelContext>() && isCarPurchased)
        {
            owner.SubstituteMultipleAndPush<UIScreenshotingModePanelContext>(typeof(UIBottomGarageRowContext), typeof(UISelectCarContext));
            return;
        }
        if (owner.IsActive<UICarTunningPanelContext>() && isCarPurchased)
        {
            owner.SubstitutePush<UICarTunningPanelContext, UIScreenshotingModePanelContext>();
            return;
        }
        if (owner.IsActive<UICarPaintPanelContext>() && isCarPurchased)
        {
            owner.SubstitutePush<UICarPaintPanelContext, UIScreenshotingModePanelContext>();
            return;
        }
    }
}
