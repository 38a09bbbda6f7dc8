/*
 * Guide step that plays a looping video while shown and ends the step when BtnNext is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
    public class MiniVideoStep : MiniStepBase
    {
        private Button mBtnNext;
        private VideoPlayerMgr mVideoPlayer;

        /// <summary>
        /// Video Name
        /// </summary>
        public string VideoName = string.Empty;

        protected override void OnInit()
        {
            mBtnNext = transform.Find("BtnNext").GetComponent<Button>();
            mBtnNext.onClick.AddListener(TriggerStepOver);

            mVideoPlayer = GetComponentInChildren<VideoPlayerMgr>();
            mVideoPlayer.OnVideoReady = () => { mVideoPlayer.Play(); };
            mVideoPlayer.Loop = true;
            // The video is loaded only once, in OnInit. The ready callback starts the first
            // playback, and later shows call Play from OnRefresh.
            mVideoPlayer.LoadVideo(StringHelper.Film2Url(VideoName));
        }

        protected override void OnRefresh()
        {
            mVideoPlayer.Play();
        }

        protected override void BeforeDestroy()
        {
            // The loaded video is released only when the step object is destroyed, not when it is
            // hidden between steps.
            mVideoPlayer.UnLoad();
        }

        private void TriggerStepOver()
        {
            Debug.LogFormat("{0} 步骤结束！", mStepInfo.Name);
            PlaySound("BUTTON");
            // StepMgr moves on to the next step before playback is stopped.
            OnStepOver.InvokeSafely();
            mVideoPlayer.Stop();
        }

        protected void PlaySound(string name = "BUTTON") {
            if (string.IsNullOrEmpty(name))
                return;

            PTUIManager.Instance.SendMsg(new AudioVoiceMsg(name));
        }
    }
}
