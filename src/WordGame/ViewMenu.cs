/*
 * Main menu view. It starts the game, and it opens the word count, settings and rating views.
 * Showing the menu pushes it onto ViewController's stack, and other views' close handlers check
 * for that entry.
 */
using DG.Tweening;
using UnityEngine;

namespace Games.WordGame
{
    public class ViewMenu : UIView
    {
        public static ViewMenu instance;
        public GameObject wordlogo;
        public GameObject playButton;

        [Header("AnimationData")]
        public float delay;
        public float strenth;
        public int vibrato;
        public float randomness;

        public bool fadeOut;

        public override void Awake()
        {
            instance = this;
            base.Awake();
        }

        public override void Show()
        {
            StartWordLogoAnimation();
            base.Show();
            // The push happens each time Show runs, so closing handlers that call Show again push
            // the menu once more after their pop.
            ViewController.instance.stackUIList.Push(this);
        }
        public override void Hide()
        {
            base.Hide();

        }
        public void OnStarGame()
        {            
            // GameStarted runs before the play screen shows, and the menu hides only after that.
            GameManager.instance.GameStarted();
            ViewGame.instance.Show();
            Hide();
            
        }
        /// <summary>
        /// These handlers leave the menu visible underneath. Each opened view pushes itself, and
        /// its close handler pops it and shows the menu again.
        /// </summary>
        public void OnTottalWords()
        {
            ViewTottalWord.instance.Show();
        }
        public void OnSetting()
        {
            ViewOption.instance.Show();
        }

        public void OnShowRating()
        {
            ViewRateNow.instance.Show();
        }


        public void StartWordLogoAnimation()
        {
        }

        
    }
}
