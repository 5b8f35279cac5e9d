/*
 * Each time the object is enabled, it saves the level score as the best if it beats the stored
 * value, shows both scores, and then picks one ad. The stored key isShowVideoAdCom rotates which
 * kind of ad is shown. It defaults to 1: 0 leads to a video and sets 1, below 2 leads to Unity Ads
 * and sets 2, and anything else leads to an interstitial and resets to 0.
 */
using UnityEngine;

namespace Games.TwoZeroFourEight
{
	public class s_gameOver : MonoBehaviour
	{
		void Start()
		{
		}


		void OnEnable()
		{
			int bestScore = PlayerPrefs.GetInt("HighScore", 0);
			// A score equal to the best is not saved again.
			if (Gameplay_Script.LevelScore > bestScore)
			{
				PlayerPrefs.SetInt("HighScore", Gameplay_Script.LevelScore);
				bestScore = Gameplay_Script.LevelScore;
			}
			// Format "#,0" groups thousands, e.g. 12345 becomes "12,345", and shows 0 as "0".
			transform.Find("txt_score").GetComponent<TextMesh>().text = Gameplay_Script.LevelScore.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
			transform.Find("txt_bestscore").GetComponent<TextMesh>().text = bestScore.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);

			if (PlayerPrefs.GetInt("isShowVideoAdCom", 1) == 0 && FrequencyManager.instance.IsVideoAvailable(true))
			{
				// When this flag is nonzero, no ad is shown and the key is left unchanged.
				if (PlayerPrefs.GetInt("isVideoAvaiable1", 0) == 0)
				{
					PlayerPrefs.SetInt("isShowVideoAdCom", 1);
					FrequencyManager.instance.ShowVideoAd(1.0f);
				}
			}
			else if (FrequencyManager.instance.IsUnityAdsAvailable() && PlayerPrefs.GetInt("isShowVideoAdCom", 1) < 2)
			{
				if (PlayerPrefs.GetInt("isUnityAdsAvaiableCom", 0) == 0)
				{
					PlayerPrefs.SetInt("isShowVideoAdCom", 2);
					FrequencyManager.instance.ShowUnityAds(0f);
				}
			}
			else
			{
				PlayerPrefs.SetInt("isShowVideoAdCom", 0);
				FrequencyManager.instance.ShowInterstitial(0.3f);
			}
		}
	}
}
