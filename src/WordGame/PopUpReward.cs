/*
 * Shows the reward-ad diamond pop-up and plays the collect animation. Show picks a random diamond
 * amount, displays it, grants the free hint flag and refreshes the hint button. OnCollectClicked
 * hides the pop-up and runs a coroutine. The coroutine blocks game input, flies a diamond effect
 * to the target, and credits the currency only when the flight ends.
 */
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace Games.WordGame
{
    public class PopUpReward : UIPopUpMenu
    {
        /// <summary>
        /// Set in Awake to the latest instance, so other classes such as ViewGame can reach the
        /// pop-up without a reference.
        /// </summary>
        public static PopUpReward instance;
        public TMP_Text collectedDiamondText;
        public GameObject DiamondsObject;
        public GameObject DiamondEffect;
        public GameObject rootHolderObject;

        public RectTransform target;


        public override void Awake()
        {
            base.Awake();
            AnimationScript.GetInstance().SetScaleAnimation(DiamondsObject);
            instance = this;
        }

        public override void PopUpAppeared()
        {
            EscapeManager.isPopUp = true;
            base.PopUpAppeared();
        }

        public override void Hide(bool animated)
        {
            EscapeManager.isPopUp = false;
            base.Hide(animated);
        }

        public override void Show(bool animated)
        {
            // The text reads REWARD_ADS_VALUE only after SetRandomRewardAdsDiamondValue has run,
            // and shows it with a plus sign, for example "+25".
            GameCurrency.instance.SetRandomRewardAdsDiamondValue();
            collectedDiamondText.text = "+" + GamePlayerPrefs.GetInt(ConstantStrings.REWARD_ADS_VALUE, 0);
            // The flag is set before SetHintButtonUI so the button refresh sees the free hint.
            GamePlayerPrefs.SetBool(ConstantStrings.FREEHITNT, true);
            UIBottomHUD.instance.SetHintButtonUI();
            base.Show(animated);
        }

        public void OnCollectClicked()
        {
            Hide(true);
            StartCoroutine(DiamondCollectionEffectCoroutine());
        }

        /// <summary>
        /// Timeline: the effect scales up from 0 over 0.2 s, the coroutine waits 0.3 s, then the
        /// effect moves for 0.8 s, about 1.1 s in all. Game input stays blocked until the move's
        /// OnComplete runs.
        /// </summary>
        IEnumerator DiamondCollectionEffectCoroutine()
        {
            // disable UI Around the Collect Buttons
            ViewGame.instance.DisableUI();

            // Diamond effect
            GameObject diamond = Instantiate(DiamondEffect);
            // With false, the effect keeps its local layout under the holder rather than its world
            // position.
            diamond.transform.SetParent(rootHolderObject.transform, false);
            diamond.transform.DOScale(0, .20f).From();

            yield return new WaitForSeconds(.30f);

            // Diamonds are credited and input is re-enabled only in the completion callback, so
            // taps cannot reach the game while the diamond is still flying.
            diamond.transform.DOMove(target.position, .8f).OnComplete(() =>
            {
                Destroy(diamond);
                GameCurrency.instance.OnRewardAdsSetDiamondsValue();
                // Enable UI Around the Collect Buttons
                ViewGame.instance.EnableUI();
            });
            yield return null;
        }
    }
}
