/*
 * Singleton that shows the swipe-error and other warnings in a popup for 0.6 seconds through the
 * base handler.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace Games.WordGame
{
    public class UIWarning : BasePopUphandler
    {
        public static UIWarning instance;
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
            // Set after ShowPopUP, so the text changes even when the base handler ignored the show
            // because another popup was active.
            warningText.text = text;
        }
        

    }
}
