// Stand-in for the Spine runtime: skeleton data as named animation lengths, and an animation state whose tracks raise Complete.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Spine
{
    public class Animation
    {
        public Animation(string name, float duration)
        {
            Name = name;
            Duration = duration;
        }

        public string Name { get; private set; }
        public float Duration { get; private set; }
    }

    // Parsed from `name=seconds` lines; an animation not listed lasts 1 s.
    public class SkeletonData
    {
        private readonly Dictionary<string, Animation> mAnimations = new Dictionary<string, Animation>();

        internal SkeletonData(string text)
        {
            foreach (var line in (text ?? string.Empty).Split(new[] { '\n', '\r', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = line.IndexOf('=');
                float seconds;
                if (eq > 0 && float.TryParse(line.Substring(eq + 1).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                {
                    string name = line.Substring(0, eq).Trim();
                    mAnimations[name] = new Animation(name, seconds);
                }
            }
        }

        public Animation FindAnimation(string animationName)
        {
            Animation animation;
            // An unlisted name yields a new 1 s animation here; Spine's FindAnimation returns
            // null, and its SetAnimation by name then throws.
            return mAnimations.TryGetValue(animationName ?? string.Empty, out animation) ? animation : new Animation(animationName, 1f);
        }
    }

    public class Skeleton
    {
        internal Skeleton(SkeletonData data)
        {
            Data = data;
        }

        public SkeletonData Data { get; private set; }
        internal Animation Pose { get; set; }
    }

    public class TrackEntry
    {
        internal TrackEntry(int trackIndex, Animation animation, bool loop)
        {
            TrackIndex = trackIndex;
            Animation = animation;
            Loop = loop;
        }

        public int TrackIndex { get; private set; }
        public Animation Animation { get; private set; }
        public bool Loop { get; private set; }
        public float TrackTime { get; internal set; }
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        public event TrackEntryDelegate Complete;

        private readonly SkeletonData mData;
        private readonly SortedDictionary<int, TrackEntry> mTracks = new SortedDictionary<int, TrackEntry>();

        internal AnimationState(SkeletonData data)
        {
            mData = data;
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var entry = new TrackEntry(trackIndex, mData.FindAnimation(animationName), loop);
            mTracks[trackIndex] = entry;
            return entry;
        }

        public void ClearTracks()
        {
            mTracks.Clear();
        }

        // Raises Complete each time a track passes the end of its animation (once, or every loop).
        public void Update(float delta)
        {
            foreach (var entry in new List<TrackEntry>(mTracks.Values))
            {
                float before = entry.TrackTime;
                float after = before + delta;
                entry.TrackTime = after;
                float duration = Math.Max(entry.Animation.Duration, 0.0001f);
                int completions = entry.Loop ? (int)(after / duration) - (int)(before / duration) : (before < duration && after >= duration ? 1 : 0);
                for (int i = 0; i < completions && Complete != null; i++)
                {
                    Complete(entry);
                }
            }
        }
    }
}
