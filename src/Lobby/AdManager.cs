/*
 * Gates interstitial and rewarded ad requests per game, so the mediation layer is asked to show an
 * ad only on every Nth request for that game and ad type. Each request names a GameMode. The
 * matching private counter goes up by one, and once it reaches the inspector-set totalNumberToShow
 * it is reset to 0 and MediationManager is called. Both request methods also record the mode in
 * currentMode, which GiveReward later passes to RewardSuccessful subscribers. Other scripts reach
 * the component through the static instance set in Awake, so one must exist in a loaded scene
 * before they call it.
 */
using UnityEngine;

namespace Games.Lobby
{
    /// <summary>
    /// this is per game
    /// every game can have its own set of configurations for ads
    /// total number to show will be set for every game on every ad type 
    /// whenever counter reaches this number show ad will happen
    /// after that counter will be set to 0
    /// </summary>
    [System.Serializable]
    public class AdShowStatus
    {
        /// <summary>
        /// Threshold compared with the counter after it has been incremented. A value of 0 or 1
        /// means every request shows an ad, 3 means the third, sixth and ninth requests do, and a
        /// negative value behaves like 0.
        /// </summary>
        public int totalNumberToShow = 0;
    }

    /// <summary>
    /// Counters live only in memory, so they start at 0 each time this component is created and are
    /// never saved.
    /// </summary>
    public class AdManager : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake; if more than one AdManager wakes, the last one assigned is the one every
        /// caller uses.
        /// </summary>
        public static AdManager instance;

        // these values must setup for every interstitial and rewarded ad
        public AdShowStatus hexaPuzzleInterstitial;
        /// <summary>
        /// Each field is paired with one GameMode case in ShowInterstitial; wordamentInterstitial
        /// serves GameMode.WordGame and game5Interstitial serves GameMode.TwoZeroFourEight.
        /// </summary>
        public AdShowStatus rollTheBallInterstitial;
        public AdShowStatus happyGlassInterstitial;
        public AdShowStatus wordamentInterstitial;
        public AdShowStatus game5Interstitial;
        public AdShowStatus game6Interstitial;
        public AdShowStatus game7Interstitial;
        public AdShowStatus game8Interstitial;
        public AdShowStatus lobbyInterstitial;


        // these values must setup for every interstitial and rewarded ad
        public AdShowStatus hexaPuzzleRewarded;
        /// <summary>
        /// Read by ShowRewardedAd with the same pairing: wordamentRewarded serves WordGame and
        /// game5Rewarded serves TwoZeroFourEight.
        /// </summary>
        public AdShowStatus rollTheBallRewarded;
        public AdShowStatus happyGlassRewarded;
        public AdShowStatus wordamentRewarded;
        public AdShowStatus game5Rewarded;
        public AdShowStatus game6Rewarded;
        public AdShowStatus game7Rewarded;
        public AdShowStatus game8Rewarded;

        /// <summary>
        /// Running count of interstitial requests per game since that game's last shown ad; each
        /// one returns to 0 whenever its threshold is met.
        /// </summary>
        private int hexaPuzzleInterstitialCounter;
        private int rollTheBallInterstitialCounter;
        private int happyGlassInterstitialCounter;
        private int wordGameInterstitialCounter;
        private int game5InterstitialCounter;
        private int game6InterstitialCounter;
        private int game7InterstitialCounter;
        private int game8InterstitialCounter;
        private int lobbyCounter;
        
        /// <summary>
        /// Same scheme as the interstitial counters, kept apart so rewarded requests never advance
        /// the interstitial count for the same game.
        /// </summary>
        private int hexaPuzzleRewardedCounter;
        private int rollTheBallRewardedCounter;
        private int happyGlassRewardedCounter;
        private int wordGameRewardedCounter;
        private int game5RewardedCounter;
        private int game6RewardedCounter;
        private int game7RewardedCounter;
        private int game8RewardedCounter;
     


        /// <summary>
        /// Subscribers receive the mode of the request that last went through ShowInterstitial or
        /// ShowRewardedAd.
        /// </summary>
        public delegate void RewardSuccessFulDelegate(GameMode mode);

        public event RewardSuccessFulDelegate RewardSuccessful;

        /// <summary>
        /// Overwritten by every request, including ones below the threshold and ones from
        /// ShowInterstitial, so GiveReward reports the most recent request's mode, not necessarily
        /// the mode of the ad that was actually shown.
        /// </summary>
        private GameMode currentMode;

        private void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Counts one interstitial request for the mode. Example with totalNumberToShow 3: calls
        /// one and two raise the counter to 1 and 2 and show nothing; call three reaches 3, resets
        /// it to 0 and asks MediationManager for an interstitial. A mode with no case here, such as
        /// None, only updates currentMode.
        /// </summary>
        public void ShowInterstitial(GameMode mode)
        {
            currentMode = mode;
            switch (mode)
            {
                case GameMode.HexaPuzzle:
                {
                    // The increment comes before the comparison, so the threshold counts the
                    // current request.
                    hexaPuzzleInterstitialCounter++;
                    if (hexaPuzzleInterstitialCounter >= hexaPuzzleInterstitial.totalNumberToShow)
                    {
                        // The reset runs before the mediation call, so the next cycle starts from
                        // zero whatever that call does.
                        hexaPuzzleInterstitialCounter = 0;
                        Debug.Log("show hexaPuzzle interstitialad");
                        // Goes through MediationManager's static instance, which must already be
                        // set when this runs.
                        MediationManager.instance.ShowInterstitial();
                    }

                    break;
                }
                case GameMode.RollTheBall:
                {
                    rollTheBallInterstitialCounter++;
                    if (rollTheBallInterstitialCounter >= rollTheBallInterstitial.totalNumberToShow)
                    {
                        rollTheBallInterstitialCounter = 0;
                        Debug.Log("show roll the ball interstitialad");
                        MediationManager.instance.ShowInterstitial();
                    }
                    break;
                }
                case GameMode.HappyGlass:
                {
                    happyGlassInterstitialCounter++;
                    if (happyGlassInterstitialCounter >= happyGlassInterstitial.totalNumberToShow)
                    {
                        happyGlassInterstitialCounter = 0;
                        Debug.Log("show happy glass interstitialad");
                        MediationManager.instance.ShowInterstitial();
                    }

                    break;
                }
                case GameMode.WordGame:
                {
                    wordGameInterstitialCounter++;
                    if (wordGameInterstitialCounter >= wordamentInterstitial.totalNumberToShow)
                    {
                        wordGameInterstitialCounter = 0;
                        Debug.Log("word game interstitial ad");
                        MediationManager.instance.ShowInterstitial();
                    }
                    break;
                }
                case GameMode.TwoZeroFourEight:
                {
                    game5InterstitialCounter++;
                    if (game5InterstitialCounter >= game5Interstitial.totalNumberToShow)
                    {
                        game5InterstitialCounter = 0;
                        Debug.Log("game5 interstitial ad");
                        MediationManager.instance.ShowInterstitial();
                    }
                    break;
                }
                case GameMode.Game6:
                {
                    game6InterstitialCounter++;
                    if (game6InterstitialCounter >= game6Interstitial.totalNumberToShow)
                    {
                        game6InterstitialCounter = 0;
                        Debug.Log("game6 interstitial ad");
                        MediationManager.instance.ShowInterstitial();
                    }
                    break;
                }
                case GameMode.Game7:
                {
                    game7InterstitialCounter++;
                    if (game7InterstitialCounter >= game7Interstitial.totalNumberToShow)
                    {
                        game7InterstitialCounter = 0;
                        Debug.Log("game7 interstitial ad");
                        MediationManager.instance.ShowInterstitial();
                    }
                    break;
                }
                case GameMode.Game8:
                {
                    game8InterstitialCounter++;
                    if (game8InterstitialCounter >= game8Interstitial.totalNumberToShow)
                    {
                        game8InterstitialCounter = 0;
                        Debug.Log("game8 interstitial ad");
                        MediationManager.instance.ShowInterstitial();
                    }
                    break;
                }

            }
        }

        /// <summary>
        /// Same counting as ShowInterstitial, but against the rewarded thresholds and counters and
        /// ending in ShowRewardBasedVideo; below the threshold nothing is shown for the request.
        /// </summary>
        public void ShowRewardedAd(GameMode mode)
        {
            currentMode = mode;
            switch (mode)
            {
                case GameMode.HexaPuzzle:
                {
                    hexaPuzzleRewardedCounter++;
                    if (hexaPuzzleRewardedCounter >= hexaPuzzleRewarded.totalNumberToShow)
                    {
                        hexaPuzzleRewardedCounter = 0;
                        Debug.Log("show hexaPuzzle rewardedAd");
                        MediationManager.instance.ShowRewardBasedVideo();
                    }
                    break;
                }
                case GameMode.RollTheBall:
                {
                    rollTheBallRewardedCounter++;
                    if (rollTheBallRewardedCounter >= rollTheBallRewarded.totalNumberToShow)
                    {
                        rollTheBallRewardedCounter = 0;
                        Debug.Log("show roll the ball rewardedAd");
                        MediationManager.instance.ShowRewardBasedVideo();
                    }
                    break;
                }
                case GameMode.HappyGlass:
                {
                    happyGlassRewardedCounter++;

                    if (happyGlassRewardedCounter >= happyGlassRewarded.totalNumberToShow)
                    {
                        happyGlassRewardedCounter = 0;
                        Debug.Log("show happy glass interstitialad");
                        MediationManager.instance.ShowRewardBasedVideo();
                    }
                    break;
                }
                case GameMode.WordGame:
                {
                    wordGameRewardedCounter++;

                    if (wordGameRewardedCounter >= wordamentRewarded.totalNumberToShow)
                    {
                        wordGameRewardedCounter = 0;
                        Debug.Log("word game rewarded ad");
                        MediationManager.instance.ShowRewardBasedVideo();
                    }
                    break;
                }
                case GameMode.TwoZeroFourEight:
                {
                    game5RewardedCounter++;
                
                    if (game5RewardedCounter >= game5Rewarded.totalNumberToShow)
                    {
                        game5RewardedCounter = 0;
                        Debug.Log("game5 rewarded ad");
                        MediationManager.instance.ShowRewardBasedVideo();
                    }
                    break;
                }
                case GameMode.Game6:
                {
                    game6RewardedCounter++;

                    if (game6RewardedCounter >= game6Rewarded.totalNumberToShow)
                    {
                        game6RewardedCounter = 0;
                        Debug.Log("game6 rewarded ad");
                        MediationManager.instance.ShowRewardBasedVideo();
                    }
                    break;
                }
                case GameMode.Game7:
                {
                    game7RewardedCounter++;

                    if (game7RewardedCounter >= game7Rewarded.totalNumberToShow)
                    {
                        game7RewardedCounter = 0;
                        Debug.Log("game7 rewarded ad");
                        MediationManager.instance.ShowRewardBasedVideo();
                    }
                    break;
                }
                case GameMode.Game8:
                {
                    game8RewardedCounter++;

                    if (game8RewardedCounter >= game8Rewarded.totalNumberToShow)
                    {
                        game8RewardedCounter = 0;
                        Debug.Log("game8 rewarded ad");
                        MediationManager.instance.ShowRewardBasedVideo();
                    }
                    break;
                }

            }
        }


        /// <summary>
        /// Raises RewardSuccessful with currentMode. Nothing is raised while currentMode is None,
        /// for example after GameManager.Lobby passes None to ShowInterstitial; the log line only
        /// covers the case with no subscribers.
        /// </summary>
        public void GiveReward()
        {
            // The null check skips raising an event that has no handlers, which would otherwise
            // throw a NullReferenceException.
            if (RewardSuccessful != null)
            {
                if (currentMode != GameMode.None)
                {
                    RewardSuccessful(currentMode);
                }
            }
            else
            {
                Debug.Log("reward is not assigned yet");
            }

        }



    }
}
