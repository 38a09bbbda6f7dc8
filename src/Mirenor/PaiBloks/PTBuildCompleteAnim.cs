/*
 * Plays a build's drop animation on a ModelManager attached to the same GameObject.
 * InitBlocksOfDropAnim loads the config, turns off step highlights, touch and layer changes,
 * registers a completion callback and starts playback. Update then advances one keyframe each time
 * the accumulated time reaches BLOCKDROP_TIME, until it reaches the frame count returned by
 * InitBlocks.
 */
using System;
using System.Collections.Generic;
using RalviTor.Framework;
using Mirenor.PaiBloks.Common;
using UnityEngine;

namespace Mirenor.PaiBloks
{
    public class PTBuildCompleteAnim: MonoBehaviour
    {
        private Dictionary<int, GameObject> mAnimNodesDic = new Dictionary<int, GameObject>();
        private PBKeyframeManager mPBKeyframeManager;
        private bool isStartPlay;
        private float timeCounter;
        private int mFrameCount;
        private Action AllCompleteCallBack;

        private void Update()
        {
            if (!isStartPlay)
                return;
            
            timeCounter += Time.deltaTime;
            // The counter resets to zero instead of subtracting the interval, so leftover time is
            // dropped. At 60 fps, about 0.0167 s per frame, four frames are needed to pass 0.06 s,
            // giving one keyframe about every 0.067 s.
            if (timeCounter >= GameConstDefine.BLOCKDROP_TIME)
            {
                timeCounter = 0;
                if (mPBKeyframeManager.CurKeyFrameIndex < mFrameCount)
                {
                    mPBKeyframeManager.PlayNext(false, true);
                }
                else
                {
                    isStartPlay = false;
                }
            }
        }

        private void OnDestroy()
        {
            mPBKeyframeManager?.RemoveCompleteAll(OnCompleteAll);
            this.AllCompleteCallBack = null;
            int total = mAnimNodesDic.Count;
            for (int i = 0; i < total; i++)
            {
                DestroyObject(mAnimNodesDic[i]);
            }
            mAnimNodesDic.Clear();
            mAnimNodesDic = null;
        }

        /// <summary>
        /// 初始化预览动画
        /// </summary>

        public void InitBlocksOfDropAnim(string configName, Action callBack=null)
        {
            var modelManager = this.GetComponent<ModelManager>();
            // 使用SKU中正确的configName 加载
            mFrameCount = modelManager.InitBlocks(configName, GameConstDefine.BLOCKDROP_TIME, "Finish");
            mPBKeyframeManager = modelManager.PbKeyframeMgr;
            modelManager.IsShowStepHighlight = false;
            modelManager.IsAllowTouch = false;
            modelManager.IsEnableSetLayer = false;
            this.AllCompleteCallBack = callBack;
            // Registered before PlayDropAnim so that completion during playback reaches the
            // callback. OnDestroy removes the same handler.
            mPBKeyframeManager.RegisterCompleteAll(OnCompleteAll);
            PlayDropAnim();
        }

        private void OnCompleteAll()
        {
            this.AllCompleteCallBack.InvokeGracefully();
        }

        /// <summary>
        /// 播放骨骼包掉落动画
        /// </summary>
        public void PlayDropAnim()
        {
            // Needs InitBlocksOfDropAnim to have set mPBKeyframeManager first. It rewinds the
            // keyframes and the index so the drop can be replayed from the start.
            mPBKeyframeManager.Reset(0);
            mPBKeyframeManager.ResetIndex();
            isStartPlay = true;
            timeCounter = 0;
        }
    }
}
