/*
 * Fills a header panel of the series strip with a title button, age range, slogan and a looping
 * preview video. InitData finds the child widgets and makes the video manager play as soon as a
 * clip is ready. SetData then applies the data, rebinds both buttons and calls ShowVideo, which
 * loads a clip only when a path was given. A title click calls mCurPanel.OnBtnTitleClick with the
 * series name, and a video click hands that same name to the supplied callback.
 */
using RalviTor.Framework;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class HeadTitlePanel : SeriesPanel
    {
        private Button mTitle;
        private Text mAgeRange;
        private Text mSlogan;
        private Button mBtnVideoPlane;
        private VideoPlayerMgr mVideoPlayerMgr;
        private string mThumbVideoPath = string.Empty;

        protected override void InitData()
        {
            FindHeadTitleVarible(transform, ref mTitle, ref mAgeRange, ref mSlogan, ref mBtnVideoPlane, ref mVideoPlayerMgr);

            // Set once here, so every later LoadVideo from ShowVideo starts playback without a
            // separate call.
            mVideoPlayerMgr.OnVideoReady = () => {
                mVideoPlayerMgr.Play();
            };
        }

        public void SetData(Sprite bgTex, string seriesName, Color videoBgColor, string thumbVideoPath, Color bgColor, Sprite imgTitle,
                                       bool isDisplaySeries, string ageRange, string solgan, Action<string> onBtnVideoPlaneClick)
        {
            SetData(bgColor, bgTex);
            mBtnVideoPlane.image.color = videoBgColor;
            mThumbVideoPath = thumbVideoPath;
            mTitle.image.sprite = imgTitle;
            mTitle.interactable = isDisplaySeries;
            mTitle.transform.localScale = Vector3.one;
            // Listeners are cleared before adding so repeated SetData calls do not stack handlers.
            mTitle.onClick.RemoveAllListeners();
            mTitle.onClick.AddListener(() => { mCurPanel.OnBtnTitleClick(seriesName); });
            mAgeRange.text = ageRange;
            mAgeRange.color = mMainColor;
            mSlogan.text = solgan;
            mBtnVideoPlane.onClick.RemoveAllListeners();
            mBtnVideoPlane.onClick.AddListener(() => { onBtnVideoPlaneClick.InvokeGracefully(seriesName); });
            ShowVideo();
        }

        public void UpdateUIOrder(int index)
        {
            mBg.transform.parent.GetComponent<Canvas>().sortingOrder = UIOrder - index;
        }

        public override void ShowVideo()
        {
            if (string.IsNullOrEmpty(mThumbVideoPath))
                return;

            mVideoPlayerMgr.IsAutoPlay = true;
            mVideoPlayerMgr.Loop = true;
            mVideoPlayerMgr.LoadVideo(mThumbVideoPath.Film2Url());
        }
    }
}
