/*
 * Runs the level-complete popup: Show fills in the level number and diamond reward, slides the
 * panels in, and marks a popup as open until Hide. On a first clear of every fifth level, a 5x
 * button appears. The rewarded-ad callback, or the multiply methods, then count the displayed
 * diamonds up to the new total and store it. The shared reward field must be set before the
 * count-up coroutine starts, because the coroutine writes that field, not its own end value, as
 * the final result.
 */
using DG.Tweening;
using Games.Lobby;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Games.WordGame
{
    public class ViewGameOver : UIView
    {
        public static ViewGameOver instance;
        public GameObject winLight;

        public GameObject TopHUd;
        public GameObject button;
        public GameObject star;
        public TMP_Text levelClearText;
        public GameObject get5xButton;
        public GameObject CollectedDiamond;
        public CanvasGroup levelCanvasGroup;
        public TMP_Text levelCompletedDiamondText;

        public GameObject LevelObject;

        [Header("Animation Data")]
        public float delay;
        public float strenth;
        public int vibrato;
        public float randomness;
        public bool fadeOut;

        private Sequence _sequence;
        public int reward;
        public bool isOneHint;
        public override void Awake()
        {
            // The static instance is assigned before base.Awake runs, so other code can reach this
            // view from its first frame.
            instance = this;

            base.Awake();
            // Infinite yoyo loop: the star grows to 1.2 scale over 0.5 s, then shrinks back, for
            // as long as the object lives.
            star.transform.DOScale(1.2f, 0.5f).SetLoops(-1, LoopType.Yoyo);
            AnimationScript.GetInstance().SetRoatateAnimation(winLight, -360, 10, RotateMode.FastBeyond360, LoopType.Yoyo);
        }

        public override void Show()
        {
            EscapeManager.isPopUp = true;
            levelCanvasGroup.DOFade(1f, .5f);
            // The texts and button visibility are set before base.Show, so the first visible frame
            // already shows the right reward.
            SetLevelCompletedUI();
            base.Show();
            SetAnimation();
            SoundManager.instance.WiningSoundPlay();
        }

        public override void Hide()
        {
            ResetAnimation();
            base.Hide();
            EscapeManager.isPopUp = false;
        }
        public void SetAnimation()
        {
            // Join on the empty sequence starts the HUD at time 0, and each Append waits for the
            // previous tween. The HUD slides in from Y = strenth over delay seconds, then the
            // button from X = -1000, then the 5x button from X = 1000, each over 0.3 s.
            _sequence = DOTween.Sequence();
            _sequence.Join(TopHUd.transform.DOLocalMoveY(strenth, delay).From());
            _sequence.Append(button.transform.DOLocalMoveX(-1000, 0.3f).From());
            _sequence.Append(get5xButton.transform.DOLocalMoveX(1000, 0.3f).From());

        }

        public void ResetAnimation()
        {
        }

        public void SetLevelCompletedUI()
        {
            // selectedLevel counts from zero, so index 4 is shown as level 5.
            levelClearText.text = (LevelManager.instance.selectedLevel + 1) + string.Empty;
            if (!LevelManager.instance.isrepeatedLevel)
            {
                CollectedDiamond.SetActive(true);
                CollectedDiamond.transform.DOScale(0f, 0.2f).From();
                // Replayed levels skip this block, so they show and grant no diamonds.
                if (!IsMegaLevel())
                {
                    levelCompletedDiamondText.text = "+ " + GameCurrency.instance.diamondsData.level_completed_diamond_value;
                    get5xButton.SetActive(false);
                    GameCurrency.instance.OnLevelCompletedDiamondValues();

                }
                else
                {
                    GameCurrency.instance.SetRandomMegalevelDiamondValue();
                    get5xButton.SetActive(true);
                    // MEGA_LEVEL_VALUE is read after SetRandomMegalevelDiamondValue runs, so the
                    // text shows whatever value stands after that call.
                    levelCompletedDiamondText.text = "+ " + GamePlayerPrefs.GetInt(ConstantStrings.MEGA_LEVEL_VALUE, 0);

                }
            }
            else
            {
                CollectedDiamond.SetActive(false);
                get5xButton.SetActive(false);
            }
        }
        public void OnRewardMultiply()
        {
            get5xButton.SetActive(false);
            // Example: a stored value of 40 gives a reward of 200, and the text counts +40, +42 …
            // +200.
            reward = GamePlayerPrefs.GetInt(ConstantStrings.MEGA_LEVEL_VALUE, 0) * 5;
            StartCoroutine(DimondTextEffectCoroutine(GamePlayerPrefs.GetInt(ConstantStrings.MEGA_LEVEL_VALUE, 0), reward));

        }

        public bool IsMegaLevel()
        {
            // True for level numbers 5, 10, 15 and so on, which are selectedLevel 4, 9, 14 and so
            // on.
            if ((LevelManager.instance.selectedLevel + 1) % 5 == 0)
            {
                return true;
            }
            return false;
        }
        public void SetUIAfterRewardMultiply()
        {
            get5xButton.SetActive(false);
            reward = GamePlayerPrefs.GetInt(ConstantStrings.MEGA_LEVEL_VALUE, 0) * 5;
            StartCoroutine(DimondTextEffectCoroutine(GamePlayerPrefs.GetInt(ConstantStrings.MEGA_LEVEL_VALUE, 0), reward));

        }
        public void FreeVideoInfo()
        {
            // The flag is set before the ad is requested, so the RewardSuccessful callback takes
            // the flat-100 branch.
            isOneHint = true;
            AdManager.instance.ShowRewardedAd(GameMode.WordGame);
        }

        public IEnumerator DimondTextEffectCoroutine(int from, int to)
        {

            // Steps by 2, one value per frame, and is skipped entirely when from exceeds to.
            for (int i = from; i <= to; i += 2)
            {

                levelCompletedDiamondText.text = "+ " + i;
                yield return new WaitUntil(() => i <= to);
            }
            // The loop can stop one short: 31 × 5 = 155 ends the loop at 153. This line sets the
            // exact total before it is saved.
            levelCompletedDiamondText.text = "+ " + reward;
            GamePlayerPrefs.SetInt(ConstantStrings.MEGA_LEVEL_VALUE, reward);
            GameCurrency.instance.OnMegaLevelCompletedDiamondValue();

        }

        public void OnNextLevelButton()
        {
            SoundManager.instance.ClickPlay();
            // The level is marked complete before this view hides and the game view shows, and
            // only then is the interstitial requested.
            GameManager.instance.LevelCompleted();

            this.Hide();
            ViewGame.instance.Show();

            AdManager.instance.ShowInterstitial(GameMode.WordGame);
        }
        private void OnEnable()
        {
            // Subscribing here and unsubscribing in OnDisable keeps one handler per enabled
            // period, so a reward is not handled twice.
            AdManager.instance.RewardSuccessful += ReWarded;
        }


        private void OnDisable()
        {
            AdManager.instance.RewardSuccessful -= ReWarded;
        }

        public void ReWarded(GameMode mode)
        {
            // isOneHint is set by FreeVideoInfo and gives a flat 100 instead of the 5x amount, once.
            if (isOneHint)
            {
                isOneHint = false;
                reward = 100;
                StartCoroutine(DimondTextEffectCoroutine(GamePlayerPrefs.GetInt(ConstantStrings.MEGA_LEVEL_VALUE, 0), 100));
            }
            else
            {
                get5xButton.SetActive(false);
                reward = GamePlayerPrefs.GetInt(ConstantStrings.MEGA_LEVEL_VALUE, 0) * 5;
                StartCoroutine(DimondTextEffectCoroutine(GamePlayerPrefs.GetInt(ConstantStrings.MEGA_LEVEL_VALUE, 0), reward));
            }

        }
    }
}
