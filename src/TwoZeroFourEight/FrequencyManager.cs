using System.Collections;
using UnityEngine;
using Games.Lobby;

namespace Games.TwoZeroFourEight
{
	/// <summary>
	/// The game-over ads: each is handed to the lobby's AdManager for this game after its delay.
	/// Both video calls show the rewarded video; availability is what the mediation has loaded.
	/// </summary>
	public class FrequencyManager : MonoBehaviour
	{
		public static FrequencyManager instance;

		void Awake()
		{
			instance = this;
		}

		public bool IsVideoAvailable(bool rewarded)
		{
			return MediationManager.instance.IsRewardedVideoLoaded();
		}

		public bool IsUnityAdsAvailable()
		{
			return MediationManager.instance.IsRewardedVideoLoaded();
		}

		public void ShowVideoAd(float delay)
		{
			StartCoroutine(ShowAd(delay, true));
		}

		public void ShowUnityAds(float delay)
		{
			StartCoroutine(ShowAd(delay, true));
		}

		public void ShowInterstitial(float delay)
		{
			StartCoroutine(ShowAd(delay, false));
		}

		IEnumerator ShowAd(float delay, bool video)
		{
			yield return new WaitForSeconds(delay);
			if (video)
			{
				AdManager.instance.ShowRewardedAd(GameMode.TwoZeroFourEight);
			}
			else
			{
				AdManager.instance.ShowInterstitial(GameMode.TwoZeroFourEight);
			}
		}
	}
}
