/*
 * Shows progress for an externally assigned MediaPlayerCtrl. A per-frame loop, started and stopped
 * by the caller, moves the seek bar and writes the elapsed and remaining time. Pressing the bar
 * pauses and seeks, and releasing resumes. Every text and the bar are optional and checked for
 * null before use.
 */
using System.Collections;
using System.Collections.Generic;
using RalviTor.Core;
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks {
    //视频播放的方法，挂在视频的结点位置
    public class MoviePlayUICtrl : MonoBehaviour {
        public Slider Bar;
        public Text TotalTimeText;
        public Text MovieTimeText;
        public Text MovieNameText;

        /// <summary>
        /// Must be assigned before the update loop or the bar events run, since every read goes
        /// through it.
        /// </summary>
        public MediaPlayerCtrl mMediaPlayerCtrl;

        private int mTotalTime;
        private int mMovieTime;

        /// <summary>
        /// True between a press and a release on the bar, which keeps playback from moving the bar.
        /// </summary>
        private bool mCtrlMovie;

        private Coroutine mUpdateCoroutine;

        /// <summary>
        /// Bar position in the player's units; 0.5 with a duration of 90000 gives 45000.
        /// </summary>
        private int mSeekPos {
            get {
                return (int)(Bar.value * mMediaPlayerCtrl.GetDuration());
            }
        }
        //更新视频滑动轴
        private void UpdateMovieSlider() {
            if (Bar == null || mCtrlMovie)
                return;
            Bar.value = (float)mMediaPlayerCtrl.GetSeekPosition() / mMediaPlayerCtrl.GetDuration();
        }
        //更新视频时间
        private void UpdateMovieTime() {
            // Runs every frame with no change check. Position 61000 and duration 90000 give
            // "01:01" elapsed and "-00:29" remaining.
            mMovieTime = mMediaPlayerCtrl.GetSeekPosition() / 1000;
            mTotalTime = (mMediaPlayerCtrl.GetDuration() / 1000) - mMovieTime;
            int Total_M = mTotalTime / 60;
            int Total_S = mTotalTime - Total_M * 60;
            int Movie_M = mMovieTime / 60;
            int Movie_S = mMovieTime - Movie_M * 60;
            if (TotalTimeText != null) {
                TotalTimeText.text = "-" + Total_M.ToString().PadLeft(2, '0') + ":" + Total_S.ToString().PadLeft(2, '0');
            }
            if (MovieTimeText != null) {
                MovieTimeText.text = Movie_M.ToString().PadLeft(2, '0') + ":" + Movie_S.ToString().PadLeft(2, '0');
            }
        }

        private void InitBarEvent() {
            if (Bar == null)
                return;
            PTUIEventListener.Get(Bar.gameObject).onDrag = OnDragSlider;
            PTUIEventListener.Get(Bar.gameObject).onPointerDown = OnPoniterDownSlider;
            PTUIEventListener.Get(Bar.gameObject).onPointerUp = OnPoniterUpSlider;
        }

        private void OnDragSlider(UnityEngine.EventSystems.BaseEventData eventData) {
            if (!mCtrlMovie)
                return;
            mMediaPlayerCtrl.SeekTo(mSeekPos);
        }

        private void OnPoniterDownSlider(UnityEngine.EventSystems.BaseEventData eventData) {
            // The pause comes before setting the flag and seeking, so the bar holds where it was
            // pressed.
            mMediaPlayerCtrl.Pause();
            mCtrlMovie = true;
            mMediaPlayerCtrl.SeekTo(mSeekPos);
        }

        private void OnPoniterUpSlider(UnityEngine.EventSystems.BaseEventData eventData) {
            if (!mCtrlMovie)
                return;
            // A release without a prior press does nothing; otherwise playback resumes directly on
            // the player.
            mMediaPlayerCtrl.Play();
            mCtrlMovie = false;
        }

        public void StartUpdateInfo() {
            // Only the latest loop handle is kept, so call StopUpdateInfo before starting again,
            // or an earlier loop keeps running untracked.
            mUpdateCoroutine = StartCoroutine(UpdateInfo());
        }

        public void StopUpdateInfo() {
            // With no loop running, this does nothing.
            if (mUpdateCoroutine != null) {
                StopCoroutine(mUpdateCoroutine);
                mUpdateCoroutine = null;
            }
        }

        public void SetMovieName(string name)
        {
            if(MovieNameText != null)
            {
                MovieNameText.text = name;
            }
        }

        IEnumerator UpdateInfo() {
            while (true) {
                UpdateMovieSlider();
                UpdateMovieTime();
                yield return 0;
            }
        }
    }
}
