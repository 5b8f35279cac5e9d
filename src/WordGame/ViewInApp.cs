/*
 * Full-screen view that hosts the in-app purchase pop-up and sets the escape pop-up flag while it
 * is open. OnClose plays the click sound and then hides it.
 */
using UnityEngine;

namespace Games.WordGame
{
    public class ViewInApp : UIView
    {
        public static ViewInApp instance;

        public override void Awake()
        {
            base.Awake();
            instance = this;
        }

        public override void Show()
        {
            EscapeManager.isPopUp = true;
            base.Show();
            PopUPIAP.instance.Show(true);
        }

        public override void Hide()
        {            
            EscapeManager.isPopUp = false;
            base.Hide();
            PopUPIAP.instance.Hide(true);
        }

        public void OnClose()
        {
            SoundManager.instance.ClickPlay();
            Hide();
        }
    }
}
