// Stand-in for Google Mobile Ads (GoogleMobileAds.Api) and its mediation test suite: an ad loads at
// once; a loaded ad can be shown once; a rewarded video that is shown runs to its end and raises its
// reward callback. Prints one line a call; no ad network is reached.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class LoadAdError
    {
        public string GetMessage() { return "no fill"; }
    }

    public class Reward
    {
    }

    public class InterstitialAd
    {
        protected readonly string adUnitId;
        protected bool shown;
        protected InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public static void Load(string adUnitId, AdRequest request, Action<InterstitialAd, LoadAdError> callback)
        {
            Engine.Print("Ads: interstitial loaded (" + adUnitId + ")");
            callback(new InterstitialAd(adUnitId), null);
        }
        public bool CanShowAd() { return !shown; }
        public void Show()
        {
            shown = true;
            Engine.Print("Ads: interstitial shown (" + adUnitId + ")");
        }
    }

    public class RewardedAd : InterstitialAd
    {
        RewardedAd(string adUnitId) : base(adUnitId) { }

        public static void Load(string adUnitId, AdRequest request, Action<RewardedAd, LoadAdError> callback)
        {
            Engine.Print("Ads: rewarded video loaded (" + adUnitId + ")");
            callback(new RewardedAd(adUnitId), null);
        }
        public void Show(Action<Reward> userRewardEarnedCallback)
        {
            shown = true;
            Engine.Print("Ads: rewarded video shown to its end (" + adUnitId + ")");
            userRewardEarnedCallback(new Reward());
        }
    }
}

namespace GoogleMobileAdsMediationTestSuite.Api
{
    public static class MediationTestSuite
    {
        public static void Show(string appId) { Engine.Print("Mediation test suite opened: " + appId); }
    }
}
