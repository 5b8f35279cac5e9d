using System.Collections;
using UnityEngine;

namespace Games
{
    public enum AnimationDirection
    {
        Left,
        Right,
        Top,
        Bottom
    }

    /// <summary>
    /// A screen: Show activates its object and Hide deactivates it. The animated forms slide the
    /// screen in from, or out to, the given side.
    /// </summary>
    public class UIView : MonoBehaviour
    {
        public float slideDistance = 1000;
        public float slideTime = 0.3f;

        public virtual void Awake()
        {
        }

        public virtual void Show()
        {
            gameObject.SetActive(true);
        }

        public virtual void Hide()
        {
            gameObject.SetActive(false);
        }

        public virtual void ShowAnimated(AnimationDirection sourceDirection)
        {
            Vector3 place = transform.localPosition;
            Show();
            StartCoroutine(Slide(place + Offset(sourceDirection), place, false));
        }

        public virtual void HideAnimated(AnimationDirection getAwayDirection)
        {
            Vector3 place = transform.localPosition;
            StartCoroutine(Slide(place, place + Offset(getAwayDirection), true));
        }

        Vector3 Offset(AnimationDirection direction)
        {
            switch (direction)
            {
                case AnimationDirection.Left: return new Vector3(-slideDistance, 0);
                case AnimationDirection.Right: return new Vector3(slideDistance, 0);
                case AnimationDirection.Top: return new Vector3(0, slideDistance);
                default: return new Vector3(0, -slideDistance);
            }
        }

        /// <summary>
        /// A slide out hides the screen at its end and puts it back in place for the next show.
        /// </summary>
        IEnumerator Slide(Vector3 from, Vector3 to, bool hideAtEnd)
        {
            for (float t = 0; t < slideTime; t += Time.deltaTime)
            {
                transform.localPosition = Vector3.LerpUnclamped(from, to, t / slideTime);
                yield return null;
            }
            transform.localPosition = hideAtEnd ? from : to;
            if (hideAtEnd)
            {
                Hide();
            }
        }
    }
}
