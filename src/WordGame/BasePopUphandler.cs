/*
 * Shows a popup object, turns the game UI off for `delay` seconds, then turns the UI back on. It
 * then fades the canvas group to zero, hides the popup and fades the group back in. Subclasses set
 * `delay` before calling ShowPopUP.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

namespace Games.WordGame
{
    public class BasePopUphandler : MonoBehaviour
    {
        /// <summary>
        /// Static, so one flag is shared by every subclass. While any popup is in its show-and-fade
        /// cycle, every other ShowPopUP call returns without showing anything, until the fade-out
        /// callback flips the flag back.
        /// </summary>
        static bool isShow;
        public float delay;
        public CanvasGroup canvasGroup;
        public void ShowPopUP(GameObject popUP)
        {
            if (isShow)
            {
                return;
            }
            isShow = !isShow;
            StartCoroutine(ShowPopUPEffect(popUP));
        }

        IEnumerator ShowPopUPEffect(GameObject popUP)
        {
            popUP.SetActive(true);
            ViewGame.instance.DisableUI();
            yield return new WaitForSeconds(delay);
            ViewGame.instance.EnableUI(); canvasGroup.DOFade(0, .3f).OnComplete(() => {
                popUP.SetActive(false);
                canvasGroup.DOFade(1, .2f);
                isShow = !isShow;
            });



        }

    }
}
