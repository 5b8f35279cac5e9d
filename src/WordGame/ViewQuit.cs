/*
 * Quit-confirmation view. OnAppQuit quits the application, and OnCancel removes the view's stack
 * entry and returns to the menu.
 */
using UnityEngine;

namespace Games.WordGame
{
    public class ViewQuit : UIView
    {
        public static ViewQuit instance;

        public override void Awake()
        {
            base.Awake();
            instance = this;
        }

        public override void Show()
        {
            ViewController.instance.stackUIList.Push(this);
            base.Show();
            PopUpQuit.instance.Show(true);
        }

        public override void Hide()
        {
            PopUpQuit.instance.Hide(true);
            base.Hide();
        }

        public void OnAppQuit()
        {
            Application.Quit();
        }

        public void OnCancel()
        {
            Hide();
            // This pops the entry pushed in Show, and ViewMenu.Show then pushes the menu again.
            ViewController.instance.stackUIList.Pop();
            ViewMenu.instance.Show();
        }
    }
}
