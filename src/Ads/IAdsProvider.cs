/*
 * Declares the ad provider contract. A rewarded video is checked for readiness and then shown with
 * a result callback. Interstitials are prepared, then shown when ready or cancelled, and report
 * through two events.
 */
using System;

namespace Ads
{
    public enum CustomAdsResult
    {
        OK = 0,
        NotReady = 1,
    }

    public interface IAdsProvider
    {
        event Action InterstitialIsActuallyShownEvent;
        event Action InterstitialIsFailedToLoadEvent;

        bool        IsRewardedVideoUnityAdReady();
        CustomAdsResult ShowRewardedVideoUnityAd(Action<CustomShowAdResult> callback);
        
        void        PrepareInterstitial();
        void        ShowInterstitialWhenReady();
        void        CancelWaitingForInterstitial();
    }
}
