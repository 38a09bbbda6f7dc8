/*
 * Runs a movie playback screen with two modes. Opened from UIMoreSkuPanel, it restores a saved
 * series index and time, requests the series list, builds MovieItem thumbnails and plays the
 * entries in a loop, saving progress on close. Opened from elsewhere, it plays the single
 * MovieInfo passed in and then returns to the caller. A logo clip on a second VideoPlayerMgr
 * precedes each movie, and while mIsLogo is set the main player is held paused. Two coroutines run
 * for the screen's lifetime: an idle counter that changes the layout, and a network poll that
 * shows error or mobile-data prompts.
 */
using DG.Tweening;
using RalviTor.Core;
using RalviTor.Framework;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using LogType = RalviTor.Framework.LogType;

namespace Mirenor.PaiBloks
{
    public class UIMovie : PTUIBehaviour
    {
        public UIMovieData mData;
        /// <summary>
        /// CheckNetWorkState acts only when NetWorkUtil.CurNetState differs from this value, so the
        /// first poll acts unless the current state is also None.
        /// </summary>
        private NetWorkState mLastNetWorkState = NetWorkState.None;

        [SerializeField]
        public Button BtnBg;
        [SerializeField]
        public RectTransform MovieGrid;
        [SerializeField]
        public RectTransform MoviePlayPlane;
        [SerializeField]
        public RawImage NormalMoviePlane;
        [SerializeField]
        public Button BtnNormalPlane;
        [SerializeField]
        public RectTransform NetworkErrorPanel;
        [SerializeField]
        public RectTransform Loading;
        [SerializeField]
        public RectTransform MovieCtrlPanel;
        [SerializeField]
        public Slider VideoPlayerSlider;
        [SerializeField]
        public Button BtnPlay;
        [SerializeField]
        public Button BtnPause;
        [SerializeField]
        public Text CostTime;
        [SerializeField]
        public Text RemainTime;
        [SerializeField]
        public Button BtnLogoMoviePlane;
        [SerializeField]
        public Image NetWorkFlowPanel;
        [SerializeField]
        public Button BtnScan;
        [SerializeField]
        public Button BtnNo;
        [SerializeField]
        public RectTransform CartoonPanel;
        [SerializeField]
        public ScrollRect MovieScroll;
        [SerializeField]
        public Button BtnBack;
        [SerializeField]
        public Text TitleName;
        [SerializeField]
        public Text MovieName;
        [SerializeField]
        public Button BtnCancel;

        /// <summary>
        /// Saved playback time from the series save data. OnNormalVideoReady hands it to the main
        /// player once and then zeroes it.
        /// </summary>
        private int mSavedTime;
        private VideoPlayerMgr mLogoVideoMgr;
        private VideoPlayerMgr mVideoMgr;
        private UILoadings mLoadings;
        /// <summary>
        /// Windowed layout, captured at init from the play plane's local position and size.
        /// </summary>
        private MovieScreenInfo mOriginInfo;
        /// <summary>
        /// Full-screen layout: centred at the origin with a 1280x720 size.
        /// </summary>
        private MovieScreenInfo mStandardInfo;
        private bool mIsFromMainEntry;
        private int mCurPlayIndex;
        private bool mFullScreen;
        private MoviePlaneInfo mCurMovieInfo = new MoviePlaneInfo();
        private List<MovieItem> mMovieItemList = new List<MovieItem>();
        /// <summary>
        /// Assigned only in main-entry mode and null otherwise, so every read is guarded by
        /// mIsFromMainEntry or the null-conditional operator.
        /// </summary>
        private SeriesMovieSavedData mMovieSavedData;
        private bool isDraging;
        /// <summary>
        /// True once the user accepts playback on mobile data. While it is set,
        /// ShowNetWorkFlowPanel shows no prompt and ContinuePlay may resume on mobile data.
        /// </summary>
        private bool isAllowPlay;
        /// <summary>
        /// Idle-second counter that StartCountFullScreenTime advances and that touches and logo
        /// loads reset to -1. The idle action fires only when the counter equals exactly 10, so it
        /// runs once per reset.
        /// </summary>
        private float mLimitTime;
        /// <summary>
        /// Set while the logo clip is loading or playing. It keeps the main video paused and makes
        /// touches do nothing.
        /// </summary>
        private bool mIsLogo;

        /// <summary>
        /// The order matters: InitUIData fetches the players and sets the mode that the later steps
        /// read, and the video callbacks are registered before StartPlay begins loading.
        /// </summary>
        protected override void InitUI(IUIData uiData = null)
        {
            mData = uiData as UIMovieData;
            InitUIData();
            InitUIView();
            RegisterVideoEvent();
            StartPlay();
        }

        protected override void ProcessMsg(int eventId, PTMsg msg)
        {
        }

        protected override void RegisterUIEvent()
        {
            EasyTouch.SetUICompatibily(false);
            // Each touch resets the idle timer. OnClose removes this handler.
            EasyTouch.On_TouchStart += OnTouchStart;

            UnityEngine.Events.UnityAction clickAction = () =>
            {
                SendMsg(new AudioSoundMsg("BUTTON"));
            };
            BtnBack.RegOnClickEvent(OnBtnBackClick, clickAction);
            BtnCancel.RegOnClickEvent(OnBtnCancelClick, clickAction);
            // The Android back key acts like Back in main-entry mode and like Cancel otherwise.
            // OnClose pops this entry again.
            AndroidBackKeyListener.Instance.Push(name,
                mIsFromMainEntry ? BtnBack.onClick : BtnCancel.onClick);

            BtnNormalPlane.RegOnClickEvent(OnBtnMoviePlaneClick);
            BtnLogoMoviePlane.RegOnClickEvent(OnBtnMoviePlaneClick);
            // A background click only leaves full screen and never enters it.
            BtnBg.RegOnClickEvent(() =>
            {
                if (mFullScreen)
                {
                    OnBtnMoviePlaneClick();
                }
            });
            // Taps on the error panel or the mobile-data panel also toggle the layout.
            NetworkErrorPanel.gameObject.RegOnClickEvent(OnBtnMoviePlaneClick);
            NetWorkFlowPanel.gameObject.RegOnClickEvent(OnBtnMoviePlaneClick);

            BtnPlay.RegOnClickEvent(
                () =>
                {
                    UpdatePlayBtnView(true);
                    mVideoMgr.Play();
                }, clickAction);
            BtnPause.RegOnClickEvent(
                () =>
                {
                    UpdatePlayBtnView(false);
                    mVideoMgr.Pause();
                }, clickAction);
            // While a drag is in progress, UpdateTimeView stops writing the slider. The video
            // seeks when the drag ends and when the slider is pressed.
            VideoPlayerSlider.gameObject.RegOnDragEvent(OnBeginDrag, OnEndDrag);
            VideoPlayerSlider.gameObject.RegOnPointerDownEvent(OnClickSliderDown);
            NetworkErrorPanel.GetComponentInChildren<Button>(true).RegOnClickEvent(OnBtnReplayClick, clickAction);
            BtnScan.RegOnClickEvent(OnBtnScanClick, clickAction);
            BtnNo.RegOnClickEvent(OnBtnNoClick, clickAction);
        }

        protected override void OnClose()
        {
            // In main-entry mode, the series, the current index and the player's current scan time
            // are saved, so the next visit resumes there.
            SendEvent(AudioEvent.ResumeMusic);
            //动画视频有播放则保存
            if (mIsFromMainEntry) GameSaveMgr.Instance.SaveSeriesMovieData(new SeriesMovieSavedData()
            {
                Series = mData.MovieSeries.ToString(),
                Index = mCurPlayIndex,
                ScanTime = mVideoMgr.GetVideoScanTime()
            });

            // The page-end message needs a selected movie, and mCurMovieInfo.MovieInfo stays null
            // until UpdateData has run.
            if (mIsFromMainEntry && mCurMovieInfo.MovieInfo != null)
            {
                SendMsg(new DataCollectionEndPageMsg()
                {
                    PageName = GetPageName4UMeng(mCurMovieInfo.MovieInfo.name)
                }); 
            }
            // Unhooks what the screen registered: the back key entry, MovieInfoMgr coroutines and
            // callbacks, pending downloads and the touch handler.
            AndroidBackKeyListener.Instance.Pop();
            MovieInfoMgr.Instance.StopCoroutines();
            WWWHelper.Instance.StopAllWWWW();
            EasyTouch.On_TouchStart -= OnTouchStart;
            MovieInfoMgr.Instance.ClearAction();
        }

        private void InitUIData()
        {
            mVideoMgr = NormalMoviePlane.GetComponent<VideoPlayerMgr>();
            mLogoVideoMgr = BtnLogoMoviePlane.GetComponent<VideoPlayerMgr>();
            mLoadings = Loading.GetComponent<UILoadings>();
            mOriginInfo = new MovieScreenInfo(
                MoviePlayPlane.localPosition,
                MoviePlayPlane.rectTransform().sizeDelta);
            mStandardInfo = new MovieScreenInfo(
                Vector3.zero,
                new Vector2(1280f, 720f));
            // Only UIMoreSkuPanel counts as the main entry, and that mode starts windowed; every
            // other caller starts in full screen.
            mIsFromMainEntry = mData.FromUI == UIFrom.UIMoreSkuPanel;
            if (mIsFromMainEntry)
            {
                //获取已保存的播放进度
                mMovieSavedData = GameSaveMgr.Instance.GetSeriesMovieData(mData.MovieSeries.ToString());
                // The saved index may point past a shorter list; InitMainEntryMovie then falls
                // back to 0.
                mCurPlayIndex = mMovieSavedData.Index;
                mSavedTime = mMovieSavedData.ScanTime;
            }
            mFullScreen = !mIsFromMainEntry;
        }

        private void InitUIView()
        {
            // In main-entry mode the tap-to-toggle buttons, the list panel and the movie name are
            // shown and Cancel is hidden; in the other mode it is the reverse.
            // UpdateFullScreenView then applies the layout.
            InitFullScrrenView(mIsFromMainEntry);
            UpdateFullScreenView(mFullScreen);
            NetworkErrorPanel.gameObject.SetActive(false);
            NetWorkFlowPanel.gameObject.SetActive(false);
        }

        private void RegisterVideoEvent()
        {
            if (mIsFromMainEntry)
            {
                // Only main-entry mode fetches a movie list, so only it listens for the list to
                // finish loading.
                MovieInfoMgr.Instance.OnloadComplete += OnMovieInfoLoadComplete;
            }
            MovieInfoMgr.Instance.OnError += OnNetworkError;
            // The logo clip pauses the background music and starts as soon as it is ready.
            mLogoVideoMgr.OnVideoReady = (() =>
            {
                SendEvent(AudioEvent.PauseMusic);
                mLogoVideoMgr.Play();
            });
            // When the logo ends, the main video plays at once if it has already loaded. Otherwise
            // OnNormalVideoReady starts it later, because mIsLogo is now false.
            mLogoVideoMgr.OnVideoFinished = (() =>
            {
                mIsLogo = false;
                mLogoVideoMgr.gameObject.SetActive(false);
                if (mVideoMgr.IsLoaded)
                {
                    mVideoMgr.Play();
                }
            });
            // Timeouts are ignored while there is no network, because CheckNetWorkState already
            // shows the error panel for that case.
            mVideoMgr.OnTimeOut = (() =>
            {
                if (NetWorkUtil.IsNoNet)
                {
                    return;
                }
                ShowNetWorkErrorPanel(GameDataModule.MovieOverTime);
            });
            mVideoMgr.OnVideoReady = OnNormalVideoReady;
            mVideoMgr.OnVideoFIrstFrameReady = (()
                // 隐藏加载菊花
                => mLoadings.CircleStop());
            mVideoMgr.OnMoviePlay = (() => UpdatePlayBtnView(true));
            mVideoMgr.OnVideoFinished = OnVideoFinished;
            // A player error triggers ReLoadVideo, which may request the list again or reload the
            // current movie.
            mVideoMgr.OnVideoErrored = ReLoadVideo;
        }

        private void StartPlay()
        {
            // The logo starts loading at once. In main-entry mode the real video waits for the
            // requested list, which arrives in OnMovieInfoLoadComplete.
            LoadLogoVideo();
            StartCoroutine(StartCountFullScreenTime());
            StartCoroutine(StartCheckNetWork());
            // The title text key is the series value followed by "Series".
            TitleName.text = GameDataModule.GetTextByKey(mData.MovieSeries + "Series");
            if (mIsFromMainEntry)
            {
                SendMsg(new RequestMoviesMsg(MovieInfoEvent.GetAnimationData, mData.MovieSeries));
            }
            else
            {
                MovieName.text = mData.MovieInfo.name;
                mVideoMgr.LoadVideo(mData.MovieInfo.link_address);
            }
        }

        /// <summary>
        /// The saved time is restored only for the movie whose index matches the saved index. For
        /// example, with saved index 2 and time 40, the time is passed to ScanedTime when movie 2
        /// becomes ready, and mSavedTime is then 0 for any later load.
        /// </summary>
        private void OnNormalVideoReady()
        {
            Debug.Log("==CurPlayIndex>>>" + mCurPlayIndex + "  " + mMovieSavedData?.Index);
            // 记录上一次的播放，先前进度
            if (mIsFromMainEntry && mCurPlayIndex == mMovieSavedData.Index)
            {
                Debug.LogFormat("Time:{0}", mSavedTime);
                mVideoMgr.ScanedTime = mSavedTime;
                mSavedTime = 0;
            }
            // If the logo is still playing, the main video stays paused until the logo's finished
            // callback plays it.
            if (mIsLogo)
            {
                mVideoMgr.Pause();
            }
            else
            {
                mVideoMgr.Play();
            }
        }

        private void OnVideoFinished()
        {
            //循环播放
            if (mIsFromMainEntry)
            {
                // With no list built yet there is nothing to advance to.
                if (mMovieItemList.Count <= 0)
                {
                    return;
                }
                SendMsg(new DataCollectionEndPageMsg()
                {
                    PageName = GetPageName4UMeng(mCurMovieInfo.MovieInfo.name)
                });
                // 播放垫片视频
                LoadLogoVideo();
                // The index wraps around the list. With MoviesCount 5, index 4 becomes (4 + 1) % 5
                // = 0.
                mCurPlayIndex = (mCurPlayIndex + 1) % mData.MoviesCount;
                mCurMovieInfo.UpdateData(mCurPlayIndex);
                mVideoMgr.LoadVideo(mCurMovieInfo.MovieInfo.link_address);
                ShowSelectedFrame(mCurPlayIndex);
                SendMsg(new DataCollectionBeginPageMsg()
                {
                    PageName = GetPageName4UMeng(mCurMovieInfo.MovieInfo.name)
                });
            }
            else
            {
                OnBtnCancelClick();
            }
        }

        private void OnMovieInfoLoadComplete()
        {
            // With no network the list is not built; ReLoadVideo requests it again later when the
            // item list is still empty.
            if (NetWorkUtil.IsNoNet)
            {
                return;
            }
            InitMainEntryMovie();
            UpdateMovieScrollView();
        }

        private void OnNetworkError()
        {
            if (NetWorkUtil.IsNoNet)
            {
                return;
            }
            ShowNetWorkErrorPanel(GameDataModule.MovieServersBad);
        }

        private void OnBtnBackClick()
        {
            CloseSelf();
            PTUIManager.Instance.OpenUI<UIMoreSkuPanel>(0, new UIMoreSkuPanelData());
        }

        private void OnBtnCancelClick()
        {
            CloseSelf();
            // Only UIMoreSKUDetail and UISeriesDisplayPanel are shown again; any other FromUI
            // value just closes this screen.
            switch (mData.FromUI)
            {
                case UIFrom.UIMoreSKUDetail:
                    PTUIManager.Instance.ShowUI<UIMoreSKUDetail>();
                    break;
                case UIFrom.UISeriesDisplayPanel:
                    PTUIManager.Instance.ShowUI<UISeriesDisplayPanel>();
                    break;
            }
        }

        private void Update()
        {
            UpdateTimeView();
        }

        /// <summary>
        /// Runs every frame. Nothing is updated unless the main video is playing and not finished.
        /// </summary>
        private void UpdateTimeView()
        {
            //是否加载视频是否播放完
            if (!mVideoMgr.IsPlaying || mVideoMgr.IsFinished)
            {
                return;
            }
            CostTime.text = mVideoMgr.GetVideoCostTime();
            RemainTime.text = mVideoMgr.GetVideoRemainTime();
            //是否拖拽中
            if (!isDraging)
            {
                // During a drag the slider keeps the user's position instead of snapping back to
                // the playback progress.
                VideoPlayerSlider.value = mVideoMgr.GetVideoProgress();
            }
        }

        /// <summary>
        /// 开始拖拽
        /// </summary>
        /// <param name="eventData"></param>
        private void OnBeginDrag(BaseEventData eventData)
        {
            isDraging = true;
        }

        /// <summary>
        /// 结束拖拽
        /// </summary>
        /// <param name="eventData"></param>
        private void OnEndDrag(BaseEventData eventData)
        {
            // Seeks first and clears the flag after, so Update cannot overwrite the slider in
            // between.
            mVideoMgr.SetVideoProgress(VideoPlayerSlider.value);
            isDraging = false;
        }

        /// <summary>
        /// 单击进度条
        /// </summary>
        /// <param name="eventData"></param>
        private void OnClickSliderDown(BaseEventData eventData)
        {
            mVideoMgr.SetVideoProgress(VideoPlayerSlider.value);
        }

        private void OnBtnMoviePlaneClick()
        {
            mFullScreen = !mFullScreen;
            UpdateFullScreenView(mFullScreen);
        }

        private void OnBtnReplayClick()
        {
            // Does nothing without a network. It requests the list again and resumes only if
            // ContinuePlay's network check passes.
            if (NetWorkUtil.IsNoNet)
            {
                return;
            }
            NetworkErrorPanel.gameObject.SetActive(false);
            SendMsg(new RequestMoviesMsg(MovieInfoEvent.GetAnimationData, mData.MovieSeries));
            ContinuePlay();
        }

        private void OnBtnScanClick()
        {
            NetWorkFlowPanel.gameObject.SetActive(false);
            // Resumes a logo that the mobile-data prompt paused, then reloads the main video.
            if (mIsLogo)
            {
                mLogoVideoMgr.Play();
            }
            ReLoadVideo();
            isAllowPlay = true;
        }

        private void OnBtnNoClick()
        {
            NetWorkFlowPanel.gameObject.SetActive(false);
            isAllowPlay = false;
        }

        private void OnTouchStart(Gesture gesture)
        {
            // logo视频播放过程中和视频播放没加载的时候不会相应touch事件
            if (mIsLogo || !mVideoMgr.IsLoaded) //视频加载时候不响应
            {
                return;
            }
            // 每次有事件都要重新计时
            mLimitTime = -1;
            // In single-movie mode a touch also shows Cancel and the controls; the idle timer
            // hides them again.
            if (!mIsFromMainEntry)
            {
                UpdateFullScreenViewWithCancel(true);
            }
        }

        private IEnumerator StartCountFullScreenTime()
        {
            while (true)
            {
                // Traced: after a reset to -1, the next pass counts to 0, and the value reaches 10
                // after eleven passes, about 10 to 11 seconds later. Counting continues past 10,
                // so the action does not repeat.
                mLimitTime++;
                yield return new WaitForSeconds(1);
                // In main-entry mode the screen switches to full screen; in the other mode Cancel
                // and the controls are hidden.
                if (mLimitTime == 10)
                {
                    if (mIsFromMainEntry)
                    {
                        if (!mFullScreen)
                        {
                            mFullScreen = true;
                            UpdateFullScreenView(mFullScreen);
                        }
                    }
                    else
                    {
                        UpdateFullScreenViewWithCancel(false);
                    }
                }
            }
        }

        private void UpdateFullScreenViewWithCancel(bool isShow)
        {
            BtnCancel.gameObject.SetActive(isShow);
            MovieCtrlPanel.gameObject.SetActive(isShow);
        }

        private IEnumerator StartCheckNetWork()
        {
            while (true)
            {
                CheckNetWorkState();
                yield return new WaitForSeconds(0.2f);
            }
        }

        /// <summary>
        /// 检查网络状态
        /// </summary>
        private void CheckNetWorkState()
        {
            // Acts only when the state changes, so the panels are not re-shown every 0.2 seconds.
            if (mLastNetWorkState == NetWorkUtil.CurNetState)
            {
                return;
            }
            NetWorkFlowPanel.gameObject.SetActive(false);
            NetworkErrorPanel.gameObject.SetActive(false);
            Debug.Log(mLastNetWorkState);
            // Resumes after leaving the no-network state or leaving mobile data without
            // permission; ContinuePlay checks again for Wi-Fi or allowed mobile data. For example,
            // mobile data without permission followed by Wi-Fi reloads the logo and the video.
            if (mLastNetWorkState == NetWorkState.Null || (mLastNetWorkState == NetWorkState.Flow && !isAllowPlay))
            {
                ContinuePlay();
            }
            // Records the new state. Mobile data shows the prompt, Wi-Fi shows nothing, and any
            // other state counts as Null and shows the error panel.
            if (NetWorkUtil.IsFlow)
            {
                mLastNetWorkState = NetWorkState.Flow;
                ShowNetWorkFlowPanel();
            }
            else if (NetWorkUtil.IsWifi)
            {
                mLastNetWorkState = NetWorkState.Wifi;
            }
            else
            {
                mLastNetWorkState = NetWorkState.Null;
                ShowNetWorkErrorPanel(GameDataModule.MovieNetWorkBad);
            }
        }

        /// <summary>
        /// 网络错误
        /// </summary>
        /// <param name="prompt"></param>
        private void ShowNetWorkErrorPanel(string prompt)
        {
            mLoadings.CircleStop();
            mLogoVideoMgr.Stop();
            BtnLogoMoviePlane.gameObject.SetActive(false);
            mVideoMgr.Stop();
            // The prompt goes into the first Text under the error panel, including inactive ones.
            NetworkErrorPanel.GetComponentInChildren<Text>(true).text = prompt;
            NetWorkFlowPanel.gameObject.SetActive(false);
            NetworkErrorPanel.gameObject.SetActive(true);
        }

        private void ShowNetWorkFlowPanel()
        {
            if (isAllowPlay) return;
            mLoadings.CircleStop();
            mLogoVideoMgr.Pause();
            mVideoMgr.Pause();
            // Keeps the paused position in ScanedTime, the property that OnNormalVideoReady also
            // sets to restore saved progress.
            mVideoMgr.ScanedTime = mVideoMgr.GetVideoScanTime();
            NetworkErrorPanel.gameObject.SetActive(false);
            NetWorkFlowPanel.gameObject.SetActive(true);
        }

        /// <summary>
        /// Loads the current movie and opens its page. For example, a saved index of 7 with
        /// MoviesCount 5 restarts at 0.
        /// </summary>
        private void InitMainEntryMovie()
        {
            // 已保存的索引超出当前列表时从第一个开始
            if (mCurPlayIndex >= mData.MoviesCount)
            {
                mCurPlayIndex = 0;
            }
            mCurMovieInfo.UpdateData(mCurPlayIndex);
            mVideoMgr.LoadVideo(mCurMovieInfo.MovieInfo.link_address);
            SendMsg(new DataCollectionBeginPageMsg()
            {
                PageName = GetPageName4UMeng(mCurMovieInfo.MovieInfo.name)
            });
        }

        private void UpdateMovieScrollView()
        {
            Log.I(">>>>>>>>>>>UpdateMovieScrollView");
            ClearViewData();
            WWWHelper.Instance.StopAllWWWW();
            GameObject tempItem = MovieGrid.gameObject;
            Transform contentTransform = MovieScroll.content;
            int count = mData.MoviesCount;
            for (int i = 0; i < count; i++)
            {
                // A per-iteration copy, because the for variable is shared across iterations and
                // every click closure would otherwise see the final count.
                int index = i;
                // The inactive MovieGrid object serves as the template, and each clone is
                // activated under the scroll content.
                GameObject itemObj = Instantiate(tempItem);
                itemObj.transform.SetParent(contentTransform, false);
                itemObj.SetActive(true); 
                MovieItem item = itemObj.GetComponent<MovieItem>();
                item.SetData(MovieInfoMgr.Instance.MovieAdvertiseList[i].name, () => OnMovieItemClick(index));
                // The thumbnail is filled in later, when its download completes.
                WWWHelper.Instance.WWWGetTexture(
                    MovieInfoMgr.Instance.MovieAdvertiseList[i].image,
                    15f,
                    (tex) =>
                    {
                        item.SetData(tex);
                    });
                mMovieItemList.Add(item);
            }
            // Highlights the current index, which must lie inside the newly built list.
            ShowSelectedFrame(mCurPlayIndex);
        }

        private void ClearViewData()
        {
            if (mMovieItemList == null)
            {
                return;
            }
            int count = mMovieItemList.Count;
            if (count <= 0)
            {
                return;
            }
            for (int i = 0; i < count; i++)
            {
                Destroy(mMovieItemList[i].gameObject);
            }
            mMovieItemList.Clear();
        }

        private void OnMovieItemClick(int index)
        {
            SendMsg(new AudioSoundMsg("BUTTON"));
            if (NetWorkUtil.IsNoNet || (NetWorkUtil.IsFlow && !isAllowPlay))
            {
                return;
            }
            // Clicks are ignored with no network or on mobile data without permission. Otherwise
            // the logo restarts, the old video is unloaded and the time is reset, so the new movie
            // starts at zero.
            LoadLogoVideo();
            mVideoMgr.Stop();
            mVideoMgr.UnLoad();
            mVideoMgr.ScanedTime = 0;
            // 记录上一次动画
            SendMsg(new DataCollectionEndPageMsg()
            {
                PageName = GetPageName4UMeng(mCurMovieInfo.MovieInfo.name)
            });
            mCurPlayIndex = index;
            mCurMovieInfo.UpdateData(index);
            ShowSelectedFrame(mCurPlayIndex);
            SendMsg(new DataCollectionBeginPageMsg()
            {
                PageName = GetPageName4UMeng(mCurMovieInfo.MovieInfo.name)
            });
            // 加0.1s延时，解决图片闪一下的bug
            DelayNode delayNode = new DelayNode(0.1f) { OnEndedCallback = () => mVideoMgr.LoadVideo(mCurMovieInfo.MovieInfo.link_address) };
            // The new video loads after a 0.1-second delay.
            StartCoroutine(delayNode.Execute());
        }

        private void InitFullScrrenView(bool isInitWithFullScreen)
        {
            BtnBg.enabled = isInitWithFullScreen;
            BtnNormalPlane.enabled = isInitWithFullScreen;
            BtnLogoMoviePlane.enabled = isInitWithFullScreen;
            BtnCancel.gameObject.SetActive(!isInitWithFullScreen);
            CartoonPanel.gameObject.SetActive(isInitWithFullScreen);
            MovieName.transform.parent.gameObject.SetActive(isInitWithFullScreen);
        }

        private void UpdateFullScreenView(bool isFullScreen)
        {
            CartoonPanel.gameObject.SetActive(!isFullScreen);
            MovieScreenInfo screenInfo = isFullScreen ? mStandardInfo : mOriginInfo;
            // The plane is activated before its layout is applied.
            if (!MoviePlayPlane.gameObject.activeInHierarchy)
            {
                MoviePlayPlane.gameObject.SetActive(true);
            }
            MoviePlayPlane.localPosition = screenInfo.ScreenPos;
            MoviePlayPlane.rectTransform().sizeDelta = screenInfo.ScreenSize;
 
            if (isFullScreen)
            {
                // In full screen the background is black, and controls show only in single-movie
                // mode; windowed mode always shows controls on a background coloured from a fixed
                // hex string.
                BtnBg.enabled = mIsFromMainEntry;
                BtnBg.image.color = Color.black;
                MovieCtrlPanel.gameObject.SetActive(!mIsFromMainEntry);
            }
            else
            {
                BtnBg.image.color = "#FFCD1F".ToColor();
                MovieCtrlPanel.gameObject.SetActive(true);
            }
        }

        private void LoadLogoVideo()
        {
            if (NetWorkUtil.IsNoNet)
            {
                return;
            }
            mLimitTime = -1;
            mIsLogo = true;
            // Each logo load also resets the idle timer and starts the spinner. The main video's
            // first frame or the error panel stops the spinner.
            mLogoVideoMgr.LoadVideo("logo.mp4");
            BtnLogoMoviePlane.gameObject.SetActive(true);
            mLoadings.CirclePlay();
        }

        private void ReLoadVideo()
        {
            if (mIsFromMainEntry)
            {
                // In main-entry mode with no items built, the whole list is requested again;
                // otherwise the current movie reloads. Single-movie mode reloads the passed link.
                if (mMovieItemList == null || mMovieItemList.Count <= 0)
                {
                    SendMsg(new RequestMoviesMsg(MovieInfoEvent.GetAnimationData, mData.MovieSeries));
                }
                else
                {
                    mLoadings.CirclePlay();
                    mVideoMgr.ReLoadVideo();
                }
            }
            else
            {
                mVideoMgr.LoadVideo(mData.MovieInfo.link_address);
            }
        }

        private void ShowSelectedFrame(int index)
        {
            MovieName.text = MovieInfoMgr.Instance.GetMovieNameByIndex(index);
            if (mMovieItemList == null || mMovieItemList.Count <= 0)
            {
                return;
            }
            mMovieItemList.ForEach(t => t.UpdateSelectView(false));
            // The movie name is set even with an empty list. The index must lie inside the list.
            mMovieItemList[index].UpdateSelectView(true);
        }

        private void ContinuePlay()
        {
            // Resumes only on Wi-Fi, or on mobile data the user has accepted.
            if (!NetWorkUtil.IsWifi && !(NetWorkUtil.IsFlow && isAllowPlay))
            {
                return;
            }
            LoadLogoVideo();
            ReLoadVideo();
        }

        private void UpdatePlayBtnView(bool isPlay)
        {
            BtnPlay.gameObject.SetActive(!isPlay);
            BtnPause.gameObject.SetActive(isPlay);
        }

        /// <summary>
        /// Builds the page name sent with the page begin and end messages.
        /// </summary>
        private string GetPageName4UMeng(string pageName)
        {
            return GameConstDefine.DONGHUA("更多精彩", pageName);
        }

        private void OnApplicationPause(bool pause)
        {
            Debug.Log("movie pause : " + pause + " " + mVideoMgr.MovieTime);

            // On resume, main-entry mode goes windowed and the idle timer resets, then the video
            // reloads. On pause, a non-zero scan time is kept in ScanedTime; a zero reading does
            // not overwrite the earlier value.
            if (!pause)
            {
                if (mIsFromMainEntry)
                {
                    mLimitTime = -1;
                    mFullScreen = false;
                    UpdateFullScreenView(mFullScreen);
                }
                ReLoadVideo();
            }
            else
            {
                if (mVideoMgr.GetVideoScanTime() != 0)
                {
                    mVideoMgr.ScanedTime = mVideoMgr.GetVideoScanTime();
                }
            }
        }
    }
}
