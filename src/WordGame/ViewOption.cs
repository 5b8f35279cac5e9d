using UnityEngine;

namespace Games.WordGame
{
    /// <summary>
    /// Settings view. It can be opened from the menu or from the play screen. Show pushes it onto
    /// the stack, and OnClose uses the entry below it to decide whether to show the menu again.
    /// </summary>
    public class ViewOption : UIView
    {
        public static ViewOption instance;

        public override void Awake()
        {
            base.Awake();
            instance = this;
        }

        public override void Show()
        {
            base.Show();
            ViewController.instance.stackUIList.Push(this);
            PopUpSetting.instance.Show(true);
        }

        public override void Hide()
        {
            base.Hide();
            PopUpSetting.instance.Hide(true);
        }

        public void OnClose()
        {
            // The pop comes before ViewMenu.Show, which pushes the menu again. Opened from the play
            // screen, it closes back to the game.
            ViewController.instance.stackUIList.Pop();
            SoundManager.instance.ClickPlay();
            // For example, with [menu, options] on the stack, the pop leaves the menu on top and
            // the menu is shown. With [game, options], the game is on top, so no other view is
            // shown.
            if (ViewController.instance.stackUIList.Peek() == ViewController.instance.mainMenuView)
            {
                ViewMenu.instance.Show();
            }
            Hide();
        }

        public void OnShareApp()
        {
            AppSharing.GetInstance().ShareApp(ConstantStrings.SHARE_APP_TEXT);
        }

        public void OnAppQuit()
        {
            Application.Quit();
        }
    }
}
