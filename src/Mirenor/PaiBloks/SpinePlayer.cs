/*
 * Plays Spine skeleton animations on a SkeletonGraphic found among the object's children. Init
 * loads skeleton data named after the given asset and resets the graphic. Play then starts one
 * animation on track 0 and stores a callback, which OnAnimationComplete runs when Spine reports
 * completion. Each instance allocates its own ResLoader for these loads and recycles it when the
 * object is destroyed.
 */
using System;
using Spine;
using Spine.Unity;
using UnityEngine;
using Animation = Spine.Animation;
using RalviTor.Framework;
using RalviTor.Common;

namespace Mirenor.PaiBloks
{
    public class SpinePlayer : MonoBehaviour
    {
        /// <summary>
        /// //0轨 AnimationState.SetAnimation 接收toggle键 仅播放单轨适配现用需求
        /// </summary>
        private const int AnimTrack = 0;
        /// <summary>
        /// The last animation and asset names used; ResetGraphic reloads from AssetName.
        /// </summary>
        public string AnimName;
        public string AssetName;
        private SkeletonGraphic mPrivateSkeletonGraphic;
        private Action OnAnimComplete;

        /// <summary>
        /// Looked up on first use and cached after that.
        /// </summary>
        private SkeletonGraphic mSkeletonGraphic
        {
            get
            {
                return mPrivateSkeletonGraphic ?? (mPrivateSkeletonGraphic = GetComponentInChildren<SkeletonGraphic>());
            }
        }

        private bool mIsPlaying;

        /// <summary>
        /// The asset Init last set up; passing the same name again makes Init return without
        /// reloading.
        /// </summary>
        private string mCurAssetName;

        private ResLoader mResLoader = ResLoader.Allocate();

        //1、当前状态渲染组件置空，要不最新选中组件会撕裂残留情况，实现和资源初始化加载不放在属性get里处理
        //2、当前资源释放，重新赋值资源的时候不再将动画状态重置，会有部分烘焙的动画状态存在，设置资源前将上一个资源状态先重置
        // 当且仅当切换组件时需要重新设置动画状态，页面销毁时没必要调用，而且要避免报错
        void OnDestroy()
        {
            mCurAssetName = null;
            if (mSkeletonGraphic != null && mSkeletonGraphic.AnimationState != null)
            {
                mSkeletonGraphic.skeletonDataAsset = null;
                mSkeletonGraphic.AnimationState.Complete -= OnAnimationComplete;
            }
            mResLoader.Recycle2Cache();
            mResLoader = null;
        }

        public bool IsPlaying { get { return mIsPlaying; } }
		/// <summary>
		/// 可通过设置 onComplete 参数来处理动画播放完后的逻辑
		/// </summary>
        public void Play(string animName, Action onComplete = null)
        {
            // Plays once, without looping.
            Play(animName, false, onComplete);
        }

        public void Play(bool isLoop, Action onComplete = null)
        {
            Play(AnimName, isLoop, onComplete);
        }
		/// <summary>
		/// 可通过设置 onComplete 参数来处理动画播放完后的逻辑
		/// </summary>
        public void Play(string animName, bool isLoop = false, Action onComplete = null)
        {
            // A running animation is cleared first, so only one plays at a time.
            if (mIsPlaying)
            {
                Stop();
            }
            mIsPlaying = true;
            AnimName = animName;
            // The skeleton is posed with the new animation before the graphic is shown again,
            // since Init leaves it hidden.
            mSkeletonGraphic.Skeleton.PoseWithAnimation(AnimName);
            mSkeletonGraphic.gameObject.SetActive(true);
            mSkeletonGraphic.AnimationState.SetAnimation(AnimTrack, AnimName, isLoop);
            // The callback is stored after SetAnimation and replaces any earlier one. For a
            // looping animation, Spine reports Complete at the end of each loop, so the callback
            // can run more than once.
            OnAnimComplete = onComplete;
        }

		/// <summary>
		/// 可通过设置 onComplete 参数来处理动画播放完后的逻辑
		/// </summary>
        public void Play(string assetName, string animName, bool isLoop = false, Action onComplete = null)
        {
            // Init returns early for the current asset, so repeated plays from the same asset do
            // not reload it.
            Init(assetName);
            Play(animName, isLoop, onComplete);
        }

        /// <summary>
        /// Clears every track, not only track 0, and marks playback stopped without running the
        /// callback.
        /// </summary>
        public void Stop()
        {
            mSkeletonGraphic.AnimationState.ClearTracks();
            mIsPlaying = false;
        }

        /// <summary>
        /// Reloads the skeleton data for AssetName and rebuilds the graphic with Initialize(true);
        /// Init relies on this after clearing the old asset.
        /// </summary>
        public void ResetGraphic()
        {
            mSkeletonGraphic.skeletonDataAsset = LoadAsset(AssetName);
            mSkeletonGraphic.Initialize(true);
        }

        public void Init(string assetName)
        {
            if (mCurAssetName == assetName)
            {
                return;
            }
            mCurAssetName = assetName;
            AssetName = assetName;
            // Switching assets hides the graphic and clears the old tracks and asset before
            // loading, so nothing from the previous skeleton carries into the new state.
            mSkeletonGraphic.gameObject.SetActive(false);
            if (mSkeletonGraphic.skeletonDataAsset != null)
            {
                mSkeletonGraphic.AnimationState.ClearTracks();
                mSkeletonGraphic.skeletonDataAsset = null;
            }
            mSkeletonGraphic.startingAnimation = string.Empty;
            mIsPlaying = false;
            ResetGraphic();
            // Removing before adding keeps the handler from being attached twice to the same
            // animation state.
            mSkeletonGraphic.AnimationState.Complete -= OnAnimationComplete;
            mSkeletonGraphic.AnimationState.Complete += OnAnimationComplete;
        }

        /// <summary>
        /// Runs on Spine's Complete event for this state.
        /// </summary>
        void OnAnimationComplete(TrackEntry entry)
        {
            mIsPlaying = false;
            OnAnimComplete.InvokeGracefully();
        }

        private SkeletonDataAsset LoadAsset(string assetName)
        {
            // Asset names get a _SkeletonData suffix: Init("Dog") loads Dog_SkeletonData
            // synchronously. A missing asset is logged and null is returned.
            assetName += "_SkeletonData";
            var asset = mResLoader.LoadSync<SkeletonDataAsset>(assetName);
            if (asset == null)
                { Debug.LogError("The asset is null!"); }
            return asset;
        }
    }
}
