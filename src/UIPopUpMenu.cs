/*
 * Shows and hides a pop-up, scaling it linearly over animationTime seconds when asked. Subclasses
 * override the empty PopUpAppeared and PopUpDisappeared hooks to act once the change has finished.
 * The single animation field lets a new Show or Hide stop the scaling still running before
 * starting its own.
 */
using System.Collections;
using UnityEngine;

namespace Games
{
    /// <summary>
    /// A pop-up over a screen. Animated, it grows in before PopUpAppeared and shrinks away before
    /// PopUpDisappeared; otherwise both happen at once. A pop-up starts hidden.
    /// </summary>
    public class UIPopUpMenu : MonoBehaviour
    {
        public float animationTime = 0.2f;
        private Coroutine animation;

        public virtual void Awake()
        {
            gameObject.SetActive(false);
        }

        public virtual void Show(bool animated)
        {
            StopCoroutine(animation);
            gameObject.SetActive(true);
            if (animated)
            {
                animation = StartCoroutine(Scale(0, 1, PopUpAppeared));
            }
            else
            {
                transform.localScale = Vector3.one;
                PopUpAppeared();
            }
        }

        public virtual void Hide(bool animated)
        {
            StopCoroutine(animation);
            // An inactive object cannot run a coroutine, so a pop-up that is already hidden closes
            // at once instead.
            if (animated && gameObject.activeInHierarchy)
            {
                animation = StartCoroutine(Scale(1, 0, Closed));
            }
            else
            {
                Closed();
            }
        }

        void Closed()
        {
            gameObject.SetActive(false);
            // This undoes the shrink to 0, so the object is full size again if it is next
            // activated some other way than Show.
            transform.localScale = Vector3.one;
            PopUpDisappeared();
        }

        public virtual void PopUpAppeared()
        {
        }

        public virtual void PopUpDisappeared()
        {
        }

        IEnumerator Scale(float from, float to, System.Action done)
        {
            // Example: with animationTime 0.2 at 60 fps, this takes about 12 frames. The loop
            // stops before t reaches 0.2, so the assignment after it sets the exact end scale.
            // With animationTime 0 the loop is skipped entirely.
            for (float t = 0; t < animationTime; t += Time.deltaTime)
            {
                transform.localScale = Vector3.one * (from + (to - from) * t / animationTime);
                yield return null;
            }
            transform.localScale = Vector3.one * to;
            done();
        }
    }
}
