/*
 * Keeps one interstitial and one rewarded ad loaded through the Google Mobile Ads SDK, reached by
 * other code through the static instance set in Awake. Start asks for both. Each show starts the
 * next load straight away, and each load callback overwrites the stored ad. So the show methods
 * and IsRewardedVideoLoaded only ever act on what the latest callback delivered.
 */
using GoogleMobileAds.Api;
using UnityEngine;

namespace Games.Lobby
{
    /// <summary>
    /// Loads an interstitial and a rewarded video, shows them when loaded and loads the next after
    /// each. A rewarded video watched to its end gives the reward through AdManager.
    /// </summary>
    public class MediationManager : MonoBehaviour
    {
        public static MediationManager instance;
        public string interstitialAdUnitId;
        public string rewardedAdUnitId;

        private InterstitialAd interstitial;
        private RewardedAd rewardedAd;

        private void Awake()
        {
            instance = this;
        }

        void Start()
        {
            RequestInterstitial();
            RequestRewardBasedVideo();
        }

        public void RequestInterstitial()
        {
            InterstitialAd.Load(interstitialAdUnitId, new AdRequest(), (ad, error) =>
            {
                if (error != null)
                {
                    Debug.Log("interstitial failed to load: " + error.GetMessage());
                }
                // The field is overwritten even when error is set, so it takes whatever the
                // callback passed. The null checks in the show methods and IsRewardedVideoLoaded
                // are what guard its use.
                interstitial = ad;
            });
        }

        public void RequestRewardBasedVideo()
        {
            RewardedAd.Load(rewardedAdUnitId, new AdRequest(), (ad, error) =>
            {
                if (error != null)
                {
                    Debug.Log("rewarded video failed to load: " + error.GetMessage());
                }
                rewardedAd = ad;
            });
        }

        public bool IsRewardedVideoLoaded()
        {
            // Until the first load callback runs the field is null, since Start only requests the
            // ads.
            return rewardedAd != null && rewardedAd.CanShowAd();
        }

        public void ShowInterstitial()
        {
            if (interstitial != null && interstitial.CanShowAd())
            {
                interstitial.Show();
                // Until the new load's callback stores its ad, the field still holds the ad just
                // shown.
                RequestInterstitial();
            }
            else
            {
                Debug.Log("interstitial is not loaded yet");
            }
        }

        public void ShowRewardBasedVideo()
        {
            if (IsRewardedVideoLoaded())
            {
                // The reward argument is not used. The lambda only calls
                // AdManager.instance.GiveReward, so that instance must exist when the SDK calls
                // back.
                rewardedAd.Show(reward => AdManager.instance.GiveReward());
                RequestRewardBasedVideo();
            }
            else
            {
                Debug.Log("rewarded video is not loaded yet");
            }
        }
    }
}
