/*
 * Level-select view. Show rebuilds the level pool before it shows the level pop-up, and Home
 * resets the game UI before it shows the main menu.
 */
using UnityEngine;

namespace Games.WordGame
{
    public class ViewLevelProfile : UIView
    {
        
        public static ViewLevelProfile instance;

        public override void Awake()
        {
            base.Awake();
            instance = this;
        }

        public override void Show()
        {
            EscapeManager.isPopUp = true;
            base.Show();
            InitLevelOnstart.instance.CreateLevelPool();
            PopUpLevel.instance.Show(true);
        }

        public override void Hide()
        {
            EscapeManager.isPopUp = false;
            // The pop-up starts its animated hide before the view itself hides.
            PopUpLevel.instance.Hide(true);
            base.Hide();
        }

        public void OnHomeButton()
        {
            GameManager.instance.ResetUI();
            Hide();
            ViewController.instance.mainMenuView.Show();
        }

        public void OnCloseButton()
        {
            Hide();
        }
    }
}
