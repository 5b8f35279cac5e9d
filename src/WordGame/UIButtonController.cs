/*
 * Drives the group of letter buttons. It labels the buttons from LevelManager's letters, enlarges
 * each one as it is picked, and shakes and resets all of them when a button-release event fires.
 * It also shuffles their positions. The controller subscribes to the static release event only
 * while enabled. isShuffle locks out scaling and any new shuffle until the shuffle tweens finish,
 * and button raycasts stay blocked for that time.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Games.WordGame
{
    public class UIButtonController : MonoBehaviour
    {
        public static UIButtonController instance;

        public List<UIButtonInputHandler> buttonControllers;
        public List<Transform> swipeButtonPathList;
        public Transform layoutPivotPoint;
        public float shuffleDelay = 0.5f;
        public CanvasGroup buttonLayoutCanvasGroup;
        /// <summary>
        /// True from the start of a shuffle until a shuffle sequence completes.
        /// </summary>
        public bool isShuffle;

        private Sequence _sequence;
        private void Awake()
        {
            instance = this;
        }
        private void OnEnable()
        {
            // Removed again in OnDisable so that the static event never calls into a disabled
            // controller.
            UIButtonInputHandler.OnButtonRealeased += ResetUIButtons;
        }
        private void OnDisable()
        {
            UIButtonInputHandler.OnButtonRealeased -= ResetUIButtons;
        }
        public void ResetUIButtons()
        {
            // SelectedShake checks and clears animationState. The loop that follows clears each
            // button's event and selection state.
            SelectedShake();
            for (int i = 0; i < buttonControllers.Count; i++)
            {
                buttonControllers[i].buttonEvent = Enums.ButtonEvent.init;
                buttonControllers[i].buttonState = Enums.ButtonState.unSelected;
            }
        }
        public void ResetSelectedUIButton(UIButtonInputHandler uIButtonInputHandler)
        {
            uIButtonInputHandler.buttonEvent = Enums.ButtonEvent.init;
            uIButtonInputHandler.buttonState = Enums.ButtonState.unSelected;
        }
        public void UIButtonTextSet()
        {
            // Loops over the letter count, not the button count. buttonControllers needs at least
            // that many entries, and any extra buttons keep their old text.
            for (int i = 0; i < LevelManager.instance.swipeButtonLettersArray.Length; i++)
            {
                TMPro.TextMeshProUGUI uIText = buttonControllers[i].GetComponentInChildren(typeof(TMPro.TextMeshProUGUI)) as TMPro.TextMeshProUGUI;
                uIText.text = LevelManager.instance.swipeButtonLettersArray[i].ToString();
            }
        }
        public TMPro.TMP_Text GetButtonText(UIButtonInputHandler uIButtonInputHandler)
        {
            return uIButtonInputHandler.buttonText;
        }
        public void ButtonScale(UIButtonInputHandler button)
        {
            if (!isShuffle)
            {
                button.transform.DOScale(new Vector3(1.1f, 1.1f), 0.1f).Restart();
                button.animationState = Enums.UIAnimationState.scaled;
            }
        }
        public void ResetAnimations()
        {
            for (int i = 0; i < buttonControllers.Count; i++)
            {
                buttonControllers[i].transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f);
            }
        }
        public void SelectedShake()
        {
            for (int i = 0; i < buttonControllers.Count; i++)
            {
                buttonControllers[i].transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f);
                // Only buttons that ButtonScale marked as scaled are shaken. Marking them init
                // again stops a repeated reset from shaking them twice.
                if (buttonControllers[i].animationState == Enums.UIAnimationState.scaled)
                {
                    buttonControllers[i].transform.DOShakeRotation(0.1f, new Vector3(0, 0, 150), 10, 10);
                    buttonControllers[i].animationState = Enums.UIAnimationState.init;
                }
            }
        }
        public void ShuffleButtonAnimation()
        {
            if (!isShuffle)
            {
                isShuffle = true;
                buttonLayoutCanvasGroup.blocksRaycasts = false;
                // Kill(false) stops the previous sequence without completing it, so that
                // sequence's OnComplete does not run.
                _sequence.Kill(false);
                StartCoroutine(ShuffleEffect());
            }
        }
        IEnumerator ShuffleEffect()
        {
            // GeneratePathList fills the path list with every button's transform.
            // SwipeButtonRandomPath then removes one random entry per button, so each button is
            // sent to a position some button held before the shuffle.
            GeneratePathList();
            SoundManager.instance.ShufflePlay();
            yield return new WaitForSeconds(0.1f);
            for (int i = 0; i < buttonControllers.Count; i++)
            {
                Transform swipeButtonPath = SwipeButtonRandomPath();
                // Each button gets its own sequence, and each sequence's OnComplete restores
                // input. `_sequence` keeps only the last one.
                _sequence = DOTween.Sequence().OnComplete(() =>
                {
                    isShuffle = false;
                    buttonLayoutCanvasGroup.blocksRaycasts = true;
                });
                // The two joined tweens start together at time 0: a 0.2 s move to the pivot and a
                // 0.3 s spin of 720°. Append starts after the longer one, so the 0.2 s move to the
                // target runs from 0.3 s to 0.5 s.
                _sequence.Join(buttonControllers[i].transform.DOMove(layoutPivotPoint.transform.position, 0.2f));
                _sequence.Join(buttonControllers[i].transform.DOBlendableLocalRotateBy(new Vector3(0, 0, 720), 0.3f, RotateMode.LocalAxisAdd));
                _sequence.Append(buttonControllers[i].transform.DOMove(swipeButtonPath.transform.position, 0.2f));

            }

            yield return null;
        }

        Transform SwipeButtonRandomPath()
        {
            // Removing the chosen entry keeps two buttons from getting the same target. The upper
            // bound is exclusive.
            int randomValue = UnityEngine.Random.Range(0, swipeButtonPathList.Count);
            var swipeButtonPath = swipeButtonPathList[randomValue].transform;
            swipeButtonPathList.RemoveAt(randomValue);

            return swipeButtonPath;
        }
        void GeneratePathList()
        {
            for (int i = 0; i < buttonControllers.Count; i++)
            {
                swipeButtonPathList.Add(buttonControllers[i].transform);
            }
        }


    }
}
