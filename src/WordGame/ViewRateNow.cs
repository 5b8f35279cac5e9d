using UnityEngine;
using TMPro;
namespace Games.WordGame
{
    /// <summary>
    /// Rate-the-app view. Show pushes it and opens its pop-up, the rate button opens a store page,
    /// and the later button returns to the menu.
    /// </summary>
    public class ViewRateNow : UIView
    {
        public static ViewRateNow instance;

        [Header("NAME OF THE APP")]
        public TMP_Text appNameText;

        [Header("ENTER IOS APP ID")]
        public string iOSAppID;

        public override void Awake()
        {
            instance = this;
            base.Awake();
        }

        void Start()
        {

        }

        public override void Show()
        {
            ViewController.instance.stackUIList.Push(this);
            PopUpRateUs.instance.Show(true);
            base.Show();
        }

        public override void Hide()
        {
            PopUpRateUs.instance.Hide(true);
            base.Hide();
        }

        /// <summary>
        /// The store page is built from Application.identifier, the app's own package ID.
        /// </summary>
        public void OnRateNowButtonClick()
        {
            //Android need to provide android package ID
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        }

        public void OnLaterButtonClick()
        {
            // The entry is popped and the menu shows before this view hides.
            ViewController.instance.stackUIList.Pop();
            ViewMenu.instance.Show();
            Hide();
        }
    }
}
