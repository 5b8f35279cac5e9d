using TMPro;
using UnityEngine;

namespace Games.WordGame
{
    /// <summary>
    /// The diamonds that the Inspector sets: the pay for a level, and the ranges (both ends included)
    /// that the reward pop-up and the mega level draw from.
    /// </summary>
    [System.Serializable]
    public class DiamondsData
    {
        public int level_completed_diamond_value;
        public int reward_ads_min, reward_ads_max;
        public int mega_level_min, mega_level_max;
    }

    /// <summary>
    /// The saved diamond balance, shown on diamondText. A hint costs 100 unless the free hint is set.
    /// </summary>
    public class GameCurrency : MonoBehaviour
    {
        public const int hintPrice = 100;
        public static GameCurrency instance;
        public DiamondsData diamondsData;
        public TMP_Text diamondText;

        public int Diamonds
        {
            get { return GamePlayerPrefs.GetInt(ConstantStrings.DIAMONDS, 0); }
        }

        private void Awake()
        {
            instance = this;
            Credit(0);
        }

        public void SetRandomRewardAdsDiamondValue()
        {
            GamePlayerPrefs.SetInt(ConstantStrings.REWARD_ADS_VALUE, Random.Range(diamondsData.reward_ads_min, diamondsData.reward_ads_max + 1));
        }

        public void SetRandomMegalevelDiamondValue()
        {
            GamePlayerPrefs.SetInt(ConstantStrings.MEGA_LEVEL_VALUE, Random.Range(diamondsData.mega_level_min, diamondsData.mega_level_max + 1));
        }

        public void OnRewardAdsSetDiamondsValue()
        {
            Credit(GamePlayerPrefs.GetInt(ConstantStrings.REWARD_ADS_VALUE, 0));
        }

        public void OnMegaLevelCompletedDiamondValue()
        {
            Credit(GamePlayerPrefs.GetInt(ConstantStrings.MEGA_LEVEL_VALUE, 0));
        }

        public void OnLevelCompletedDiamondValues()
        {
            Credit(diamondsData.level_completed_diamond_value);
        }

        public bool IsHintAvailaible()
        {
            return GamePlayerPrefs.GetBool(ConstantStrings.FREEHITNT, false) || Diamonds >= hintPrice;
        }

        /// <summary>
        /// Pays for one hint: with the free hint when it is set, else with 100 diamonds.
        /// </summary>
        public void SpendHint()
        {
            if (GamePlayerPrefs.GetBool(ConstantStrings.FREEHITNT, false))
            {
                GamePlayerPrefs.SetBool(ConstantStrings.FREEHITNT, false);
            }
            else
            {
                Credit(-hintPrice);
            }
        }

        void Credit(int amount)
        {
            GamePlayerPrefs.SetInt(ConstantStrings.DIAMONDS, Diamonds + amount);
            diamondText.text = Diamonds.ToString();
        }
    }
}
