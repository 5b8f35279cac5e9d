/*
 * Exposes the most recently awakened instance statically so other code can switch the extra-word
 * notification animation on or off through the animator's isExtraNotify flag.
 */
using UnityEngine;

namespace Games.WordGame
{
    public class ExtraButtonUI : MonoBehaviour
    {
        public static ExtraButtonUI instance;
        public Animator extranotifyAnimator;

        private void Awake()
        {
            instance = this;
        }

        public void ActiveNotification()
        {
            extranotifyAnimator.SetBool("isExtraNotify", true);
        }

        public void DisableNotification()
        {
            extranotifyAnimator.SetBool("isExtraNotify", false);
        }
    }
}
