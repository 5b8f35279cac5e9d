/*
 * Runs the main play screen. It opens overlays such as options, extra words, the store and
 * rewarded ads only while the level is not completed, plays the intro animation and handles the ad
 * reward callback. Each overlay sets EscapeManager.isPopUp before it opens. Showing the view
 * pushes it onto ViewController's stack, which lets ViewOption.OnClose return here instead of to
 * the menu.
 */
using DG.Tweening;
using Games.Lobby;
using UnityEngine;

namespace Games.WordGame
{
    public class ViewGame : UIView
    {
        public static ViewGame instance;

        public CanvasGroup gameCanvasGroup;
        [Header("Animation Object")]
        public GameObject extraButton;
        public GameObject freeButton;
        public GameObject shuffleButton;
        public GameObject hintButton;
        public GameObject wordholder;
        public GameObject swipeHolder;

        /// <summary>
        /// Holds the current intro sequence, and isPlay is true while it runs.
        /// </summary>
        Sequence sequence;
        public bool isPlay = false;
        
        public override void Awake()
        {
            base.Awake();
            instance = this;
        }

        public override void Show()
        {
            GameViewAnimation();
            ViewController.instance.stackUIList.Push(this);
            base.Show();
        }

        public override void Hide()
        {
            // Any open level-exit pop-up closes together with the play screen.
            PopUpLevelExit.instance.Hide(true);
            base.Hide();
        }

        public void GoToHome()
        {
            GameManager.instance.ResetUI();
            Hide();
            ViewMenu.instance.Show();
        }

        public void ShowGameOption()
        {
            if (!LevelManager.instance.isLevelCompeleted)
            {
                EscapeManager.isPopUp = true;
                ViewInGameOption.instance.Show();
            }
        }

        public void ShowExtraWordView()
        {
            if (!LevelManager.instance.isLevelCompeleted)
            {
                EscapeManager.isPopUp = true;
                ViewExtraWord.instance.Show();
            }
        }

        public void ShowRewardeVideo()
        {
            // With no network, a warning is shown and the ad is never requested, so isPopUp stays
            // unchanged.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                //No internet
                UIWarning.instance.ShowWarning(ConstantStrings.NO_INTERNET_ERR);
                return;
            }

            if (!LevelManager.instance.isLevelCompeleted)
            {
                EscapeManager.isPopUp = true;
                AdManager.instance.ShowRewardedAd(GameMode.WordGame);
            }
        }

        public void ShowBuydiamond()
        {
            if (!LevelManager.instance.isLevelCompeleted)
            {
                EscapeManager.isPopUp = true;
                ViewInApp.instance.Show();
            }
        }

        public void ShowReward()
        {
            PopUpReward.instance.Show(true);
        }

        private void OnEnable()
        {
            // Subscribing on enable and unsubscribing on disable means a reward only reaches this
            // view while it is active, and the handler is never added twice.
            AdManager.instance.RewardSuccessful += ReWarded;
        }

        private void OnDisable()
        {
            AdManager.instance.RewardSuccessful -= ReWarded;
        }

        public void ReWarded(GameMode mode)
        {
            // The level-complete screen's free video keeps its own reward.
            if (!LevelManager.instance.isLevelCompeleted)
            {
                ShowReward();
            }
        }

        /// <summary>
        /// Turning off blocksRaycasts makes every control under the game canvas group ignore taps.
        /// PopUpReward uses the pair DisableUI and EnableUI around its diamond flight.
        /// </summary>
        public void DisableUI()
        {
            gameCanvasGroup.blocksRaycasts = false;
        }
        public void EnableUI()
        {
            gameCanvasGroup.blocksRaycasts = true;
        }
        public void GameViewAnimation()
        {
            // The guard keeps a second Show from restarting the sequence while one is still
            // playing. isPlay is cleared in OnComplete.
            if (!isPlay)
            {
                isPlay = true;

                sequence = DOTween.Sequence();

                // The three joined tweens run together for 0.4 s: the word holder scales up from
                // 0, and the swipe holder spins 720 degrees (two turns) while it scales up. Then
                // the four buttons slide in one after another from x = -1000 or 1000, in
                // alternating directions, 0.2 s each. The whole sequence lasts about 1.2 s.
                sequence.Join(wordholder.transform.DOScale(0, .40f).From())
                    .Join(swipeHolder.transform.DOBlendableLocalRotateBy(new Vector3(0, 0, 720), .40f, RotateMode.LocalAxisAdd))
                    .Join(swipeHolder.transform.DOScale(0, .40f).From())
                    .Append(extraButton.transform.DOLocalMoveX(-1000, .20f).From())
                    .Append(freeButton.transform.DOLocalMoveX(1000, .20f).From())
                    .Append(shuffleButton.transform.DOLocalMoveX(-1000, .20f).From())
                    .Append(hintButton.transform.DOLocalMoveX(1000, .20f).From())
                    .OnComplete(() => { isPlay = false; });
            }
        }
    }
}
