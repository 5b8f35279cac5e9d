/*
 * Full-screen view that hosts the extra-word pop-up and sets the escape pop-up flag while it is
 * open.
 */
using UnityEngine;

namespace Games.WordGame
{
    public class ViewExtraWord : UIView
    {
        public static ViewExtraWord instance;

        public override void Awake()
        {
            base.Awake();
            instance = this;
        }

        public override void Show()
        {
            EscapeManager.isPopUp = true;
            base.Show();
            // The pop-up's UI is updated before it animates in. Hide closes it without animation.
            PopUpExtraWord.instance.UpdatePopUpUI();
            PopUpExtraWord.instance.Show(true);
        }

        public override void Hide()
        {
            EscapeManager.isPopUp = false;
            base.Hide();
            PopUpExtraWord.instance.Hide(false);
        }

        public void OnCloseButton()
        {
            Hide();
        }
    }
}
