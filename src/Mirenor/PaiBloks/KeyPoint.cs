/*
 * Shows one key point as a slider handle, placed on a track from 0 to the total step count, whose
 * sprite reflects where the current assembly step is relative to the point. UpdateSliderView must
 * supply the point info before UpdatePointView runs, because StepIndex reads that info. Each state
 * change swaps the handle sprite, and entering Highlight raises On2HilightState with the point
 * info. Clicking the handle passes the point info to the callback given in UpdateSliderView.
 */
using Mirenor.PaiBloks.Common;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    [RequireComponent(typeof(Slider))]
    public class KeyPoint : MonoBehaviour
    {
        public Sprite NormalSprite;
        public Sprite HighlightSprite;
        public Sprite DisableSprite;

        /// <summary>
        /// Raised only when the handle changes into Highlight, not on every refresh.
        /// </summary>
        public Action<PBPointInfo> On2HilightState;

        private PointState mCurPointState;
        private Slider mSlider;
        private Button mBtnHandle;

        private PBPointInfo mPointInfo;
        public int StepIndex
        {
            get { return mPointInfo.StepIndex; }
        }

        /// <summary>
        /// The handle's Button is looked up on the slider's handle rect, so the handle object must
        /// carry a Button.
        /// </summary>
        private void Awake()
        {
            mSlider = GetComponent<Slider>();
            mBtnHandle = mSlider.handleRect.GetComponent<Button>();
            UpdateHandleView(PointState.Disable);
        }

        /// <summary>
        /// Compares the current step with this point's step. For StepIndex 5: index 3 gives
        /// Disable, index 5 gives Highlight, and index 7 gives Normal.
        /// </summary>
        public void UpdatePointView(int index)
        {
            PointState state;
            if (index < StepIndex)
            {
                state = PointState.Disable;
            }
            else if (index == StepIndex)
            {
                state = PointState.Highlight;
            }
            else
            {
                state = PointState.Normal;
            }

            UpdateHandleView(state);
        }

        private void UpdateHandleView(PointState state)
        {
            // Returning on an unchanged state means the sprite is not reset and the highlight
            // event does not fire again while the step stays on this point.
            if (state == mCurPointState) { return; }

            switch (state)
            {
                case PointState.Normal:
                    mBtnHandle.image.sprite = NormalSprite;
                    break;
                case PointState.Highlight:
                    mBtnHandle.image.sprite = HighlightSprite;
                    break;
                case PointState.Disable:
                    mBtnHandle.image.sprite = DisableSprite;
                    break;
            }

            mCurPointState = state;
            // The sprites can differ in size, so the image is resized to the sprite that was just
            // set.
            mBtnHandle.image.SetNativeSize();

            if (mCurPointState == PointState.Highlight)
            {
                On2HilightState.InvokeSafely(mPointInfo);
            }
        }

        /// <summary>
        /// Places the handle at its step. For example, with maxStepCount 100 and StepIndex 25, the
        /// handle sits a quarter of the way along the track.
        /// </summary>
        public void UpdateSliderView(PBPointInfo pointInfo, int maxStepCount, Action<PBPointInfo> onHandleClick)
        {
            mPointInfo = pointInfo;

            mSlider.wholeNumbers = true;
            mSlider.minValue = 0;
            mSlider.maxValue = maxStepCount;
            mSlider.value = mPointInfo.StepIndex;

            // Removing earlier listeners first keeps repeated calls from stacking click handlers.
            mBtnHandle.onClick.RemoveAllListeners();
            mBtnHandle.onClick.AddListener(() =>
            {
                // The lambda reads the field when the click happens, so it reports the most recent
                // point info.
                onHandleClick.InvokeSafely(mPointInfo);
            });
        }
    }
}
