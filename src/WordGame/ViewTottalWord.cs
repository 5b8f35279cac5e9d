/*
 * Shows the found-words list. Show pushes the view, loads the saved word list and builds the
 * scroll pool before the pop-up animates in. OnClose pops the entry, plays the click sound and
 * returns to the menu.
 */
using UnityEngine;

namespace Games.WordGame
{
    public class ViewTottalWord : UIView
    {
        public static ViewTottalWord instance;

        public override void Awake()
        {
            base.Awake();
            instance = this;
        }

        public override void Show()
        {
            base.Show();

            ViewController.instance.stackUIList.Push(this);
            // The word data is loaded before the pool is created and the pop-up is shown, so the
            // list and the count are ready when it appears.
            PopUpTottalword.instance.UpdateWordPool();
            SG.InitOnStart.instance.CreatePool();
            PopUpTottalword.instance.Show(true);
        }

        public override void Hide()
        {
            base.Hide();
            PopUpTottalword.instance.Hide(true);
        }

        public void OnClose()
        {
            ViewController.instance.stackUIList.Pop();
            SoundManager.instance.ClickPlay();
            ViewMenu.instance.Show();
            Hide();
        }

    }
}
