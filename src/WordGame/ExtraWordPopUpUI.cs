/*
 * Singleton that sets the extra-word text and shows its popup for one second through the base
 * handler. The popup scales up from zero over 0.3 seconds.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace Games.WordGame
{
    public class ExtraWordPopUpUI : BasePopUphandler
    {
        public static ExtraWordPopUpUI instance;
        public TMP_Text extraWordText;
        public GameObject extraWordPopup;

        private void Awake()
        {
            instance = this;
        }

        public void ShowExtraWord(string text)
        {
            extraWordText.text = text;
            delay = 1f;
            ShowPopUP(extraWordPopup);  
            extraWordPopup.transform.DOScale(0, .3f).From();
        }   
    }
}
