/*
 * Base for skip windows. m_skip, which this class never assigns, supplies the timer, cost, ad
 * texts and skip actions, and UpdateSubviews redraws all four texts from it. ShowShop does nothing
 * here unless overridden.
 */
using System;
using DI;
using TMPro;
using UI.Interfaces;
using UnityEngine;

/// <summary>
/// Window that shows a running timer and skips it with gold or with an ad.
/// </summary>
public class UISkipContext : BaseContext
{
	public TextMeshProUGUI timerText;
	public TextMeshProUGUI skipCostText;
	public TextMeshProUGUI skipWithAdCaptionText;
	public TextMeshProUGUI skipWithAdDescriptionText;

	protected ISkipInfoProvider m_skip;

	protected void UpdateSubviews(float dt)
	{
		// Rounded up to whole seconds, so 0.4 s left shows 00:00:01 and the display reaches
		// 00:00:00 only at zero.
		timerText.text = TimeSpan.FromSeconds(Mathf.CeilToInt(m_skip.GetSkipTimerValue())).ToString(@"hh\:mm\:ss");
		skipCostText.text = m_skip.CalculateSkipCost().ToString();
		skipWithAdCaptionText.text = LocDB.Get(m_skip.SkipWithAdCaptionLocKey);
		skipWithAdDescriptionText.text = string.Format(LocDB.Get(m_skip.SkipWithAdDescriptionLocKey), m_skip.GetAdSkipTimeInMinutes());
	}

	public virtual void ShowShop()
	{
	}

	/// <summary>
	/// Without enough gold the shop opens instead.
	/// </summary>
	public void OnSkipWithGoldButton()
	{
		var moneyManager = DependencyInjector.Resolve<MoneyManager>();
		int cost = m_skip.CalculateSkipCost();
		if (moneyManager.totalGold < cost)
		{
			ShowShop();
			return;
		}
		m_skip.ProcessSkipWithGold(cost, moneyManager);
	}

	public void OnSkipWithAdButton()
	{
		var ads = DependencyInjector.Resolve<Ads.IAdsProvider>();
		if (ads.IsRewardedVideoUnityAdReady())
		{
			// Skips only when the ad finished; when no ad is ready, the button does nothing.
			ads.ShowRewardedVideoUnityAd(result => { if (result == Ads.CustomShowAdResult.Finished) m_skip.ProcessAdShow(); });
		}
	}
}
