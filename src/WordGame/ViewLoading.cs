/*
 * Plays a door transition over the screen. ShowLoading shows this view and the next view right
 * away. After 0.1 s the door moves up to world y = 15 over 1 s, which reveals the next view. The
 * door then hides this view and snaps back to y = 0, ready for the next use.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace Games.WordGame
{
    public class ViewLoading : UIView
    {
        public static ViewLoading instance;

        public GameObject door;

        public override void Awake()
        {
            instance = this;
            base.Awake();
        }

        public override void Show()
        {
            base.Show();
        }

        public override void Hide()
        {
            base.Hide();
        }

        public void ShowLoading(UIView nextViewTobeShow)
        {
            Show();
            StartCoroutine(LoadingEffectCoroutine(nextViewTobeShow));
            // The next view is shown at once, beneath the door, so it is already in place when the
            // door lifts.
            nextViewTobeShow.Show();
        }

        IEnumerator LoadingEffectCoroutine(UIView nextViewTobeShow)
        {
            yield return new WaitForSeconds(.10f);

            door.transform.DOMoveY(15, 1f).OnComplete(() =>
            {
                Hide();
                // A duration of 0 puts the door back at once.
                door.transform.DOMoveY(0, 0f);
            });

            yield return new WaitForSeconds(1f);
            yield return null;
        }

    }
}
