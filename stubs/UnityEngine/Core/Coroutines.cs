// Stand-in for the Unity engine: coroutines (Coroutine and the yield instructions) and the Invoke timers, run by the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour mOwner;
        internal IEnumerator mRoot;
        internal string mMethodName;
        internal readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        internal object mWait;
        internal int mWaitFrame;
        internal float mResumeTime;
        internal bool mDone;

        internal Coroutine()
        {
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float mSeconds;

        public WaitForSeconds(float seconds)
        {
            mSeconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    // Waits while keepWaiting is true; the coroutine runner steps it like a nested IEnumerator.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public virtual void Reset()
        {
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool mDone;
        internal float mProgress;

        public bool isDone
        {
            get { return mDone; }
        }

        public float progress
        {
            get { return mDone ? 1f : mProgress; }
        }
    }

    internal static class Coroutines
    {
        sealed class Invocation
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Due;
            public float Repeat;
        }

        static readonly List<Coroutine> sRunning = new List<Coroutine>();
        static readonly List<Invocation> sInvokes = new List<Invocation>();

        public static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine();
            c.mOwner = owner;
            c.mRoot = routine;
            c.mMethodName = methodName;
            c.mStack.Push(routine);
            sRunning.Add(c);
            Advance(c);
            return c;
        }

        // Runs the coroutine until its next real wait.
        static void Advance(Coroutine c)
        {
            c.mWait = null;
            while (!c.mDone)
            {
                IEnumerator top = c.mStack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(c);
                    return;
                }
                if (c.mDone)
                {
                    return;
                }
                if (!moved)
                {
                    c.mStack.Pop();
                    if (c.mStack.Count == 0)
                    {
                        Finish(c);
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator)
                {
                    c.mStack.Push((IEnumerator)y);
                    continue;
                }
                Coroutine other = y as Coroutine;
                if (other != null && other.mDone)
                {
                    continue;
                }
                c.mWait = y;
                c.mWaitFrame = Time.frameCount;
                if (y is WaitForSeconds)
                {
                    c.mResumeTime = Time.time + ((WaitForSeconds)y).mSeconds;
                }
                return;
            }
        }

        static void Finish(Coroutine c)
        {
            c.mDone = true;
            sRunning.Remove(c);
            foreach (Coroutine waiter in sRunning.ToArray())
            {
                if (waiter.mWait == c && !waiter.mDone)
                {
                    Advance(waiter);
                }
            }
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            object w = c.mWait;
            if (w is WaitForEndOfFrame)
            {
                return endOfFrame && Time.frameCount >= c.mWaitFrame;
            }
            if (endOfFrame || Time.frameCount <= c.mWaitFrame)
            {
                return false;
            }
            if (w is WaitForSeconds)
            {
                return Time.time >= c.mResumeTime;
            }
            if (w is Coroutine)
            {
                return ((Coroutine)w).mDone;
            }
            if (w is AsyncOperation)
            {
                return ((AsyncOperation)w).isDone;
            }
            return true;
        }

        public static void RunPhase(bool endOfFrame)
        {
            foreach (Coroutine c in sRunning.ToArray())
            {
                if (!c.mDone && Ready(c, endOfFrame))
                {
                    Advance(c);
                }
            }
        }

        public static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in sRunning.ToArray())
            {
                if (c.mOwner == (object)owner && !c.mDone && match(c))
                {
                    Finish(c);
                }
            }
        }

        public static void StopAll(MonoBehaviour owner)
        {
            Stop(owner, c => true);
        }

        public static void AddInvoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
        {
            if (Lifecycle.FindMethod(owner.GetType(), methodName, 0) == null)
            {
                Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + methodName + " couldn't be called.");
                return;
            }
            Invocation inv = new Invocation();
            inv.Owner = owner;
            inv.Method = methodName;
            inv.Due = Time.time + time;
            inv.Repeat = repeatRate;
            sInvokes.Add(inv);
        }

        public static void CancelInvokes(MonoBehaviour owner, string methodName)
        {
            sInvokes.RemoveAll(i => i.Owner == (object)owner && (methodName == null || i.Method == methodName));
        }

        public static bool IsInvoking(MonoBehaviour owner, string methodName)
        {
            return sInvokes.Exists(i => i.Owner == (object)owner && (methodName == null || i.Method == methodName));
        }

        public static void RunInvokes()
        {
            foreach (Invocation inv in sInvokes.ToArray())
            {
                if (!sInvokes.Contains(inv) || Time.time < inv.Due)
                {
                    continue;
                }
                if (inv.Repeat > 0f)
                {
                    inv.Due += inv.Repeat;
                }
                else
                {
                    sInvokes.Remove(inv);
                }
                if (inv.Owner)
                {
                    Lifecycle.Send(inv.Owner, inv.Method);
                }
            }
        }

        public static void Clear()
        {
            sRunning.Clear();
            sInvokes.Clear();
        }
    }
}
