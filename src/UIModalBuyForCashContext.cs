using System;
using TMPro;
using UnityEngine;

/// <summary>
/// A modal window that also shows a price in hard currency.
/// </summary>
public class UIModalBuyForCashContext : UIModalWindowContext
{
	public TextMeshProUGUI priceText;
	public GameObject currency;

	public static UIModalBuyForCashContext ShowHardWithMessage(int price, ContextOwner owner, string caption, string message, string yes, string no, Action onYes, bool hideCurrency = false)
	{
		UIModalBuyForCashContext window = owner.Push<UIModalBuyForCashContext>();
		window.Set(caption, message, yes, no, onYes, null);
		UIUtils.SetText(window.priceText, price.FormatNumber());
		UIUtils.SetActive(window.currency, !hideCurrency);
		return window;
	}
}
