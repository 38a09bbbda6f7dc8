/*
 * Drives a MediaPlayerCtrl on the same object to play one video, with an optional seek bar and
 * elapsed and remaining time texts. LoadMovie unloads the previous clip and loads the new one. The
 * player's ready callback then starts a per-frame update loop and begins playback. The first-frame
 * callback marks the load as done and applies any start offset from ScanTime. Pressing the bar
 * pauses and seeks, dragging keeps seeking, and releasing resumes; a 60-second timer raises
 * OnOverTime if no first frame arrives.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using RalviTor.Framework;
using RalviTor.Core;
using System;
using DG.Tweening;
using Mirenor.PaiBloks;

namespace Mirenor.PaiBloks
{
    public class MoviePlayCtrl : MonoBehaviour
    {
        #region ''
        public Slider Bar;
        public Text TotalTimeText;
        public Text MovieTimeText;
        /// <summary>
        /// Start offset in seconds for the next load; it is applied on the first frame and then
        /// reset to 0.
        /// </summary>
        public int ScanTime;

        private MediaPlayerCtrl mMediaPlayerCtrl;
        private RawImage mMovieRawImage;
        /// <summary>
        /// True only when the bar and both time texts are assigned; every UI update is skipped
        /// otherwise.
        /// </summary>
        private bool mCtrlExist;
        private bool mIsPause;
        private bool mIsPlay;
        /// <summary>
        /// True while the user holds the bar, so that playback stops pushing values into it.
        /// </summary>
        private bool mIsCtrlMovie;
        /// <summary>
        /// Held in seconds. LoadComplete sets it to the full duration, UpdateMovieTime later
        /// overwrites it with the remaining time, and MovieStop zeroes it. Every division by it
        /// uses whichever value is current.
        /// </summary>
        private int mTotalTime;
        private bool mIsLoaded;
        private int mMovieTime;
        private Coroutine mOverTimeCoroutine;
        //视频播放
        public Action OnMoviePlay = null;
        //加载超時
        public Action OnOverTime = null;
        //第一帧已经准备好
        public Action OnVideoFIrstFrameReady = null;
        //视频播放结束
        public Action OnVideoEnd = null;
        //出错
        public Action OnVideoError = null;
        #endregion

        /// <summary>
        /// Bar position scaled by the player's duration, in the player's units; a bar at 0.25 with
        /// a duration of 120000 gives 30000.
        /// </summary>
        private int mSeekPos
        {
            get
            {
                return (int)(Bar.value * mMediaPlayerCtrl.GetDuration());
            }
        }
        /// <summary>
        /// 视频是否加载成功
        /// </summary>
        public bool IsLoaded
        {
            get
            {
                return mIsLoaded;
            }
        }
        /// <summary>
        /// 当前播放时间
        /// </summary>
        public int MovieTime
        {
            get
            {
                return mMovieTime;
            }
        }

        private void Awake()
        {
            // Both components must be on this object. The player callbacks are bound once here, so
            // later loads report back without rebinding.
            mMediaPlayerCtrl = transform.GetComponent<MediaPlayerCtrl>();
            mMovieRawImage = transform.GetComponent<RawImage>();
            mCtrlExist = Bar != null && MovieTimeText != null && TotalTimeText != null;
            InitBarEvent();
            mMediaPlayerCtrl.OnVideoFirstFrameReady = this.OnVideoFirstFrameReady;
            mMediaPlayerCtrl.OnReady = this.LoadComplete;
            mMediaPlayerCtrl.OnEnd = this.OnEnd;
            mMediaPlayerCtrl.OnVideoError = this.OnError;
        }
        /// <summary>
        /// 加载视频
        /// </summary>
        /// <param name="moviePath">视频路径</param>
    
        public void LoadMovie(string moviePath)
        {
            Log.I("MoviePath>>>>>>:{0}", moviePath);
            // Cleared before the timer starts, so OverTime sees an unfinished load until the first
            // frame sets it again.
            mIsLoaded = false;
            // Each call replaces the timer of an earlier load; the StopAllCoroutines in MovieStop
            // also cancels it.
            if (mOverTimeCoroutine != null)
                StopCoroutine(mOverTimeCoroutine);
            mOverTimeCoroutine = StartCoroutine(OverTime());
            this.MovieUnLoad();
            mMediaPlayerCtrl.m_bLoop = false;
            mMediaPlayerCtrl.m_strFileName = moviePath;
            if (mCtrlExist)
            {
                if (this.ScanTime == 0)
                {
                    Bar.value = 0;
                    MovieTimeText.text = "00:00";
                    TotalTimeText.text = "-00:00";
                }
                else
                {
                    // With a start offset, the bar is preset to ScanTime over mTotalTime, using
                    // whatever value earlier playback left in mTotalTime.
                    Bar.value = 1.0f * this.ScanTime / mTotalTime;
                }
            }
            this.MovieLoad();
        }
        /// <summary>
        /// 开始播放
        /// </summary>
        public void MoviePlay()
        {   
            mMediaPlayerCtrl.Play();
            mIsPlay = true;
            OnMoviePlay.InvokeGracefully();
        }
        /// <summary>
        /// 暂停播放
        /// </summary>
        public void MoviePause()
        {
            mIsPlay = false;
            mMediaPlayerCtrl.Pause();
        }
        /// <summary>
        /// 停止播放
        /// </summary>
        public void MovieStop(bool reserveImg = false)
        {
            // Setting mIsLoaded here keeps a pending timeout from acting, and StopAllCoroutines
            // also ends the update loop.
            mTotalTime = 0;
            mMovieTime = 0;
            mIsLoaded = true;
            mIsPlay = false;
            mMediaPlayerCtrl.Stop();
            if (!reserveImg) {
                mMovieRawImage.texture = null;
            }
            StopAllCoroutines();
        }
        /// <summary>
        /// 卸载视频
        /// </summary>
        public void MovieUnLoad()
        {
            mMediaPlayerCtrl.m_bAutoPlay = false;
            mIsPlay = false;
            mMediaPlayerCtrl.UnLoad();
        }
        /// <summary>
        /// 重置视频
        /// </summary>
        public void MovieReLoad()
        {
            // Stops first, which zeroes the timing fields, then loads the same file name again.
            this.MovieStop();
            this.LoadMovie(mMediaPlayerCtrl.m_strFileName);
        }
        /// <summary>
        /// 跳跃到
        /// </summary>
        /// <param name="pointTime">秒</param>
        public void MovieSeekTo(int pointTime)
        {
            // The player's positions are in milliseconds, so 30 s seeks to 30000.
            mMediaPlayerCtrl.SeekTo(pointTime * 1000);
        }
        /// <summary>
        /// 初始化进度条的事件
        /// </summary>
        private void InitBarEvent()
        {
            if (Bar == null)
                return;
            PTUIEventListener.Get(Bar.gameObject).onDrag = OnDragSlider;
            PTUIEventListener.Get(Bar.gameObject).onPointerDown = OnPoniterDownSlider;
            PTUIEventListener.Get(Bar.gameObject).onPointerUp = OnPoniterUpSlider;
        }
        /// <summary>
        /// 更新进度条
        /// </summary>
        private void UpdateMovieSlider()
        {
            // While the reported position is 0, the bar keeps the value LoadMovie gave it; during
            // a drag, the user's value is left alone.
            if (mMediaPlayerCtrl.GetSeekPosition() != 0 && !mIsCtrlMovie && mCtrlExist)
            {
                Bar.value = (float)mMediaPlayerCtrl.GetSeekPosition() / mMediaPlayerCtrl.GetDuration();
            }
        }
        /// <summary>
        /// 更新计时
        /// </summary>
        private void UpdateMovieTime()
        {
            if (mIsPlay || mIsCtrlMovie)
            {
                // Work happens only when the whole second changes. Position 75400 and duration
                // 200000 give 75 elapsed and 125 remaining, shown as "01:15" and "-02:05".
                if (mMovieTime != mMediaPlayerCtrl.GetSeekPosition() / 1000)
                {
                    mMovieTime = mMediaPlayerCtrl.GetSeekPosition() / 1000;
                    mTotalTime = (mMediaPlayerCtrl.GetDuration() / 1000) - mMovieTime;
                    // The second counters still update when the UI is missing, so MovieTime stays
                    // usable.
                    if (!mCtrlExist)
                        return;
                    int Total_M = mTotalTime / 60;
                    int Total_S = mTotalTime - Total_M * 60;
                    int Movie_M = mMovieTime / 60;
                    int Movie_S = mMovieTime - Movie_M * 60;
                    TotalTimeText.text = "-" + Total_M.ToString().PadLeft(2, '0') + ":" + Total_S.ToString().PadLeft(2, '0');
                    MovieTimeText.text = Movie_M.ToString().PadLeft(2, '0') + ":" + Movie_S.ToString().PadLeft(2, '0');
                }
            }
        }
        /// <summary>
        /// 加载视频资源
        /// </summary>
        private void MovieLoad()
        {
            mMediaPlayerCtrl.Load(mMediaPlayerCtrl.m_strFileName);
            mMediaPlayerCtrl.m_bAutoPlay = false;
            mIsPlay = false;
        }
        /// <summary>
        /// 拖动进度条
        /// </summary>
        private void OnDragSlider(BaseEventData eventData)
        {
            if (!mIsCtrlMovie)
                return;
            mMediaPlayerCtrl.SeekTo(mSeekPos);
        }
        /// <summary>
        /// 按下进度条
        /// </summary>
        private void OnPoniterDownSlider(BaseEventData eventData)
        {
            // Pausing first, then setting the flag before the seek, keeps playback and the update
            // loop from moving the bar under the finger.
            this.MoviePause();
            mIsCtrlMovie = true;
            mMediaPlayerCtrl.SeekTo(mSeekPos);
        }
        /// <summary>
        /// 松开进度条
        /// </summary>
        private void OnPoniterUpSlider(BaseEventData eventData)
        {
            if (!mIsCtrlMovie)
                return;
            // Resuming goes through MoviePlay, so OnMoviePlay is raised again on every release.
            this.MoviePlay();
            mIsCtrlMovie = false;
        }
        /// <summary>
        /// 加载完成
        /// </summary>
        private void LoadComplete()
        {
            // The duration becomes whole seconds, and the remaining-time text starts at the full
            // length; 125 s shows "-02:05".
            if (mTotalTime != mMediaPlayerCtrl.GetDuration() / 1000)
            {
                mTotalTime = mMediaPlayerCtrl.GetDuration() / 1000;
                if (mCtrlExist)
                {
                    int Total_M = mTotalTime / 60;
                    int Total_S = mTotalTime - Total_M * 60;
                    TotalTimeText.text = "-" + Total_M.ToString().PadLeft(2, '0') + ":" + Total_S.ToString().PadLeft(2, '0');
                }
            }
            // Every ready callback starts a new update loop; only the StopAllCoroutines in
            // MovieStop ends them.
            StartCoroutine(UpdateInfo());
            this.MoviePlay();   
        }

        private void OnVideoFirstFrameReady()
        {
            mIsLoaded = true;
            // The seek uses the same formula as MovieSeekTo, and the clip is left paused at that
            // point.
            if (ScanTime != 0)
            {
                this.MoviePause();
                mMediaPlayerCtrl.SeekTo(ScanTime * 1000);
                if (mCtrlExist) {
                    Bar.value = 1.0f * ScanTime / mTotalTime;
                }
            }
            OnVideoFIrstFrameReady.InvokeGracefully();
            // Cleared so that later loads start from the beginning unless ScanTime is set again.
            ScanTime = 0;
        }

        private void OnEnd()
        {
            this.MovieUnLoad();
            OnVideoEnd.InvokeGracefully();
        }

        private void OnError(MediaPlayerCtrl.MEDIAPLAYER_ERROR errorCode, MediaPlayerCtrl.MEDIAPLAYER_ERROR errorCodeExtra)
        {
            OnVideoError.InvokeGracefully();
        }

        /// <summary>
        /// 更新计时和进度条
        /// </summary>
        IEnumerator UpdateInfo()
        {
            while (true)
            {
                UpdateMovieSlider();
                UpdateMovieTime();
                yield return 0;
            }
        }
        //加载超时处理
        private IEnumerator OverTime()
        {
            // Sixty seconds is the load limit; a first frame or a MovieStop before then leaves
            // mIsLoaded true, and nothing happens.
            yield return new WaitForSeconds(GameConstDefine.MOVIE_OVERTIME);
            if (!mIsLoaded)
            {
                mIsLoaded = true;
                mIsPlay = false;
                mMediaPlayerCtrl.Stop();
                OnOverTime.InvokeGracefully();
            }
        }
    }
}
