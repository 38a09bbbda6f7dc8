/*
 * Wraps a MediaPlayerCtrl on the same GameObject, which must also carry a RawImage, and turns the
 * player's callbacks into public Action events and load, finish and timeout flags. Init hooks the
 * callbacks once. LoadVideo starts a load and a 60-second OverTime coroutine. The ready and
 * first-frame callbacks then set mIsLoad, which Play, Pause and Stop require. The seek and
 * progress helpers convert between the player's millisecond positions and seconds or 0–1
 * fractions. OnDestroy stops the timer, unloads, unhooks the callbacks and drops all listeners.
 */
using System;
using System.Collections;
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace  Mirenor.PaiBloks
{
    public class VideoPlayerMgr : MonoBehaviour
    {
        /// <summary>
        /// Seconds OverTime waits for a ready callback before the load counts as timed out.
        /// </summary>
        private const float TIMEOUT = 60f;
        /// <summary>
        /// Resume position in whole seconds. If it is non-zero when the first frame arrives,
        /// playback seeks there and the value is reset to 0, so 90 seeks to 90000 ms.
        /// </summary>
        public int ScanedTime = 0;
        public Action OnVideoReady;
        public Action OnVideoFIrstFrameReady;
        public Action OnVideoFinished;
        public Action OnVideoErrored;
        public Material VideoMaterial;
        public Action OnMoviePlay;
        /// <summary>
        /// Divisor that turns the player's millisecond positions and durations into seconds.
        /// </summary>
        static int SencondUnit = 1000;                  //1s==1000ms
        public Action OnTimeOut;
        /// <summary>
        /// Looked up with GetComponent on every access, so a MediaPlayerCtrl must sit on this
        /// GameObject.
        /// </summary>
        private MediaPlayerCtrl mMediaPlayerCtrl
        {
            get
            {
                return this.GetComponent<MediaPlayerCtrl>();
            }

        }
        public bool IsLoaded
        {
            get
            {
                return mIsLoad;
            }
        }
        private RawImage mMovieRawImage;
        public bool Loop
        {
            get { return mMediaPlayerCtrl.m_bLoop; }
            set { mMediaPlayerCtrl.m_bLoop = value; }
        }
        public bool IsPlaying
        {
            get
            {
                return mMediaPlayerCtrl.GetCurrentState() == MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING;
            }
        }
        public bool IsAutoPlay
        {
            get { return mMediaPlayerCtrl.m_bAutoPlay; }
            set { mMediaPlayerCtrl.m_bAutoPlay = value; }
        }
        private bool isFinish;
        public bool IsFinished
        {
            get { return isFinish; }
        }
        public bool FullScreen
        {
            get { return mMediaPlayerCtrl.m_bFullScreen; }
            set { mMediaPlayerCtrl.m_bFullScreen = value; }
        }

        /// <summary>
        /// Duration in seconds as a float, so 125500 ms gives 125.5.
        /// </summary>
        public float MovieTime
        {
            get { return (float)mMediaPlayerCtrl.GetDuration() / SencondUnit; }
        }

        private void Awake()
        {
            Init();
        }


        private void OnDestroy()
        {
            if (mCurCoroutine != null)
            {
                StopCoroutine(mCurCoroutine);
            }
            UnLoad();
            // Unhooked so the player stops calling into this destroyed component.
            mMediaPlayerCtrl.OnReady -= OnReady;
            mMediaPlayerCtrl.OnVideoFirstFrameReady -= OnVideoFirstFrameReady;
            mMediaPlayerCtrl.OnEnd -= OnEnd;
            mMediaPlayerCtrl.OnVideoError -= OnVideoError;
            ClearData();
        }

        private bool isInit = false;
        /// <summary>
        /// Guarded by isInit so the callbacks are subscribed only once, whether Init is reached
        /// from Awake or from LoadVideo on a component not yet awake.
        /// </summary>
        private void Init()
        {
            if (isInit)
            {
                return;
            }
            mMediaPlayerCtrl.m_shaderYUV = Shader.Find("Unlit/Unlit_YUV");
            mMovieRawImage = this.GetComponent<RawImage>();
            mMediaPlayerCtrl.m_bAutoPlay = false;
            // A material already set on the RawImage is kept, and VideoMaterial is used only when
            // none is set.
            if (this.mMovieRawImage.material == this.mMovieRawImage.defaultMaterial)
            {
                this.mMovieRawImage.material = VideoMaterial;
            }
            mMediaPlayerCtrl.OnReady += OnReady;
            mMediaPlayerCtrl.OnVideoFirstFrameReady += OnVideoFirstFrameReady;
            mMediaPlayerCtrl.OnEnd += OnEnd;
            mMediaPlayerCtrl.OnVideoError += OnVideoError;
            isInit = true;
        }

        public void SetVideoProgress(float value)
        {
            // value is a fraction of the duration, so 0.25 of a 200000 ms video seeks to 50000 ms.
            int newTime = (int)(value * mMediaPlayerCtrl.GetDuration());
            mMediaPlayerCtrl.SeekTo(newTime);
        }

        public void SetVideoProgress(int second)
        {
            int seconToMSecond = second * SencondUnit;
            mMediaPlayerCtrl.SeekTo(seconToMSecond);
        }

        public float GetVideoProgress()
        {
            // The cast to float before dividing gives a fraction instead of an integer 0 or 1.
            return (float)mMediaPlayerCtrl.GetSeekPosition() / mMediaPlayerCtrl.GetDuration();
        }

        public string GetVideoRemainTime()
        {
            // Integer division drops the partial second: a 200000 ms duration at 65000 ms leaves
            // 135 s, formatted as -02:15.
            int totalSecond = (mMediaPlayerCtrl.GetDuration() - mMediaPlayerCtrl.GetSeekPosition()) / SencondUnit;
            int minute = totalSecond / 60;
            int second = totalSecond - minute * 60;
            return string.Format("-{0:D2}:{1:D2}", minute, second);
        }

        public string GetVideoCostTime()
        {
            // 65500 ms truncates to 65 s and prints as 01:05, and minutes above 99 just widen the
            // field.
            int totalSecond = mMediaPlayerCtrl.GetSeekPosition() / SencondUnit;
            int minute = totalSecond / 60;
            int second = totalSecond - minute * 60;
            return string.Format("{0:D2}:{1:D2}", minute, second);
        }

        public int GetVideoScanTime()
        {
            return mMediaPlayerCtrl.GetSeekPosition() / SencondUnit;
        }

        #region 播放器操作


        /// <summary>
        /// Needs a ready video and refuses to start twice. It clears isFinish and raises
        /// OnMoviePlay only when playback actually starts.
        /// </summary>
        public void Play()
        {
            if (!mIsLoad)
            {
                Debug.LogWarning("Please load a video first!");
                return;
            }
            if (IsPlaying)
            {
                Debug.LogWarning("Video is playing!");
                return;
            }
            mMediaPlayerCtrl.Play();
            isFinish = false;
            OnMoviePlay.InvokeSafely();
        }

        public void Pause()
        {
            if (!mIsLoad)
            {
                Debug.LogWarning("Please load a video first!");
                return;
            }
            if (!IsPlaying)
            {
                Debug.LogWarning("Video is paused!");
                return;
            }
            mMediaPlayerCtrl.Pause();
        }

        /// <summary>
        /// Acts only while playing, so a paused video is left as it is and only a warning is
        /// logged.
        /// </summary>
        public void Stop()
        {
            if (!mIsLoad)
            {
                Debug.LogWarning("Please load a video first!");
                return;
            }
            if (!IsPlaying)
            {
                Debug.LogWarning("Video is stoped!");
                return;
            }
            mMediaPlayerCtrl.Stop();
        }

        /// <summary>
        /// Resets the load and timeout flags before loading so that OverTime and Play judge the new
        /// file. The timeout coroutine starts only if the object is active in the hierarchy, and it
        /// replaces any earlier one.
        /// </summary>
        public void LoadVideo(string namePtah)
        {
            Init();
            Debug.Log("Path " + namePtah);
            isTimeOut = false;
            mIsLoad = false;
            if (gameObject.activeInHierarchy)
            {
                if (mCurCoroutine != null)
                {
                    StopCoroutine(mCurCoroutine);
                }
                this.mCurCoroutine = StartCoroutine(OverTime());
            }
            mMediaPlayerCtrl.Load(namePtah);
            // Set again after Load so auto-play stays off for this file.
            mMediaPlayerCtrl.m_bAutoPlay = false;
            isFinish = false;
        }

        /// <summary>
        /// Stops playback if it is running, then loads again whatever file name the player holds in
        /// m_strFileName.
        /// </summary>
        public void ReLoadVideo()
        {
            Stop();
            LoadVideo(mMediaPlayerCtrl.m_strFileName);
        }

        private bool mIsLoad = false;
        /// <summary>
        /// Does nothing until a ready or first-frame callback has set mIsLoad.
        /// </summary>
        public void UnLoad()
        {
            if (mIsLoad)
            {
                this.Stop();
                mMediaPlayerCtrl.UnLoad();
            }
        }

        #endregion

        public void Resize()
        {
            mMediaPlayerCtrl.Resize();
            mMediaPlayerCtrl.ResizeTexture();
        }

        /// <summary>
        /// Width over height as a float, so 1920 by 1080 gives about 1.78.
        /// </summary>
        public float GetRatio()
        {
            return mMediaPlayerCtrl.GetVideoWidth() * 1f / mMediaPlayerCtrl.GetVideoHeight();
        }



        private void OnReady()
        {
            mIsLoad = true;
            OnVideoReady.InvokeSafely();
        }

        private void OnVideoFirstFrameReady()
        {
            // Also marks the video loaded, so a first-frame callback alone is enough for Play and
            // keeps OverTime from timing out.
            mIsLoad = true;
            if (ScanedTime != 0)
            {
                this.SetVideoProgress(ScanedTime);

            }
            OnVideoFIrstFrameReady.InvokeSafely();
            ScanedTime = 0;

        }

        private void OnEnd()
        {
            isFinish = true;
            OnVideoFinished.InvokeSafely();
        }

        private void OnVideoError(MediaPlayerCtrl.MEDIAPLAYER_ERROR errorCode, MediaPlayerCtrl.MEDIAPLAYER_ERROR errorCodeExtra)
        {
            OnVideoErrored.InvokeSafely();
        }

        private Coroutine mCurCoroutine;
        private bool isTimeOut = false;
        /// <summary>
        /// Adds up frame time while the object stays active. At 60 s it stops the player and raises
        /// OnTimeOut once if no ready callback has come, and it ends either way. Deactivating the
        /// object ends the loop with no timeout.
        /// </summary>
        private IEnumerator OverTime()
        {
            var timer = 0f;
            while (this.gameObject.activeInHierarchy)
            {
                timer += Time.deltaTime;
                if (timer >= TIMEOUT)
                {
                    if (!mIsLoad && !isTimeOut)
                    {
                        isTimeOut = true;
                        mMediaPlayerCtrl.Stop();
                        OnTimeOut.InvokeSafely();
                    }
                    yield break;
                }
                yield return null;
            }


        }
        /// <summary>
        /// Drops every listener so the callers' delegates are not held after destruction.
        /// </summary>
        private void ClearData()
        {
            OnVideoReady = null;
            OnVideoFIrstFrameReady = null;
            OnVideoFinished = null;
            OnVideoErrored = null;
            OnMoviePlay = null;
            OnTimeOut = null;
        }
    }
}
