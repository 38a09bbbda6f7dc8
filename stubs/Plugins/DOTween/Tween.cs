// Stand-in for the DOTween plug-in: tweens, sequences, eases and loops, advanced each frame by a hidden runner.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only four eases exist here; DOTween's Ease has many more, such as InQuad and InOutSine, so
    /// code using them does not build against this stub.
    /// </summary>
    public enum Ease
    {
        Unset,
        Linear,
        OutQuad,
        OutExpo
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public static class DOTween
    {
        private static readonly List<Tween> sTweens = new List<Tween>();
        private static TweenRunner sRunner;

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            if (sRunner == null)
            {
                sTweens.Clear();
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                sRunner = go.AddComponent<TweenRunner>();
            }
            sTweens.Add(tween);
            return tween;
        }

        internal static int Kill(object target, bool complete)
        {
            int count = 0;
            foreach (var tween in sTweens.ToArray())
            {
                if (tween.mActive && !tween.mNested && ReferenceEquals(tween.mTarget, target))
                {
                    tween.Kill(complete);
                    count++;
                }
            }
            return count;
        }

        internal static void Update(float deltaTime)
        {
            foreach (var tween in sTweens.ToArray())
            {
                if (!tween.mActive || tween.mNested)
                {
                    continue;
                }
                if (!ReferenceEquals(tween.mTarget, null) && tween.mTarget == null)
                {
                    tween.Kill();
                }
                else
                {
                    tween.Advance(deltaTime);
                }
            }
            sTweens.RemoveAll(t => !t.mActive || t.mNested);
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutExpo:
                    return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
                default:
                    return -t * (t - 2f);
            }
        }
    }

    internal class TweenRunner : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Update(Time.deltaTime);
        }
    }

    public abstract class Tween
    {
        internal float mDuration;
        internal float mPosition;
        internal int mLoops = 1;
        internal int mCompletedLoops;
        internal LoopType mLoopType;
        internal Ease mEase = Ease.OutQuad;
        internal bool mAutoKill = true;
        internal bool mPlaying = true;
        internal bool mActive = true;
        internal bool mNested;
        internal UnityEngine.Object mTarget;
        internal TweenCallback mOnComplete;

        // Applies the cycle position `to` (0..duration), coming from `from`.
        internal abstract void Goto(float from, float to);

        internal virtual void OnNewCycle()
        {
        }

        public void Kill(bool complete = false)
        {
            if (!mActive)
            {
                return;
            }
            if (complete && !IsComplete)
            {
                Finish();
            }
            mActive = false;
        }

        internal bool IsComplete
        {
            get { return mLoops >= 0 && mCompletedLoops >= mLoops; }
        }

        internal void Advance(float deltaTime)
        {
            if (!mPlaying)
            {
                return;
            }
            float to = mPosition + deltaTime;
            while (to >= mDuration)
            {
                if (mLoops >= 0 && mCompletedLoops + 1 >= mLoops)
                {
                    Finish();
                    return;
                }
                Step(mDuration);
                mCompletedLoops++;
                to -= mDuration;
                mPosition = 0;
                OnNewCycle();
                if (mDuration <= 0)
                {
                    return;
                }
            }
            Step(to);
        }

        private void Finish()
        {
            if (mLoops > 0)
            {
                mCompletedLoops = mLoops - 1;
            }
            Step(mDuration);
            mCompletedLoops++;
            mPlaying = false;
            if (mAutoKill)
            {
                mActive = false;
            }
            if (mOnComplete != null)
            {
                mOnComplete();
            }
        }

        private void Step(float to)
        {
            float from = mPosition;
            mPosition = to;
            if (mLoopType == LoopType.Yoyo && mCompletedLoops % 2 == 1)
            {
                Goto(mDuration - from, mDuration - to);
            }
            else
            {
                Goto(from, to);
            }
        }
    }

    public class Tweener : Tween
    {
        private readonly Func<Action<float>> mStartup;
        private Action<float> mApply;

        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> startup)
        {
            mTarget = target;
            mDuration = duration;
            mStartup = startup;
        }

        internal bool Started
        {
            get { return mApply != null; }
        }

        internal override void Goto(float from, float to)
        {
            if (mApply == null)
            {
                mApply = mStartup();
            }
            mApply(DOTween.Evaluate(mEase, mDuration > 0 ? Mathf.Clamp01(to / mDuration) : 1f));
        }
    }

    /// <summary>
    /// Only Append, Join and AppendCallback exist here; DOTween's Sequence also offers Insert,
    /// Prepend, AppendInterval and others.
    /// </summary>
    public sealed class Sequence : Tween
    {
        private readonly List<KeyValuePair<float, Tween>> mItems = new List<KeyValuePair<float, Tween>>();
        private readonly List<KeyValuePair<float, TweenCallback>> mEvents = new List<KeyValuePair<float, TweenCallback>>();
        private float mLastStart;
        private int mNextEvent;

        internal Sequence()
        {
            mEase = Ease.Linear;
        }

        public Sequence Append(Tween t)
        {
            return Add(mDuration, t);
        }

        public Sequence Join(Tween t)
        {
            return Add(mLastStart, t);
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            AddEvent(mDuration, callback);
            return this;
        }

        private Sequence Add(float at, Tween t)
        {
            t.mNested = true;
            mLastStart = at;
            mItems.Add(new KeyValuePair<float, Tween>(at, t));
            AddEvent(at + t.mDuration, () =>
            {
                if (t.mOnComplete != null)
                {
                    t.mOnComplete();
                }
            });
            mDuration = Math.Max(mDuration, at + t.mDuration);
            return this;
        }

        private void AddEvent(float at, TweenCallback callback)
        {
            int index = mEvents.FindLastIndex(e => e.Key <= at) + 1;
            mEvents.Insert(index, new KeyValuePair<float, TweenCallback>(at, callback));
        }

        internal override void OnNewCycle()
        {
            mNextEvent = 0;
            if (mLoopType == LoopType.Restart)
            {
                for (int i = mItems.Count - 1; i >= 0; i--)
                {
                    var tweener = mItems[i].Value as Tweener;
                    if (tweener == null || tweener.Started)
                    {
                        mItems[i].Value.Goto(0, 0);
                    }
                }
            }
        }

        internal override void Goto(float from, float to)
        {
            float low = Math.Min(from, to);
            float high = Math.Max(from, to);
            for (int n = 0; n < mItems.Count; n++)
            {
                var item = mItems[to < from ? mItems.Count - 1 - n : n];
                float start = item.Key;
                float length = item.Value.mDuration;
                if (start <= high && start + length >= low)
                {
                    item.Value.Goto(Mathf.Clamp(from - start, 0, length), Mathf.Clamp(to - start, 0, length));
                }
            }
            if (to < from)
            {
                return;
            }
            while (mNextEvent < mEvents.Count && mEvents[mNextEvent].Key <= to)
            {
                mEvents[mNextEvent++].Value();
            }
        }
    }

    /// <summary>
    /// Only ease, loops, auto-kill, OnComplete and Play exist here; DOTween also has settings such
    /// as SetDelay, SetUpdate and OnUpdate.
    /// </summary>
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.mEase = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.mLoops = loops == 0 ? 1 : loops;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.mLoopType = loopType;
            return t.SetLoops(loops);
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            t.mAutoKill = autoKillOnCompletion;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.mOnComplete = action;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            t.mPlaying = t.mActive && !t.IsComplete;
            return t;
        }
    }
}
