/*
 * Info panel context whose title label can be set. SetLabelText does nothing when the label is
 * unassigned.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UI.Context;
using DI;
using Utils.UI.SmallComponents;

public class UICarInfoPanelContext : BaseContext {
    
    // components
	public Text windowTitleLabel;
    
    public void SetLabelText(string text) {
        if(windowTitleLabel != null) {
            windowTitleLabel.text = text;
        }
    }
}
