// Plays a loaded model's build steps: a step sets its items' nodes at their start poses and moves them through their
// movements (delay, then duration; times divided by the speed), telling its listeners when a step starts, each item and the
// step end, and when the last step ends. In drop mode a step's items go straight to their end poses in Speed seconds.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mirenor.PaiBloks.Common
{
    public class PBKeyframeManager
    {
        private readonly List<PBKeyFrame> mKeyFrames = new List<PBKeyFrame>();
        private readonly List<PBKeyFrameItem> mMovingItems = new List<PBKeyFrameItem>();
        /// <summary>
        /// The empty step 0 (Index 0, no items). PlayPrev plays it on reaching the start, and with
        /// no items it completes in its first Advance.
        /// </summary>
        private readonly PBKeyFrame mStartKeyFrame = new PBKeyFrame();
        /// <summary>
        /// In normal mode this multiplies frame time (2 plays twice as fast); in drop mode it is a
        /// step's length in seconds.
        /// </summary>
        private float mSpeed = 1f;
        /// <summary>
        /// The count of steps played, so step n sits at mKeyFrames[n - 1].
        /// </summary>
        private int mCurKeyFrameIndex;
        /// <summary>
        /// Not null only while a step is still moving. Update advances nothing otherwise.
        /// </summary>
        private PBKeyFrame mPlayingKeyFrame;
        /// <summary>
        /// Time since the step started, already scaled by the speed outside drop mode.
        /// </summary>
        private float mPlayTime;
        private bool mIsDrop;

        private Action<PBKeyFrame> mOnKeyframeStart;
        private Action<PBKeyFrame> mOnKeyframeComplete;
        private Action<PBKeyFrameItem> mOnKeyframeItemComplete;
        private Action mOnCompleteAll;

        public List<PBKeyFrame> KeyFrames
        {
            get { return mKeyFrames; }
        }

        // How many steps have been played (the steps slider's value).
        public int CurKeyFrameIndex
        {
            get { return mCurKeyFrameIndex; }
        }

        public PBKeyFrame CurKeyFrame
        {
            get { return mCurKeyFrameIndex > 0 ? mKeyFrames[mCurKeyFrameIndex - 1] : null; }
        }

        /// <summary>
        /// Every item's targetId must be a key of both the config's AnimNodeInfos and animNodes, or
        /// the lookup throws. Listeners are kept; steps keep the config's order and Index.
        /// </summary>
        public void Init(PPBlockConfigInfo configInfo, Dictionary<int, GameObject> animNodes, float speed)
        {
            Stop();
            mKeyFrames.Clear();
            mCurKeyFrameIndex = 0;
            mSpeed = speed;
            foreach (PPKeyFrameInfo frameInfo in configInfo.KeyFrameInfos)
            {
                PBKeyFrame keyFrame = new PBKeyFrame() { Index = frameInfo.index, PointInfo = frameInfo.pointInfo };
                foreach (PPFrameItemInfo itemInfo in frameInfo.itemInfos)
                {
                    keyFrame.Items.Add(new PBKeyFrameItem()
                    {
                        Info = itemInfo,
                        NodeInfo = configInfo.AnimNodeInfos[itemInfo.targetId],
                        Target = animNodes[itemInfo.targetId]
                    });
                }
                mKeyFrames.Add(keyFrame);
            }
        }

        /// <summary>
        /// Listeners stay registered across Init, Stop and every play call.
        /// </summary>
        public void RegisterKeyframeStart(Action<PBKeyFrame> onStart) { mOnKeyframeStart += onStart; }
        public void RemoveKeyframeStart(Action<PBKeyFrame> onStart) { mOnKeyframeStart -= onStart; }
        public void RegisterKeyframeComplete(Action<PBKeyFrame> onComplete) { mOnKeyframeComplete += onComplete; }
        public void RemoveKeyframeComplete(Action<PBKeyFrame> onComplete) { mOnKeyframeComplete -= onComplete; }
        public void RegisterKeyframeItemComplete(Action<PBKeyFrameItem> onComplete) { mOnKeyframeItemComplete += onComplete; }
        public void RemoveKeyframeItemComplete(Action<PBKeyFrameItem> onComplete) { mOnKeyframeItemComplete -= onComplete; }
        public void RegisterCompleteAll(Action onComplete) { mOnCompleteAll += onComplete; }
        public void RemoveCompleteAll(Action onComplete) { mOnCompleteAll -= onComplete; }

        // Ends the step still moving, then plays the next one.
        public void PlayNext(bool isImmediate, bool isDrop)
        {
            if (mCurKeyFrameIndex >= mKeyFrames.Count)
            {
                return;
            }
            // The step still moving jumps to its end and fires its completion events before the
            // index moves on.
            FinishPlaying();
            mCurKeyFrameIndex++;
            Play(CurKeyFrame, isImmediate, isDrop);
        }

        // Takes the current step back off the model and plays the one before it again; back at the start, the listeners get
        // the empty step 0 (Index 0: no parts, no key point), which starts and ends at once.
        public void PlayPrev(bool isImmediate)
        {
            if (mCurKeyFrameIndex == 0)
            {
                return;
            }
            // Stop drops the moving step without firing its completion events.
            Stop();
            mCurKeyFrameIndex--;
            // From step 3 back to 2: steps 3 and later return to their start poses (blocks
            // hidden), and step 1 goes to its end pose. Play then replays step 2 from its start
            // poses.
            ApplyState(mCurKeyFrameIndex);
            Play(CurKeyFrame ?? mStartKeyFrame, isImmediate || mCurKeyFrameIndex == 0, false);
        }

        public void PlayCurrent()
        {
            if (mCurKeyFrameIndex == 0)
            {
                return;
            }
            // Only the current step's items restart from their start poses; other steps are not
            // reapplied.
            Stop();
            Play(CurKeyFrame, false, false);
        }

        // Shows the model as built up to the given step at once, that step being the current one.
        public void Slide(int step)
        {
            // Slide(4) of 10 sets steps 1-4 at their end poses and resets 5-10. Step 4 then
            // restarts and finishes at once, firing its events; Slide(0) fires none.
            Stop();
            mCurKeyFrameIndex = step;
            ApplyState(step);
            if (step > 0)
            {
                Play(CurKeyFrame, true, false);
            }
        }

        /// <summary>
        /// Poses only; the step counter keeps its value.
        /// </summary>
        public void Reset(int step)
        {
            Stop();
            ApplyState(step);
        }

        /// <summary>
        /// Poses stay as they are; only the counter goes back to 0.
        /// </summary>
        public void ResetIndex()
        {
            Stop();
            mCurKeyFrameIndex = 0;
        }

        /// <summary>
        /// Nodes stay wherever they were, mid-movement included.
        /// </summary>
        public void Stop()
        {
            mPlayingKeyFrame = null;
            mMovingItems.Clear();
        }

        public void Update(float deltaTime)
        {
            if (mPlayingKeyFrame != null)
            {
                // With speed 2, a 0.1 s frame advances the step by 0.2 s. Drop mode counts real
                // seconds, because there the speed is the step's length.
                Advance(mIsDrop ? deltaTime : deltaTime * mSpeed);
            }
        }

        private void Play(PBKeyFrame keyFrame, bool isImmediate, bool isDrop)
        {
            // Set before the start listeners run, so a listener may stop the step or play another.
            mPlayingKeyFrame = keyFrame;
            mPlayTime = 0;
            mIsDrop = isDrop;
            mMovingItems.Clear();
            mMovingItems.AddRange(keyFrame.Items);
            foreach (PBKeyFrameItem item in keyFrame.Items)
            {
                PPObjLoader.SetPose(item.Target.transform, item.Info.initPos, item.Info.initAngle);
                item.Target.SetActive(!IsHidden(item.NodeInfo));
            }
            mOnKeyframeStart?.Invoke(keyFrame);
            // Skipped if a listener has already stopped this step or switched to another one.
            if (isImmediate && mPlayingKeyFrame == keyFrame)
            {
                FinishPlaying();
            }
        }

        private void FinishPlaying()
        {
            if (mPlayingKeyFrame != null)
            {
                // Infinite time puts every movement past its end, so all the items finish in this
                // one call.
                Advance(float.PositiveInfinity);
            }
        }

        private void Advance(float deltaTime)
        {
            // Captured so that, if a listener switches steps during the item callbacks, this call
            // does not complete the new step.
            PBKeyFrame keyFrame = mPlayingKeyFrame;
            mPlayTime += deltaTime;
            for (int i = 0; i < mMovingItems.Count; i++)
            {
                PBKeyFrameItem item = mMovingItems[i];
                if (MoveItem(item, mPlayTime, mIsDrop))
                {
                    // Stepping i back keeps the item that shifts into the removed slot from being
                    // skipped.
                    mMovingItems.RemoveAt(i--);
                    mOnKeyframeItemComplete?.Invoke(item);
                }
            }
            if (mMovingItems.Count > 0 || mPlayingKeyFrame != keyFrame)
            {
                return;
            }
            mPlayingKeyFrame = null;
            mOnKeyframeComplete?.Invoke(keyFrame);
            // Matched by reference, so the empty step 0 never counts as the last step.
            if (keyFrame == mKeyFrames[mKeyFrames.Count - 1])
            {
                mOnCompleteAll?.Invoke();
            }
        }

        // Steps up to the given one at their end poses (shown), later steps' nodes at their first start pose, blocks hidden.
        private void ApplyState(int step)
        {
            // Runs from the last step down. A node that several later steps move ends at the start
            // pose of the earliest of them.
            for (int i = mKeyFrames.Count - 1; i >= step; i--)
            {
                foreach (PBKeyFrameItem item in mKeyFrames[i].Items)
                {
                    PPObjLoader.SetPose(item.Target.transform, item.Info.initPos, item.Info.initAngle);
                    // Only blocks are hidden; other nodes keep their visibility.
                    if (item.NodeInfo is PPBlockInfo)
                    {
                        item.Target.SetActive(false);
                    }
                }
            }
            // Runs forward, so a node that several earlier steps move ends at the end pose of the
            // latest one.
            for (int i = 0; i < step; i++)
            {
                foreach (PBKeyFrameItem item in mKeyFrames[i].Items)
                {
                    MoveItem(item, float.PositiveInfinity, false);
                    item.Target.SetActive(!IsHidden(item.NodeInfo));
                }
            }
        }

        // Puts the item's node where it is the given time after its start; true once it has reached its end pose.
        private bool MoveItem(PBKeyFrameItem item, float time, bool isDrop)
        {
            Vector3 pos = item.Info.initPos;
            Vector3 angle = item.Info.initAngle;
            bool isDone = true;
            float start = 0;
            // The movements run one after another, each after its own delay. With (delay 1,
            // duration 2) then (delay 0, duration 1), time 2 is halfway through the first movement
            // and time 3.5 is halfway through the second.
            foreach (PPMovementInfo movement in item.Info.movements)
            {
                Vector3 destPos = movement.destPosition;
                Vector3 destAngle = movement.destAngle;
                // The item's node must be a PPBlockInfo, since its SplineInfo gives the
                // destination.
                if (movement.type == PPMovementType.Spline)
                {
                    GetSplinePose((PPBlockInfo)item.NodeInfo, movement.destSplineKeyframe, out destPos, out destAngle);
                }
                // Drop mode ignores delays and durations, so the pose becomes the last movement's
                // destination.
                if (!isDrop)
                {
                    start += movement.delay;
                    if (time < start + movement.duration)
                    {
                        // While still in a delay, progress is 0 and the pose stays at the previous
                        // movement's end.
                        float progress = time <= start ? 0 : (time - start) / movement.duration;
                        pos += (destPos - pos) * progress;
                        // Euler angles are blended component by component.
                        angle += (destAngle - angle) * progress;
                        isDone = false;
                        break;
                    }
                    start += movement.duration;
                }
                pos = destPos;
                angle = destAngle;
            }
            // Blends linearly from the start pose to the final pose over mSpeed seconds; with
            // mSpeed 2, time 0.5 is a quarter of the way.
            if (isDrop && time < mSpeed)
            {
                pos = item.Info.initPos + (pos - item.Info.initPos) * (time / mSpeed);
                angle = item.Info.initAngle + (angle - item.Info.initAngle) * (time / mSpeed);
                isDone = false;
            }
            PPObjLoader.SetPose(item.Target.transform, pos, angle);
            return isDone;
        }

        // A spline is "px,py,pz,ax,ay,az" poses separated by ';'.
        private static void GetSplinePose(PPBlockInfo blockInfo, int keyframe, out Vector3 pos, out Vector3 angle)
        {
            // The keyframe picks one ';'-separated entry, which needs at least six numbers written
            // with '.' as the decimal point.
            string[] values = blockInfo.SplineInfo.Split(';')[keyframe].Split(',');
            float[] numbers = Array.ConvertAll(values, v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture));
            pos = new Vector3(numbers[0], numbers[1], numbers[2]);
            angle = new Vector3(numbers[3], numbers[4], numbers[5]);
        }

        private static bool IsHidden(PPAnimNodeInfo nodeInfo)
        {
            PPBlockInfo blockInfo = nodeInfo as PPBlockInfo;
            // Nodes that are not blocks are never hidden.
            return blockInfo != null && blockInfo.Hide;
        }
    }
}
