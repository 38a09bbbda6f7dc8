// Stand-in for the Unity engine: AnimationClip (length from a `length=<seconds>` line), the legacy Animation with its
// AnimationStates (time runs with Time.time and is read when asked; a Once clip stops at its end) and ParticleSystem
// (playing or not; nothing is emitted).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
        /// <summary>
        /// Settable here and one second until set or read from a file, whereas Unity's
        /// AnimationClip.length is read-only and follows the clip's curves.
        /// </summary>
        public float length { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }

        internal static AnimationClip FromFile(string path)
        {
            AnimationClip clip = new AnimationClip();
            clip.name = Path.GetFileNameWithoutExtension(path);
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split(new[] { '=' }, 2);
                float seconds;
                if (parts.Length == 2 && parts[0].Trim() == "length"
                    && float.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                {
                    clip.length = seconds;
                }
            }
            return clip;
        }
    }

    public sealed class AnimationState
    {
        readonly Animation mOwner;
        bool mPlaying;
        float mStartTime;
        float mStartAt;
        float mSpeed = 1f;

        internal AnimationState(Animation owner, AnimationClip clip, string name)
        {
            mOwner = owner;
            this.clip = clip;
            this.name = name;
        }

        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        public WrapMode wrapMode { get; set; }

        public float length
        {
            get { return clip.length; }
        }

        WrapMode Mode
        {
            get
            {
                WrapMode mode = wrapMode != WrapMode.Default ? wrapMode : mOwner.wrapMode != WrapMode.Default ? mOwner.wrapMode : clip.wrapMode;
                return mode == WrapMode.Default ? WrapMode.Once : mode;
            }
        }

        float Raw
        {
            get { return mPlaying ? mStartAt + (Time.time - mStartTime) * mSpeed : mStartAt; }
        }

        // A Once clip that reached its end has stopped and rewound, as in Unity.
        void Settle()
        {
            if (mPlaying && Mode == WrapMode.Once && (mSpeed >= 0f ? Raw >= length : Raw <= 0f))
            {
                mPlaying = false;
                mStartAt = 0f;
            }
        }

        public bool enabled
        {
            get
            {
                Settle();
                return mPlaying;
            }
            set
            {
                if (value != enabled)
                {
                    mStartAt = Raw;
                    mStartTime = Time.time;
                    mPlaying = value;
                }
            }
        }

        public float speed
        {
            get { return mSpeed; }
            set
            {
                Settle();
                mStartAt = Raw;
                mStartTime = Time.time;
                mSpeed = value;
            }
        }

        public float time
        {
            get
            {
                Settle();
                float t = Raw;
                return Mode == WrapMode.ClampForever ? Math.Min(t, length) : t;
            }
            set
            {
                mStartAt = value;
                mStartTime = Time.time;
            }
        }

        public float normalizedTime
        {
            get { return length > 0f ? time / length : 0f; }
            set { time = value * length; }
        }

        internal void Start()
        {
            if (!enabled)
            {
                mStartAt = mSpeed >= 0f ? 0f : length;
            }
            mStartTime = Time.time;
            mPlaying = true;
        }

        internal void Stop()
        {
            mPlaying = false;
            mStartAt = 0f;
        }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> mStates = new List<AnimationState>();

        public AnimationClip clip { get; set; }
        public WrapMode wrapMode { get; set; }

        public AnimationState this[string name]
        {
            get { return mStates.Find(s => s.name == name); }
        }

        public bool isPlaying
        {
            get { return mStates.Exists(s => s.enabled); }
        }

        public bool IsPlaying(string name)
        {
            AnimationState state = this[name];
            return state != null && state.enabled;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            mStates.Add(new AnimationState(this, clip, newName));
        }

        public void RemoveClip(string clipName)
        {
            mStates.RemoveAll(s => s.name == clipName);
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState state = this[name];
            return state != null ? state.clip : null;
        }

        // Plays the default clip (added under its own name when it is not yet a state).
        public bool Play()
        {
            if (clip == null)
            {
                return false;
            }
            if (this[clip.name] == null)
            {
                AddClip(clip, clip.name);
            }
            return Play(clip.name);
        }

        // Stops the other states, as PlayMode.StopSameLayer does with one layer.
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (AnimationState other in mStates)
            {
                if (other != state)
                {
                    other.Stop();
                }
            }
            state.Start();
            return true;
        }

        public void Stop()
        {
            foreach (AnimationState state in mStates)
            {
                state.Stop();
            }
        }

        public void Stop(string name)
        {
            AnimationState state = this[name];
            if (state != null)
            {
                state.Stop();
            }
        }

        public IEnumerator GetEnumerator()
        {
            return mStates.GetEnumerator();
        }
    }

    public sealed class ParticleSystem : Component
    {
        bool mPlaying = true;
        bool mPaused;

        public bool isPlaying
        {
            get { return mPlaying && !mPaused; }
        }

        public bool isPaused
        {
            get { return mPaused; }
        }

        public bool isStopped
        {
            get { return !mPlaying; }
        }

        void Each(bool withChildren, Action<ParticleSystem> action)
        {
            foreach (ParticleSystem ps in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this })
            {
                action(ps);
            }
        }

        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
            Each(withChildren, ps => { ps.mPlaying = true; ps.mPaused = false; });
        }

        public void Stop()
        {
            Stop(true);
        }

        public void Stop(bool withChildren)
        {
            Each(withChildren, ps => { ps.mPlaying = false; ps.mPaused = false; });
        }

        public void Pause()
        {
            Pause(true);
        }

        public void Pause(bool withChildren)
        {
            Each(withChildren, ps => ps.mPaused = ps.mPlaying);
        }
    }
}
