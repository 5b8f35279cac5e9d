/*
 * Holds the word game's PlayerPrefs keys, all prefixed WORDGAME_, along with the found-words file
 * name and the player-facing messages. Code reads these constants rather than literals, so a key
 * changed here changes it everywhere.
 */
namespace Games.WordGame
{
    /// <summary>
    /// The save keys, the found-words file and the texts that the game shows.
    /// </summary>
    public static class ConstantStrings
    {
        public const string SOUND = "WORDGAME_SOUND";
        public const string MUSIC = "WORDGAME_MUSIC";
        /// <summary>
        /// Read as a bool through GamePlayerPrefs. SpendHint clears it after one use.
        /// </summary>
        public const string FREEHITNT = "WORDGAME_FREE_HINT";
        public const string DIAMONDS = "WORDGAME_DIAMONDS";
        public const string LEVEL_REACHED = "WORDGAME_LEVEL_REACHED";
        public const string REWARD_ADS_VALUE = "WORDGAME_REWARD_ADS_VALUE";
        public const string MEGA_LEVEL_VALUE = "WORDGAME_MEGA_LEVEL_VALUE";
        /// <summary>
        /// FileUtil joins this name to the persistent data path.
        /// </summary>
        public const string TOTTAL_WORD_FILE = "wordgame_found_words.json";
        public const string SWIPE_ERROR = "Swipe across the letters to make a word";
        public const string NO_INTERNET_ERR = "No internet connection";
        public const string SHARE_APP_TEXT = "Find the words hidden in the letters with me!";
    }
}
