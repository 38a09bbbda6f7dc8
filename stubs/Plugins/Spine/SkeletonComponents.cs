// Stand-in for the Spine Unity runtime: SkeletonDataAsset, and SkeletonGraphic/SkeletonAnimation components that advance their animation state each frame.
using Spine;
using UnityEngine;

namespace Spine.Unity
{
    // A `.asset` whose `animations` field holds `name=seconds` lines.
    public class SkeletonDataAsset : ScriptableObject
    {
        public string animations;

        public SkeletonData GetSkeletonData(bool quiet)
        {
            return new SkeletonData(animations);
        }
    }

    public abstract class SkeletonRenderer : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        private Skeleton mSkeleton;
        protected Spine.AnimationState mState;

        public Skeleton Skeleton
        {
            get
            {
                Initialize(false);
                return mSkeleton;
            }
        }

        public Spine.AnimationState AnimationState
        {
            get
            {
                Initialize(false);
                return mState;
            }
        }

        public virtual void Initialize(bool overwrite)
        {
            if (mState != null && !overwrite)
            {
                return;
            }
            var data = skeletonDataAsset != null ? skeletonDataAsset.GetSkeletonData(false) : new SkeletonData(null);
            mSkeleton = new Skeleton(data);
            mState = new Spine.AnimationState(data);
        }

        protected void Update()
        {
            AnimationState.Update(Time.deltaTime);
        }
    }

    public class SkeletonGraphic : SkeletonRenderer
    {
        public string startingAnimation;

        public override void Initialize(bool overwrite)
        {
            if (mState != null && !overwrite)
            {
                return;
            }
            base.Initialize(true);
            if (!string.IsNullOrEmpty(startingAnimation))
            {
                mState.SetAnimation(0, startingAnimation, false);
            }
        }
    }

    public class SkeletonAnimation : SkeletonRenderer
    {
        public string AnimationName;
        public bool loop;

        private void Start()
        {
            if (!string.IsNullOrEmpty(AnimationName))
            {
                AnimationState.SetAnimation(0, AnimationName, loop);
            }
        }
    }

    public static class SkeletonExtensions
    {
        public static void PoseWithAnimation(this Skeleton skeleton, string animationName, float time = 0f, bool loop = false)
        {
            // Only records the animation in this stub and ignores time and loop, while Spine's
            // extension applies the animation at that time to the skeleton's bones.
            skeleton.Pose = skeleton.Data.FindAnimation(animationName);
        }
    }
}
