using System;
using Utils;

public class UINoEnoughMoneyModalPanelContext : BaseContext
{
    public Action clickShopEvent;

    public UINoEnoughMoneyModalPanelContext()
    {
    }

    /// <summary>
    /// Click event for CancelButton on NoEnoughMoneyModalPanel
    /// </summary>
    public void OnCancelClick()
    {
        // Closing window.
        this.Back();
    }

    /// <summary>
    /// Click event for ShopButton on NoEnoughMoneyModalPanel
    /// </summary>
    public void OnShopClick()
    {
        // Closing window.
        this.Back();

        // The window is closed before the callback runs.
        if (this.clickShopEvent != null)
        {
            this.clickShopEvent();
            // The callback is cleared after it runs, so each assignment fires at most once.
            this.clickShopEvent = null;
        }
    }
}
