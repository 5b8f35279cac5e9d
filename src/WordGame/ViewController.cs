/*
 * Holds references to every top-level view and a stack of visited views. Views push themselves
 * onto the stack in their Show methods, and close handlers pop it to decide where to return. Start
 * hides most views, then shows the init view through ChangeView.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Games.WordGame
{
    public class ViewController : MonoBehaviour
    {
        public static ViewController instance;
        public UIView mainMenuView, inGameView, gameOver, initView, optionView, inGameOptionView, levelProfileView, quitView, tottalwordView, extrawordView, inAppView, rateNowView;

        /// <summary>
        /// Created in Start, so views that push in their Show methods depend on Start having run
        /// first.
        /// </summary>
        public Stack<UIView> stackUIList;
        [HideInInspector] public UIView currentView;


        void Awake()
        {
            instance = this;
        }

        void Start()
        {
            // mainMenuView and initView are the only view fields not hidden here.
            stackUIList = new Stack<UIView>();
            rateNowView.Hide();
            extrawordView.Hide();
            tottalwordView.Hide();
            quitView.Hide();
            optionView.Hide();
            inGameView.Hide();
            gameOver.Hide();
            inGameOptionView.Hide();
            levelProfileView.Hide();
            inAppView.Hide();
            ChangeView(initView);
        }

        /// <summary>
        /// Hides the previous view first, so only one view changes at a time. It does not touch
        /// stackUIList.
        /// </summary>
        public void ChangeView(UIView targetView)
        {
            if (currentView != null)
            {
                currentView.Hide();
            }

            currentView = targetView;
            currentView.Show();
        }
    }
}
