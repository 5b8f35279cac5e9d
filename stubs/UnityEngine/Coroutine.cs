// Stand-in for Unity's coroutines and yield instructions: a coroutine runs at once up to its first
// yield; null waits a frame, WaitForSeconds scaled time, WaitUntil a condition, a Coroutine or an
// AsyncOperation their end, an IEnumerator runs nested.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        int frame = -1;
        float resumeAt;
        Func<bool> waiting;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal void Resume()
        {
            if (done) return;
            // Only destruction ends the coroutine here; Unity also stops every coroutine of a
            // MonoBehaviour when its GameObject is deactivated, and this stub keeps resuming it
            // while inactive.
            if (owner.destroyed) { done = true; return; }
            if (frame == Time.frameCount || Time.time < resumeAt || (waiting != null && waiting())) return;
            frame = Time.frameCount;
            waiting = null;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Engine.Report(e); done = true; return; }
                if (!more) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is WaitForSeconds w) resumeAt = Time.time + w.seconds;
                else if (y is Coroutine c) waiting = () => !c.done;
                else if (y is AsyncOperation op) waiting = () => !op.isDone;
                else if (y is CustomYieldInstruction cy) waiting = () => cy.keepWaiting;
                else if (y is IEnumerator nested) { stack.Push(nested); continue; }
                return;
            }
            done = true;
        }
    }
}
