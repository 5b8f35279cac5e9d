/*
 * Sends analytics events to Firebase for the game modes: a plain event named after the mode when a
 * game starts, and post-score events carrying one statistic read from InventoryManager's saved
 * game data. Each scoring method names the statistic in the item-name parameter and puts its
 * value, as a string, in a parameter named after the mode.
 */
using UnityEngine;

namespace Games.Lobby
{
    public class FirebaseManager : MonoBehaviour
    {
        public static FirebaseManager instance;

        private void Awake()
        {
            instance = this;
        }

        public void SubmitGameStartedLogFireBaseEvent(GameMode mode)
        {
            // The event name is the enum member's name; for example GameMode.HappyGlass logs an
            // event called HappyGlass.
            Firebase.Analytics.FirebaseAnalytics.LogEvent(mode.ToString());
        }


        public void SubmitGamesTotalLevelCompleted(GameMode mode)
        {
            Debug.Log("logging game Total Level Completed to analytics");
            Game game = InventoryManager.instance.gameStatistitcs.GetGameData(mode);
            // Explicit cast: if GetGameData returns data that is not a LevelTypeGame for this
            // mode, an InvalidCastException is thrown and nothing is logged.
            LevelTypeGame levelTypeGame = (LevelTypeGame)game;
            Firebase.Analytics.FirebaseAnalytics.LogEvent(
                Firebase.Analytics.FirebaseAnalytics.EventPostScore,
                new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterItemName, "TotalLevelCompleted"),
                new Firebase.Analytics.Parameter(mode.ToString(), levelTypeGame.totalLevelCompleted.ToString()));
        }

        public void SubmitGamesTotalStar(GameMode mode)
        {
            Debug.Log("logging game Total stars Completed to analytics");
            Game game = InventoryManager.instance.gameStatistitcs.GetGameData(mode);
            LevelTypeGame levelTypeGame = (LevelTypeGame)game;
            Firebase.Analytics.FirebaseAnalytics.LogEvent(
                Firebase.Analytics.FirebaseAnalytics.EventPostScore,
                new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterItemName, "TotalStar"),
                new Firebase.Analytics.Parameter(mode.ToString(), levelTypeGame.totalLevelCompleted.ToString()));
        }

        public void SubmitBestScore(GameMode mode)
        {
            Debug.Log("logging game best score Completed to analytics");
            Game game = InventoryManager.instance.gameStatistitcs.GetGameData(mode);
            // Only modes whose data is a BestScoreTypeGame can use this method; others throw at
            // the cast.
            BestScoreTypeGame bestScoreTypeGame = (BestScoreTypeGame)game;
            Firebase.Analytics.FirebaseAnalytics.LogEvent(
                Firebase.Analytics.FirebaseAnalytics.EventPostScore,
                new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterItemName, "BestScore"),
                new Firebase.Analytics.Parameter(mode.ToString(), bestScoreTypeGame.bestScore.ToString()));
        }
    }
}
