// Stand-in for the UniRx plug-in: only the frame and time timers that PTWait turns into yield instructions.
using System;
using System.Collections;
using UnityEngine;

namespace UniRx
{
    public enum FrameCountType
    {
        Update
    }

    public static class Observable
    {
        public static IObservable<long> Timer(TimeSpan dueTime)
        {
            return new TimerObservable(() => Seconds((float)dueTime.TotalSeconds));
        }

        public static IObservable<long> TimerFrame(int dueTimeFrameCount, FrameCountType frameCountType = FrameCountType.Update)
        {
            return new TimerObservable(() => Frames(dueTimeFrameCount));
        }

        public static ObservableYieldInstruction<T> ToYieldInstruction<T>(this IObservable<T> source)
        {
            return new ObservableYieldInstruction<T>(source);
        }

        private static IEnumerator Seconds(float seconds)
        {
            for (float t = 0; t < seconds; t += Time.deltaTime)
            {
                yield return null;
            }
        }

        private static IEnumerator Frames(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                yield return null;
            }
        }
    }

    // Runs a fresh wait per subscription as a coroutine on the hidden dispatcher, then sends 0 and completes.
    internal class TimerObservable : IObservable<long>
    {
        private readonly Func<IEnumerator> mWait;

        internal TimerObservable(Func<IEnumerator> wait)
        {
            mWait = wait;
        }

        public IDisposable Subscribe(IObserver<long> observer)
        {
            return new Subscription(MainThreadDispatcher.Instance, MainThreadDispatcher.Instance.StartCoroutine(Run(observer)));
        }

        private IEnumerator Run(IObserver<long> observer)
        {
            yield return mWait();
            observer.OnNext(0);
            observer.OnCompleted();
        }

        private class Subscription : IDisposable
        {
            private readonly MonoBehaviour mHost;
            private readonly Coroutine mCoroutine;

            internal Subscription(MonoBehaviour host, Coroutine coroutine)
            {
                mHost = host;
                mCoroutine = coroutine;
            }

            public void Dispose()
            {
                if (mHost != null)
                {
                    mHost.StopCoroutine(mCoroutine);
                }
            }
        }
    }

    public class ObservableYieldInstruction<T> : CustomYieldInstruction, IObserver<T>
    {
        private bool mDone;

        public ObservableYieldInstruction(IObservable<T> source)
        {
            source.Subscribe(this);
        }

        public override bool keepWaiting
        {
            get { return !mDone; }
        }

        public void OnNext(T value)
        {
        }

        /// <summary>
        /// An error only ends the wait in this stub; UniRx's ToYieldInstruction by default rethrows
        /// it to the waiting coroutine.
        /// </summary>
        public void OnError(Exception error)
        {
            mDone = true;
        }

        public void OnCompleted()
        {
            mDone = true;
        }
    }

    internal class MainThreadDispatcher : MonoBehaviour
    {
        private static MainThreadDispatcher sInstance;

        internal static MainThreadDispatcher Instance
        {
            get
            {
                if (sInstance == null)
                {
                    var go = new GameObject("MainThreadDispatcher");
                    DontDestroyOnLoad(go);
                    sInstance = go.AddComponent<MainThreadDispatcher>();
                }
                return sInstance;
            }
        }
    }
}
