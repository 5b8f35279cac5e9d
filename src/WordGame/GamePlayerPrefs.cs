/*
 * Wraps Unity's PlayerPrefs for the word game, storing a bool as int 1 or 0.
 */
using UnityEngine;

namespace Games.WordGame
{
    /// <summary>
    /// PlayerPrefs with true/false kept as 1/0.
    /// </summary>
    public static class GamePlayerPrefs
    {
        public static bool GetBool(string key, bool defaultValue)
        {
            // Only a stored 1 reads as true, so a stored 2 reads as false.
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
        }

        public static void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }
    }
}
