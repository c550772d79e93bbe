// Stand-in for the ad network behind Ads.IAdsProvider: no ads here, so a video is never ready
// and showing one answers NotReady.
using System;

namespace Ads
{
    public class UnityAdsProvider : IAdsProvider
    {
        public event Action InterstitialIsActuallyShownEvent;
        public event Action InterstitialIsFailedToLoadEvent;

        public bool IsRewardedVideoUnityAdReady() { return false; }
        public CustomAdsResult ShowRewardedVideoUnityAd(Action<CustomShowAdResult> callback) { return CustomAdsResult.NotReady; }
        public void PrepareInterstitial() { }
        public void ShowInterstitialWhenReady() { }
        public void CancelWaitingForInterstitial() { }
    }
}
