// Stand-in for DOTween (DG.Tweening): tweens of position, scale, rotation and alpha run for real on the
// engine's frame tick, in scaled time: From(), loops (-1 forever; Restart or Yoyo), sequences (Join,
// Append), OnComplete, pause and play by target, Kill (also on a null sequence) and Restart. A finished
// tween sets its end value exactly; the tweens of a destroyed object are dropped.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast, FastBeyond360, LocalAxisAdd }

    public abstract class Tween
    {
        internal Component target;
        internal float duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool paused, started;
        internal Action onComplete;

        /// <summary>Reads the start values, when the tween first runs.</summary>
        internal virtual void Begin() { }
        /// <summary>Sets the values at t of one loop: 0 the start, 1 the end.</summary>
        internal abstract void Apply(float t);
        internal virtual bool Dead { get { return !ReferenceEquals(target, null) && target == null; } }

        internal void Run(float t)
        {
            if (!started) { started = true; Begin(); }
            Apply(t);
        }

        /// <summary>Moves the clock on; true once the tween has ended, at its exact end value.</summary>
        internal bool Advance(float dt)
        {
            elapsed += dt;
            if (loops >= 0 && elapsed >= duration * loops)
            {
                Run(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : 1);
                return true;
            }
            float position = elapsed / duration;
            int loop = (int)position;
            Run(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - (position - loop) : position - loop);
            return false;
        }
    }

    /// <summary>A tween of one value (a number is carried in x) from where it is, or From() a given value.</summary>
    public sealed class Tweener : Tween
    {
        readonly Func<Vector3> get;
        readonly Action<Vector3> set;
        readonly Vector3 end;
        readonly bool relative;
        internal Func<float, Vector3> wave;
        Vector3 from, to;

        internal Tweener(Component target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration, bool relative)
        {
            this.target = target; this.get = get; this.set = set; this.end = end; this.duration = duration; this.relative = relative;
        }

        internal override void Begin()
        {
            from = get();
            to = relative ? from + end : end;
        }

        internal override void Apply(float t)
        {
            set(wave == null || t >= 1 ? Vector3.LerpUnclamped(from, to, t) : from + wave(t));
        }

        /// <summary>Jumps to the given value now and tweens back to the current one.</summary>
        internal void MakeFrom()
        {
            started = true;
            to = get();
            from = relative ? to + end : end;
            set(from);
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
        float lastStart;

        /// <summary>Runs the tween from where the last one added starts.</summary>
        public Sequence Join(Tween tween) { return Insert(lastStart, tween); }
        /// <summary>Runs the tween after all those added so far.</summary>
        public Sequence Append(Tween tween) { return Insert(duration, tween); }

        Sequence Insert(float at, Tween tween)
        {
            DOTween.tweens.Remove(tween);
            items.Add(new KeyValuePair<float, Tween>(at, tween));
            lastStart = at;
            duration = Math.Max(duration, at + tween.duration);
            return this;
        }

        internal override bool Dead { get { return items.Any(item => item.Value.Dead); } }

        internal override void Apply(float t)
        {
            float time = t * duration;
            foreach (var item in items)
                if (time >= item.Key)
                    item.Value.Run(t >= 1 || item.Value.duration <= 0 ? 1 : Mathf.Clamp01((time - item.Key) / item.Value.duration));
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        static DOTween() { Engine.Tick += (scaled, unscaled) => Update(scaled); }

        public static Sequence Sequence() { return Add(new Sequence()); }

        internal static T Add<T>(T tween) where T : Tween
        {
            tweens.Add(tween);
            return tween;
        }

        static void Update(float dt)
        {
            foreach (Tween tween in tweens.ToList())
            {
                if (!tweens.Contains(tween) || tween.paused) continue;
                if (tween.Dead) tweens.Remove(tween);
                else if (tween.Advance(dt)) Complete(tween);
            }
        }

        internal static void Complete(Tween tween)
        {
            tweens.Remove(tween);
            try { tween.onComplete?.Invoke(); }
            catch (Exception e) { Engine.Report(e); }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T tween, Action action) where T : Tween { tween.onComplete = action; return tween; }
        public static T SetLoops<T>(this T tween, int loops, LoopType loopType) where T : Tween { tween.loops = loops; tween.loopType = loopType; return tween; }
        public static Tweener From(this Tweener tween) { tween.MakeFrom(); return tween; }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween where it is, or at its end when complete; a null tween is left alone.</summary>
        public static void Kill(this Tween tween, bool complete = false)
        {
            if (tween == null || !DOTween.tweens.Remove(tween)) return;
            if (complete) { tween.Run(1); DOTween.Complete(tween); }
        }

        public static void Restart(this Tween tween)
        {
            tween.elapsed = 0;
            tween.paused = false;
            if (tween.started) tween.Apply(0);
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener To(Component target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration, bool relative = false)
        {
            return DOTween.Add(new Tweener(target, get, set, end, duration, relative));
        }

        static Tweener To(Component target, Func<float> get, Action<float> set, float end, float duration)
        {
            return To(target, () => new Vector3(get(), 0, 0), v => set(v.x), new Vector3(end, 0, 0), duration);
        }

        public static Tweener DOScale(this Transform t, Vector3 end, float duration) { return To(t, () => t.localScale, v => t.localScale = v, end, duration); }
        public static Tweener DOScale(this Transform t, float end, float duration) { return t.DOScale(new Vector3(end, end, end), duration); }
        public static Tweener DOMove(this Transform t, Vector3 end, float duration) { return To(t, () => t.position, v => t.position = v, end, duration); }
        public static Tweener DOMoveY(this Transform t, float end, float duration) { return To(t, () => t.position.y, y => t.position = new Vector3(t.position.x, y, t.position.z), end, duration); }
        public static Tweener DOLocalMoveX(this Transform t, float end, float duration) { return To(t, () => t.localPosition.x, x => t.localPosition.x = x, end, duration); }
        public static Tweener DOLocalMoveY(this Transform t, float end, float duration) { return To(t, () => t.localPosition.y, y => t.localPosition.y = y, end, duration); }

        /// <summary>To the given angles (LocalAxisAdd: by them); no shortest path is sought.</summary>
        public static Tweener DORotate(this Transform t, Vector3 end, float duration, RotateMode mode)
        {
            return To(t, () => t.eulerAngles, v => t.eulerAngles = v, end, duration, mode == RotateMode.LocalAxisAdd);
        }

        public static Tweener DOBlendableLocalRotateBy(this Transform t, Vector3 by, float duration, RotateMode mode)
        {
            return To(t, () => t.localEulerAngles, v => t.localEulerAngles = v, by, duration, true);
        }

        /// <summary>A damped wave around the start angles, back on them at the end (randomness is not drawn).</summary>
        public static Tweener DOShakeRotation(this Transform t, float duration, Vector3 strength, int vibrato, float randomness)
        {
            Tweener shake = To(t, () => t.localEulerAngles, v => t.localEulerAngles = v, Vector3.zero, duration, true);
            shake.wave = k => strength * ((1 - k) * (float)Math.Sin(k * vibrato * 2 * Math.PI));
            return shake;
        }

        public static Tweener DOFade(this CanvasGroup group, float end, float duration) { return To(group, () => group.alpha, a => group.alpha = a, end, duration); }

        public static void DOPause(this Transform t) { foreach (Tween tween in DOTween.tweens) if (tween.target == t) tween.paused = true; }
        public static void DOPlay(this Transform t) { foreach (Tween tween in DOTween.tweens) if (tween.target == t) tween.paused = false; }
    }
}
