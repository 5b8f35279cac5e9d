/*
 * Drives the bottom bar's shuffle and hint buttons and their idle animations. Each click starts a
 * coroutine that disables the game view's UI and clears its own allow flag, so repeated clicks are
 * ignored, then runs the action, waits and restores both. A hint runs only when the currency
 * reports one available, the level is unfinished and no line hit is counted; if no hint is
 * available on an unfinished level, the in-app view opens instead. The hint label is set in Awake
 * and the animations start in Start.
 */
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace Games.WordGame
{
    /*
     * Handle the shuffle and hint button
     */
    public class UIBottomHUD : MonoBehaviour
    {
        public static UIBottomHUD instance;
        private int length;

        //Length of the Word and from the word we will extract the letter 
        private int index;

        public bool isAllowed = true;
        public bool isShuffleAllowed = true;

        public TMP_Text hintButtonText;
        public GameObject diamondObject;

        [Header("Animation SetUp")] public GameObject shadow;
        public GameObject bulbImage;
        public GameObject shuffleImage;

        public float delay;
        public float value;
        public RotateMode rotateMode;
        public LoopType loopType;

        private void Awake()
        {
            instance = this;
            SetHintButtonUI();
        }

        private void Start()
        {
            StartBottomHUDAnimation();
        }

        public void OnShuffleButton()
        {
            if (isShuffleAllowed)
            {
                StartCoroutine(ShuffleButtonCoroutine());
            }
        }

        IEnumerator ShuffleButtonCoroutine()
        {
            ViewGame.instance.DisableUI();
            isShuffleAllowed = false;
            UIButtonController.instance.ShuffleButtonAnimation();
            // The half-second wait keeps the shuffle flag and the view's UI locked while the
            // shuffle animation plays, so a second click during it is dropped.
            yield return new WaitForSeconds(.5f);
            isShuffleAllowed = true;
            ViewGame.instance.EnableUI();
        }

        public void OnHintButton()
        {
            if (isAllowed)
            {
                StartCoroutine(HintButtonCoroutine());
            }
        }

        IEnumerator HintButtonCoroutine()
        {
            if (GameCurrency.instance.IsHintAvailaible() && !LevelManager.instance.isLevelCompeleted &&
                UILineDrawScript.instance.lineHitCount == 0)
            {
                // The pop-up flag, disabled UI and cleared allow flag stay set for the full
                // 1.5-second hint reveal and are restored together afterward.
                EscapeManager.isPopUp = true;
                ViewGame.instance.DisableUI();
                isAllowed = false;
                ComplimentUI.instance.isComplimentShow = false;
                //Store Index of first not empty word
                index = LevelManager.instance.HintIndex();
                //Store Length of the word and run for loop
                length = LevelManager.instance.answerWordList[index].Length;
                WordUIView.instance.ShowHint(index, length);
                yield return new WaitForSeconds(1.5f);
                isAllowed = true;
                EscapeManager.isPopUp = false;
                ViewGame.instance.EnableUI();
            }
            else if (!GameCurrency.instance.IsHintAvailaible() && !LevelManager.instance.isLevelCompeleted)
            {
                // This branch runs only when no hint is available and the level is unfinished;
                // with hints available but a nonzero line hit count, the coroutine does nothing.
                ViewInApp.instance.Show();
            }

            yield return null;
        }

        public void SetHintButtonUI()
        {
            // The label reflects the stored free-hint flag only at the time of the call, so it is
            // set from Awake and must be called again after that flag or the price changes.
            if (GamePlayerPrefs.GetBool(ConstantStrings.FREEHITNT, false))
            {
                hintButtonText.text = "free";
                diamondObject.SetActive(false);
            }
            else
            {
                hintButtonText.text = GameCurrency.hintPrice.ToString();
                diamondObject.SetActive(true);
            }
        }

        public void StopBottomHudAnimations()
        {
            // The shuffle image is paused and resumed too, although StartBottomHUDAnimation sets
            // tweens only on the bulb and the shadow.
            bulbImage.transform.DOPause();
            shadow.transform.DOPause();
            shuffleImage.transform.DOPause();
        }

        public void PlayBottomHudAnimations()
        {
            bulbImage.transform.DOPlay();
            shadow.transform.DOPlay();
            shuffleImage.transform.DOPlay();
        }

        // Interactive hint shuffle buttons
        public void StartBottomHUDAnimation()
        {
            AnimationScript.GetInstance().SetScaleAnimation(bulbImage);
            AnimationScript.GetInstance()
                .SetRoatateAnimation(shadow.gameObject, value, delay, rotateMode, loopType);
        }
    }
}
