using DG.Tweening;
using UnityEngine;

namespace Games.WordGame
{
    /// <summary>
    /// The endless idle animations of buttons and lights.
    /// </summary>
    public class AnimationScript
    {
        private static AnimationScript instance;

        public static AnimationScript GetInstance()
        {
            return instance ?? (instance = new AnimationScript());
        }

        /// <summary>
        /// A pulse: the object grows by a tenth and back, over and over.
        /// </summary>
        public void SetScaleAnimation(GameObject target)
        {
            target.transform.DOScale(target.transform.localScale * 1.1f, .5f).SetLoops(-1, LoopType.Yoyo);
        }

        /// <summary>
        /// Turns the object to value degrees about z over duration seconds, over and over.
        /// </summary>
        public void SetRoatateAnimation(GameObject target, float value, float duration, RotateMode rotateMode, LoopType loopType)
        {
            target.transform.DORotate(new Vector3(0, 0, value), duration, rotateMode).SetLoops(-1, loopType);
        }
    }
}
