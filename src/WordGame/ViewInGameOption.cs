/*
 * Opens the in-game options pop-up and sends the player on to the menu, the level list or the
 * settings. Each button hides this view before it shows the next screen.
 */
using UnityEngine;

namespace Games.WordGame
{
    public class ViewInGameOption : UIView
    {
        public static ViewInGameOption instance;

        public override void Awake()
        {
            base.Awake();
            instance = this;
        }

        public override void Show()
        {
            EscapeManager.isPopUp = true;
            base.Show();
            // The profile UI is filled in before the pop-up animates in. Hide closes it without
            // animation.
            PopUpProfile.instance.SetProfileUI();
            PopUpProfile.instance.Show(true);
        }

        public override void Hide()
        {
            EscapeManager.isPopUp = false;
            base.Hide();
            PopUpProfile.instance.Hide(false);
        }

        public void OnCloseButton()
        {
            Hide();
        }

        public void OnHomeButton()
        {
            // The game UI is reset and the play screen hidden before the menu shows, so the menu
            // does not appear on top of the running level.
            GameManager.instance.ResetUI();
            ViewGame.instance.Hide();
            Hide();
            ViewMenu.instance.Show();
        }

        public void OnLevelButton()
        {
            Hide();
            ViewLevelProfile.instance.Show();
        }

        public void OnSettingButton()
        {
            Hide();
            // The settings view pushes itself onto the stack. Because ViewGame is below it,
            // ViewOption.OnClose returns to the game rather than to the menu.
            ViewController.instance.optionView.Show();
        }
    }
}
