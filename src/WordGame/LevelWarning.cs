/*
 * Singleton that shows a warning popup for 0.6 seconds through the base handler and writes the
 * given text into it.
 */
using TMPro;
using UnityEngine;

namespace Games.WordGame
{
    public class LevelWarning : BasePopUphandler
    {
        public static LevelWarning instance;
        public GameObject warningUI;
        public TMP_Text warningText;
        private void Awake()
        {
            instance = this;
        }
        public void ShowWarning(string text)
        {
            delay = .6f;
            ShowPopUP(warningUI);
            warningText.text = text;
        }
    }
}
