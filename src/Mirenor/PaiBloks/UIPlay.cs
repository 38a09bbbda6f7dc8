/*
 * Runs the step-by-step assembly screen for one SKU model. InitUI logs the start, then a coroutine
 * instantiates the gameplay prefab, waits for the ModelManager to build the blocks, and only then
 * sets up key points, background, help and keyframe callbacks, and restores a saved step. Input
 * from the step slider, the prev/next buttons and the key points moves the ModelManager between
 * steps. The manager's keyframe callbacks then sync the slider, progress text, key points and part
 * preview. The shared isMoveSlider flag marks user scrubbing, which suppresses previews, sounds,
 * auto help and key point animation. Closing saves the step, unregisters callbacks and destroys
 * the gameplay object.
 */
using DG.Tweening;
using Mirenor.PaiBloks.Common;
using RalviTor.Core;
using RalviTor.Framework;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    /// <summary>
    /// UI显示
    /// </summary>
    public class UIPlay : PTUIBehaviour
    {
        /// <summary>
        /// Allocated when the panel is constructed, and recycled and cleared in OnClose.
        /// </summary>
        private RalviTor.Framework.ResLoader mResLoader = RalviTor.Framework.ResLoader.Allocate();
        private UIPlayData mData;
        private ModelManager mBlockMgr;
        /// <summary>
        /// Set by OnCompleteAll and cleared at every keyframe start and on SKU refresh. The next
        /// button uses it to decide whether to open the done panel.
        /// </summary>
        private bool isAllComplete = false;

        /// <summary>
        /// Layer name passed to block initialisation, both async and sync.
        /// </summary>
        private string mLayer = "Assemeble";

        [SerializeField]
        public Button BtnList;
        [SerializeField]
        public Button BtnBack;

        [SerializeField]
        public Button BtnPrevActive;
        [SerializeField]
        public Button BtnPrevDisable;
        [SerializeField]
        public Button BtnNext;
        [SerializeField]
        public Button BtnHelp;

        [SerializeField]
        public RectTransform PartItem;
        [SerializeField]
        public ScrollRect ScrollPreview;

        [SerializeField]
        public Slider Steps;

        [SerializeField]
        public Text StepsTextWhite;
        [SerializeField]
        public Text StepsTextBlue;

        [SerializeField]
        public RectTransform PointContent;

        [SerializeField]
        public RectTransform HelpContent;

        /// <summary>
        /// True while the user presses or drags the slider, and briefly during Direct2Slider.
        /// Keyframe and slider handlers check it so that playback caused by scrubbing shows no
        /// preview, sound, auto help or key point animation.
        /// </summary>
        private bool isMoveSlider = false;
        /// <summary>
        /// Step recorded at the last pointer-up. It is written only in OnPointerUp and prevents
        /// replaying when the slider was released on the same step.
        /// </summary>
        private int mPreStep = 0;
        protected override void InitUI(IUIData uiData = null)
        {
            // Any other data type casts to null here.
            mData = uiData as UIPlayData;

            InitUIData();
            StartCoroutine(InitUIView());
        }

        protected override void ProcessMsg(int key, PTMsg msg)
        {
            switch (key)
            {
                case (int)MsgId.RefreshSkuData:
                    RefreshSkuData(msg as UIRefreshSkuMsg);
                    break;
            }
        }

        /// <summary>
        /// The back button's onClick is also pushed to the Android back-key listener under this
        /// panel's name, so the hardware back key runs the same handler. It is popped in OnClose.
        /// </summary>
        protected override void RegisterUIEvent()
        {
            RegisterEvent<UIPlayEvent>(UIPlayEvent.RefreshSku);
            PTUIEventUtil.OnClick(BtnBack, OnBackClick, OnClickDown);
            PTMonoSingleton<AndroidBackKeyListener>.Instance.Push(name, BtnBack.onClick);

            BtnList.onClick.AddListener(OnBtnListClick);

            BtnPrevActive.onClick.AddListener(OnBtnPrevActiveClick);
            BtnNext.onClick.AddListener(OnBtnNextClick);
            BtnHelp.onClick.AddListener(OnBtnHelpClick);

            Steps.onValueChanged.AddListener(OnSliderValueChanged);
            // The slider gets both drag and pointer callbacks, so a press without a drag still
            // jumps to and replays a step.
            PTUIEventListener.Get(Steps.gameObject).onBeginDrag = OnStepSliderBeginDrag;
            PTUIEventListener.Get(Steps.gameObject).onEndDrag = OnStepSliderEndDrag;
            PTUIEventListener.Get(Steps.gameObject).onPointerDown = OnPointerDown;
            PTUIEventListener.Get(Steps.gameObject).onPointerUp = OnPointerUp;
        }

        protected override void OnShow()
        {
            if (IsStoryMainGroup()) { PTUIManager.Instance.ShowUI<UIPlayStoryTheme>(); }
            SetEnableCtrl(true);
            UpdateBgView(true);
            UpdateBtnBackView(true);
            mBlockMgr.InitCamera();

            // 还原摄像机到上次缓存数据
            mBlockMgr.SetCameraSaveData();
        }

        /// <summary>
        /// The camera state is saved before controls are disabled so OnShow can restore it.
        /// </summary>
        protected override void OnHide()
        {
            // 保存当前摄像机数据
            mBlockMgr.SaveCameraData();
            SetEnableCtrl(false);
            if (IsStoryMainGroup()) { PTUIManager.Instance.HideUI<UIPlayStoryTheme>(); }
            UpdateBgView(false);
        }

        /// <summary>
        /// The step is saved first, while Steps still holds the current value. Keyframe callbacks
        /// are removed before the gameplay object that owns the ModelManager is destroyed.
        /// </summary>
        protected override void OnClose()
        {
            SaveStep();
            ClearKeyPointData();

            var pageName = GameConstDefine.CHEKU_SKU_BAIBIAN(mData.mDataCollectSkuName, mData.BloksName);
            SendMsg(new DataCollectionEndPageMsg()
            {
                PageName = pageName
            });

            RegisterKeyframeEvent(false);
            PTMonoSingleton<AndroidBackKeyListener>.Instance.Pop();
            PTUIManager.Instance.CloseUI<UIBlock3DParts>();
            if (IsStoryMainGroup()) { PTUIManager.Instance.CloseUI<UIPlayStoryTheme>(); }
            ObjectExtension.DestroySelf(mGamePlayObj);

            mResLoader?.Recycle2Cache();
            mResLoader = null;
            PBResLoader.Instance.Release();
        }

        public void UpdateBtnBackView(bool isShow)
        {
            BtnBack.gameObject.SetActive(isShow);
        }

        public void SetEnableCtrl(bool isEnable)
        {
            mBlockMgr.SetCtrlState(isEnable);
        }

        private void OnClickDown()
        {
            SendMsg(new AudioSoundMsg("BUTTON"));
        }

        /// <summary>
        /// Stops playback, logs finishing the level, then closes this panel and reopens the SKU
        /// menu. Story and daguo series also open the instructions panel; other series open the car
        /// list.
        /// </summary>
        private void OnBackClick()
        {
            OnClickDown();

            //停止播放当前剪辑动画
            mBlockMgr.Stop();

            // 返回按钮日志
            SendMsg(new DataCollectionFinishLevelMsg()
            {
                LevelID = mData.ConfigFile,
            });

            CloseSelf();
            UIMgr.OpenPanel<UISKUMenu>(0, new UISKUMenuData()
            {
                FromUI = UIFrom.UIPlay
            });
            if (IsStory() || IsDaGuo())
            {
                UIMgr.OpenPanel<UIInstructionsPanel>(0, new UIInstructionsPanelData(mData.SelectedSKUID, UIFrom.UIPlay));
            }
            else
            {
                UIMgr.OpenPanel<UICarList>(0, new UICarListData()
                {
                    SelectedSKUID = mData.SelectedSKUID,
                    FromUI = UIFrom.UIPlay
                });
            }
        }

        /// <summary>
        /// Disables the 3D controls and hides the back button while the parts list panel is open.
        /// </summary>
        private void OnBtnListClick()
        {
            OnClickDown();
            SetEnableCtrl(false);
            PTUIManager.Instance.OpenUI<UICarPartsList>(0, new UICarPartsListData()
            {
                blocksPartInfos = mBlockMgr.BlockTypeInfos(),
                ConfigFile = mData.ConfigFile
            });
            UpdateBtnBackView(false);
        }

        /// <summary>
        /// After stepping back, the slider and progress text are synced to the manager's new index.
        /// </summary>
        private void OnBtnPrevActiveClick()
        {
            OnClickDown();
            mBlockMgr.PlayPrevStep(false);
            UpdateSliderValue();
        }

        /// <summary>
        /// At step 0 this starts the play guide. Once every step has completed, it opens the done
        /// panel and hides this panel. The next-step call still runs afterwards.
        /// </summary>
        private void OnBtnNextClick()
        {
            OnClickDown();

            if (mBlockMgr.GetCurIndex() == 0)
            {
                this.SendEvent<GuideEvent>(GuideEvent.StartUIPlayGuide);
            }

            if (isAllComplete) //全部完成
            {
                // False only for a story main group whose theme page is not complete; for example,
                // any non-story series gives true.
                bool isBuildingComplete = !(IsStoryMainGroup() && !mStoryThemePage.IsComplete);
                PTUIManager.Instance.OpenUI<UIModelDone>(0, new UIModelDoneData()
                {
                    SelectedSKUID = mData.SelectedSKUID,
                    IsShowInstruction = IsStory() || IsDaGuo(),
                    SpineEffectName = mData.SkuItem.DoneSpine,
                    IsBuildingComplete = isBuildingComplete,
                    IsStoryMainGroup = IsStoryMainGroup(),
                    SkuCarItem = mData.SkuCarItem
                });
                Hide();
            }
            mBlockMgr.PlayNextStep(false);
            UpdateSliderValue();
        }

        private void OnBtnHelpClick()
        {
            OnClickDown();
            ShowStepHelp(mBlockMgr.PbKeyframeMgr.CurKeyFrame);
        }

        /// <summary>
        /// Callbacks are registered and removed as a set. RefreshSkuData removes and re-adds them
        /// around re-initialisation so handlers are not duplicated.
        /// </summary>
        private void RegisterKeyframeEvent(bool isRegister)
        {
            if (isRegister)
            {
                mBlockMgr.PbKeyframeMgr.RegisterKeyframeStart(OnKeyFrameStart);
                mBlockMgr.PbKeyframeMgr.RegisterKeyframeComplete(OnKeyFrameComplete);
                mBlockMgr.PbKeyframeMgr.RegisterKeyframeItemComplete(OnKeyFrameItemComplete);
                mBlockMgr.PbKeyframeMgr.RegisterCompleteAll(OnCompleteAll);
            }
            else
            {
                mBlockMgr.PbKeyframeMgr.RemoveKeyframeStart(OnKeyFrameStart);
                mBlockMgr.PbKeyframeMgr.RemoveKeyframeComplete(OnKeyFrameComplete);
                mBlockMgr.PbKeyframeMgr.RemoveKeyframeItemComplete(OnKeyFrameItemComplete);
                mBlockMgr.PbKeyframeMgr.RemoveCompleteAll(OnCompleteAll);
            }
        }

        /// <summary>
        /// The slider is locked while a keyframe plays and unlocked in OnKeyFrameComplete. The help
        /// button shows only on guide points, and the prev button is hidden at step 0.
        /// </summary>
        private void OnKeyFrameStart(PBKeyFrame curKeyFrame)
        {
            mKeyPointMgr.CheckPointState(curKeyFrame.Index);
            BtnHelp.gameObject.SetActive(curKeyFrame.IsGuidePoint);
            isAllComplete = false;
            Steps.interactable = false;
            UpdateBtnPreView(curKeyFrame.Index != 0);
            UpdateSliderValue();
            if (!isMoveSlider)
            {
                UpdatePreviewImg(curKeyFrame.Index, curKeyFrame.IsUnit);
            }
        }

        private void OnKeyFrameComplete(PBKeyFrame curKeyFrame)
        {
            Steps.interactable = true;
            // Help pops up automatically only once per part. ShowStepHelp records the part in
            // GameSaveMgr, so later completions of that part skip this.
            if (!isMoveSlider && curKeyFrame.IsGuidePoint && curKeyFrame.PointInfo != null &&
                !PTMonoSingleton<GameSaveMgr>.Instance.GetHasPopThisPartInfo(curKeyFrame.PointInfo.AnimInfo))
            {
                ShowStepHelp(curKeyFrame);
            }
        }

        private void OnKeyFrameItemComplete(PBKeyFrameItem curFrameItem)
        {
            // The assemble sound plays only for unit items during normal playback, not while
            // scrubbing.
            if (!isMoveSlider && curFrameItem.IsUnit)
            {
                SendMsg(new AudioSoundMsg("ASSEMBLE"));
            }
        }

        private void OnCompleteAll()
        {
            isAllComplete = true;
        }

        /// <summary>
        /// Setting Steps.value raises onValueChanged, so this guard keeps UpdateSliderValue's
        /// writes during playback from calling SlideAction.
        /// </summary>
        private void OnSliderValueChanged(float value)
        {
            if (!isMoveSlider) { return; }
            PlayFollowSlider(value);
        }

        private void OnStepSliderBeginDrag(BaseEventData obj)
        {
            isMoveSlider = true;
        }

        /// <summary>
        /// Ending a drag plays the step where the slider stopped.
        /// </summary>
        private void OnStepSliderEndDrag(BaseEventData obj)
        {
            isMoveSlider = false;
            mBlockMgr.PlayCurrentStep();
        }

        /// <summary>
        /// Ignored while a keyframe plays, because the slider is non-interactable then. Otherwise
        /// it shows the blue progress bubble and jumps straight to the pressed value.
        /// </summary>
        private void OnPointerDown(BaseEventData eventData)
        {
            if (!Steps.interactable) { return; }
            SendMsg(new AudioSoundMsg("BUTTON"));
            isMoveSlider = true;
            StepsTextBlue.transform.parent.Show();
            PlayFollowSlider(Steps.value);
        }

        private void OnPointerUp(BaseEventData eventData)
        {
            if (!Steps.interactable) { return; }
            isMoveSlider = false;
            StepsTextBlue.transform.parent.Hide();
            // Replays only when the released step differs from the one recorded at the last
            // release.
            if (mPreStep!=(int)Steps.value)
            {
                mBlockMgr.PlayCurrentStep();
                mPreStep=(int)Steps.value;
            }
        }

        /// <summary>
        /// Jumps to a step from code using the same scrub suppression as a user drag. It does not
        /// play the step; InitUIView calls PlayCurrentStep afterwards itself.
        /// </summary>
        private void Direct2Slider(float value)
        {
            isMoveSlider = true;
            PlayFollowSlider(value);
            isMoveSlider = false;
        }

        /// <summary>
        /// Rounds to the nearest step, so 3.6 becomes 4. The slider and text are then synced to the
        /// index the manager actually reached. At step 0 the preview is hidden, and a story main
        /// group shows its SKU list only at step 0.
        /// </summary>
        private void PlayFollowSlider(float value)
        {
            int index = Mathf.RoundToInt(value);
            mBlockMgr.SlideAction(index);
            UpdateBtnPreView(index != 0);
            UpdateSliderValue();
            if (Steps.value == 0)
            {
                ScrollPreview.gameObject.SetActive(false);
            }

            if (IsStoryMainGroup())
            {
                if (mBlockMgr.GetCurIndex() == 0)
                {
                    SendEvent<UIPlayStoryThemeEvent>(UIPlayStoryThemeEvent.ShowSkuList);
                }
                else
                {
                    SendEvent<UIPlayStoryThemeEvent>(UIPlayStoryThemeEvent.HideSkuList);
                }
            }
        }

        private KeyPointMgr mKeyPointMgr;
        /// <summary>
        /// Needs mTotalStepsCount, so it runs only after block initialisation has set the count.
        /// </summary>
        private void InitKeyPointView()
        {
            mKeyPointMgr = PointContent.GetComponent<KeyPointMgr>();
            mKeyPointMgr.InitPoints(mBlockMgr.GetKeyPointsInfo(), mTotalStepsCount);
            mKeyPointMgr.RegisterKeyPointClick(OnKeyPointClick);
            mKeyPointMgr.RegisterPoint2HighlightStateEvent(OnPoint2HighlightState);
        }

        /// <summary>
        /// Set by a key point click so the highlight caused by that jump plays no sprite animation,
        /// even if isMoveSlider has already been reset. It is cleared after any highlight callback.
        /// </summary>
        private bool isKeyPointClick = false;

        private void OnKeyPointClick(PBPointInfo pointInfo)
        {
            isKeyPointClick = true;
            Direct2Slider(pointInfo.StepIndex);
        }

        private void OnPoint2HighlightState(PBPointInfo pointInfo)
        {
            if (!isMoveSlider && !isKeyPointClick)
            {
                mKeyPointMgr.PlayAnimation(pointInfo.SpriteAnimInfo);
            }

            isKeyPointClick = false;
        }

        /// <summary>
        /// Called before key points are rebuilt on SKU refresh and on close, so old handlers are
        /// not left registered.
        /// </summary>
        private void ClearKeyPointData()
        {
            mKeyPointMgr.UnRegisterKeyPointClick(OnKeyPointClick);
            mKeyPointMgr.UnRegisterPoint2HighlightStateEvent(OnPoint2HighlightState);
        }

        private StepHelpMgr mStepHelpMgr;
        private void InitStepHelpContent()
        {
            mStepHelpMgr = HelpContent.GetComponent<StepHelpMgr>();
            mStepHelpMgr.Hide();
        }
        /// <summary>
        /// Does nothing if help is already showing or the keyframe has no point info. It records
        /// the part as shown, which stops the automatic popup in OnKeyFrameComplete.
        /// </summary>
        private void ShowStepHelp(PBKeyFrame keyFrame)
        {
            if (mStepHelpMgr.IsShow ||
                keyFrame == null || keyFrame.PointInfo == null) { return; }
            Debug.Log(keyFrame.PointInfo.ToString());
            mStepHelpMgr.UpdateData(keyFrame.PointInfo.GetPointIntroList());
            PTMonoSingleton<GameSaveMgr>.Instance.SavePopPartInfoData(keyFrame.PointInfo.AnimInfo);
        }

        private GameObject mGamePlayObj;
        private void InitUIData()
        {
            //EasyTouch版本适配当前项目
            EasyTouch.SetUICompatibily(true);

            // 开始游戏日志
            SendMsg(new DataCollectionStartLevelMsg()
            {
                LevelID = mData.ConfigFile,
            });

            var pageName = GameConstDefine.CHEKU_SKU_BAIBIAN(mData.mDataCollectSkuName, mData.BloksName);
            SendMsg(new DataCollectionBeginPageMsg()
            {
                PageName = pageName
            });
        }

        private UIPlayStoryTheme mStoryThemePage;
        /// <summary>
        /// The loading mask stays up until the end. The "ExtraLight" child is toggled per SKU.
        /// Everything after the yield depends on the step count set by async block initialisation.
        /// </summary>
        private IEnumerator InitUIView()
        {
            this.SendEvent<UIMaskLoadingPanelEvent>(UIMaskLoadingPanelEvent.BeginCircleLoading);
            GameObject gamePlayPrefab = mResLoader.LoadSync<GameObject>("GAMEPLAY");
            mGamePlayObj = GameObject.Instantiate(gamePlayPrefab);
            mGamePlayObj.transform.Find("ExtraLight").gameObject.SetActive(mData.SkuCarItem.IsNeedExtraLight);
            mBlockMgr = mGamePlayObj.transform.GetComponentInChildren<ModelManager>();

            yield return InitAsyncBlokAndSliderValue();
            InitKeyPointView();
            CreateBackground();
            InitStepHelpContent();
            UpdateBtnPreView(false);

            if (IsStoryMainGroup())
            {
                mStoryThemePage = PTUIManager.Instance.OpenUI<UIPlayStoryTheme>(0, new UIPlayStoryThemeData() { SelectedSKUID = mData.SelectedSKUID });
            }
            PartItem.gameObject.SetActive(false);
            ScrollPreview.gameObject.SetActive(false);

            RegisterKeyframeEvent(true);

            int savedStep = PTMonoSingleton<GameSaveMgr>.Instance.GetSkuConfingSavedStep(mData.ConfigFile);
            // Restores only steps strictly inside the range. For example, with 120 steps, a saved
            // 50 jumps there and plays it, while 0 or 120 leaves the model at step 0.
            if (savedStep > 0 && savedStep < mTotalStepsCount)
            {
                Direct2Slider(savedStep);
                mBlockMgr.PlayCurrentStep();
            }

            this.SendEvent<UIMaskLoadingPanelEvent>(UIMaskLoadingPanelEvent.BeginCircleCloseAmi);
        }

        /// <summary>
        /// The two prev buttons swap so exactly one of them is visible.
        /// </summary>
        private void UpdateBtnPreView(bool isEnable)
        {
            BtnPrevActive.gameObject.SetActive(isEnable);
            BtnPrevDisable.gameObject.SetActive(!isEnable);
        }

        private void UpdateSliderValue()
        {
            Steps.value = mBlockMgr.GetCurIndex();
            StepsTextWhite.text = mBlockMgr.GetCurProgress();
            StepsTextBlue.text = mBlockMgr.GetCurProgress();
        }

        private Color mPreviewBgColor
        {
            get { return StringHelper.ToColor("#B9D2E1"); }
        }

        /// <summary>
        /// Shows thumbnails of the parts used at a step, or hides the preview when there are none
        /// or the step is not a unit. Existing children are reused, surplus ones hidden, and
        /// missing ones cloned from the PartItem template.
        /// </summary>
        private void UpdatePreviewImg(int curIndex, bool isUnit = true)
        {
            var partInfoList = mBlockMgr.GetKeyPartInfos(curIndex);

            if (partInfoList == null || partInfoList.Count == 0 || !isUnit)
            {
                ScrollPreview.gameObject.SetActive(false);
                return;
            }

            int itemCount = partInfoList.Count;

            GameObject scrolObj = ScrollPreview.gameObject;
            if (!scrolObj.activeSelf)
            {
                scrolObj.SetActive(true);
            }
            RectTransform transView = scrolObj.GetComponent<RectTransform>();
            float itemHeight = 180;
            // The viewport is 180 wide and 180 tall per item for one or two items, otherwise fixed
            // at 410 tall. For example, 2 items give 180×360 and 5 items give 180×410.
            if (itemCount <= 2)
            {
                transView.sizeDelta = new Vector2(itemHeight, itemHeight * itemCount);
            }
            else
            {
                transView.sizeDelta = new Vector2(itemHeight, itemHeight * 3 - 130);
            }

            Transform transContent = ScrollPreview.content;
            RectTransform transContentRect = transContent.GetComponent<RectTransform>();
            if (transContent.childCount > itemCount)
            {
                // Hides surplus items from the end. For example, 5 children and 3 items hide
                // children 4 and 3.
                for (int i = transContent.childCount - 1; i > itemCount - 1; i--)
                {
                    transContent.GetChild(i).gameObject.Hide();
                }
            }
            ScrollPreview.GetComponent<Image>().color = mPreviewBgColor;
            ScrollPreview.movementType = ScrollRect.MovementType.Unrestricted;
            // Stops any running tween, then places the content above the view so it can slide in.
            // Unrestricted movement keeps the ScrollRect from clamping it during the tween.
            transContentRect.DOKill();
            transContentRect.anchoredPosition = new Vector2(0, itemCount * itemHeight);
            transContentRect.sizeDelta = new Vector2(itemHeight, itemCount * itemHeight);

            int index = 0;
            foreach (var partInfo in partInfoList)
            {
                PartItem itemEntity = null;
                if (index >= transContent.childCount)
                {
                    itemEntity = GameObject.Instantiate(PartItem.gameObject, transContent).GetComponent<PartItem>();
                }
                else
                {
                    itemEntity = transContent.GetChild(index).GetComponent<PartItem>();
                }
                itemEntity.gameObject.SetActive(true);
                var largeParticlesType = PPBlockDB.Instance.GetLargeParticlesType(partInfo.PrefabName);
                Texture partTexture = PBResLoader.Instance.Load<Texture>(PPBlockDB.Instance.GetABNameForThumb(partInfo.PrefabName), partInfo.ThumbName);
                string partAmount = $"x{partInfo.Count}";
                // Copied per iteration so each click handler captures its own item index rather
                // than the final loop value.
                int partIndex = index;
                PartTypeInfo typeInfo = GameDataModule.GetPartTypeInfo(largeParticlesType);
                itemEntity.SetData(typeInfo.BgColor, partTexture, partAmount, mBlockMgr.HasMultiPartType(), () =>
                {
                    // Clicks are ignored while a keyframe plays. Otherwise this panel is hidden
                    // and the 3D parts panel is shown, refreshed if it already exists or opened if
                    // not.
                    if (!Steps.interactable) { return; }
                    SendMsg(new AudioSoundMsg("BUTTON"));
                    Hide();

                    UIBlock3DPartsData uiBlockData = new UIBlock3DPartsData()
                    {
                        FromUI = UIFrom.UIPlay,
                        BlockPartsList = partInfoList,
                        ConfigFile = mData.ConfigFile,
                        Index = partIndex,
                        HasMultiPart = mBlockMgr.HasMultiPartType()
                    };
                    UIBlock3DParts uiBlock3D = PTUIManager.Instance.GetUI<UIBlock3DParts>();
                    if (uiBlock3D)
                    {
                        uiBlock3D.RefreshWithData(uiBlockData);
                        PTUIManager.Instance.ShowUI<UIBlock3DParts>();
                    }
                    else
                    {
                        PTUIManager.Instance.OpenUI<UIBlock3DParts>(0, uiBlockData);
                    }
                });
                itemEntity.SetCorner(typeInfo.CornerColor, typeInfo.CornerText);
                index += 1;
            }
            PartItem.gameObject.SetActive(false);
            // Slides the content to y = -(itemCount*180)/2 over 0.25 seconds, then restores
            // clamped scrolling.
            transContentRect.DOLocalMoveY(-(itemCount * itemHeight) / 2, 0.25f).OnComplete(() =>
            {
                ScrollPreview.movementType = ScrollRect.MovementType.Clamped;
            }
            );
        }

        private Transform mBackground = null;
        /// <summary>
        /// Only for series with a PlayBg sprite. The same sprite is applied to every child under
        /// Camera/background, and the camera colour comes from the series' light colour.
        /// </summary>
        private void CreateBackground()
        {
            SkuSeriesItem seriesItem = mData.SkuSeriesItem;
            if (!HasCustomBackground) { return; }

            mBackground = mGamePlayObj.transform.Find("Camera/background");
            Sprite bg = mResLoader.LoadSprite("PLAYBG", seriesItem.PlayBg);
            for (int i = 0; i < mBackground.childCount; i++)
            {
                mBackground.GetChild(i).GetComponent<SpriteRenderer>().sprite = bg;
            }

            mBlockMgr.SetCameraColor(seriesItem.PlayLightColor.HtmlStringToColor());
            UpdateBgView(true);
        }

        private void UpdateBgView(bool isShow)
        {
            if (!HasCustomBackground || mBackground == null) { return; }
            mBackground.gameObject.SetActive(isShow);
        }

        /// <summary>
        /// Set by the async count callback or by synchronous InitBlocks. It is used for the slider
        /// maximum, key points, saved-step range and the save threshold.
        /// </summary>
        private int mTotalStepsCount;
        /// <summary>
        /// The end-page log is sent before the SKU item is swapped and the begin-page log after it.
        /// The blocks are then rebuilt synchronously, and key points, the prev button, the preview
        /// at step 0, the completion flag and the model transform are all reset.
        /// </summary>
        private void RefreshSkuData(UIRefreshSkuMsg refreshMsg)
        {
            var pageName = GameConstDefine.CHEKU_SKU_BAIBIAN(mData.mDataCollectSkuName, mData.BloksName);
            SendMsg(new DataCollectionEndPageMsg()
            {
                PageName = pageName
            });
            mData.SkuCarItem = refreshMsg.SkuCarItem;
            SendMsg(new DataCollectionBeginPageMsg()
            {
                PageName = GameConstDefine.CHEKU_SKU_BAIBIAN(mData.mDataCollectSkuName, mData.BloksName)
            });
            RegisterKeyframeEvent(false);
            InitBlokAndSliderValue();
            ClearKeyPointData();
            InitKeyPointView();
            RegisterKeyframeEvent(true);
            UpdateBtnPreView(false);
            UpdatePreviewImg(0);
            isAllComplete = false;
            mBlockMgr.transform.Identity();
        }

        private IEnumerator InitAsyncBlokAndSliderValue()
        {
            Debug.Log(mData.ConfigFile.ColorFormat(Color.red));
            mBlockMgr.IsResetPinching = false;
            // The step count arrives through the callback, so InitSetpValue runs only after the
            // yield, when the count is known.
            yield return mBlockMgr.AsyncInitBlocks(mData.ConfigFile, SKUManager.Instance.BlockSpeedNum, mLayer, (int count) =>
            {
                mTotalStepsCount = count;
            });
            InitSetpValue();
        }

        private void InitBlokAndSliderValue()
        {
            Debug.Log(mData.ConfigFile.ColorFormat(Color.red));
            mBlockMgr.IsResetPinching = false;
            mTotalStepsCount = mBlockMgr.InitBlocks(mData.ConfigFile, SKUManager.Instance.BlockSpeedNum, mLayer);
            InitSetpValue();
        }

        /// <summary>
        /// Resets the slider to the range 0 to total at step 0; for example, 42 steps show "0/42".
        /// The blue bubble stays hidden until a pointer-down.
        /// </summary>
        private void InitSetpValue()
        {
            StepsTextBlue.text = "0/" + mTotalStepsCount;
            StepsTextWhite.text = "0/" + mTotalStepsCount;
            Steps.maxValue = mTotalStepsCount;
            Steps.minValue = 0;
            Steps.wholeNumbers = true;
            Steps.value = 0;
            StepsTextBlue.transform.parent.Hide();
        }

        private bool IsDaGuo()
        {
            // Compared after lower-casing, so "DaGuo" also matches.
            return mData.SeriesName.ToLower().Equals("daguo");
        }

        private bool IsStory()
        {
            return mData.SeriesName.ToLower() == "story";
        }

        private bool IsStoryMainGroup()
        {
            // Only story series that are not a variety count as the main group.
            return IsStory() && !mData.IsVariety;
        }

        private bool HasCustomBackground
        {
            get { return !string.IsNullOrEmpty(mData.SkuSeriesItem.PlayBg); }
        }

        /// <summary>
        /// Persists the rounded slider step only for models of 100 or more steps. An 80-step model
        /// is never saved and always reopens at step 0.
        /// </summary>
        private void SaveStep()
        {
            if (mTotalStepsCount>=100)
            {
                Debug.LogFormat("Save Config:{0} Step:{1}", mData.ConfigFile, Mathf.RoundToInt(Steps.value));
                PTMonoSingleton<GameSaveMgr>.Instance.SaveSkuConfigData(mData.ConfigFile, Mathf.RoundToInt(Steps.value));
            }
        }

        private void OnApplicationFocus(bool hasFocus)
        {
            // Saves when the app loses focus, as well as on quit.
            if (!hasFocus)
            {
                SaveStep();
            }
        }

        private void OnApplicationQuit()
        {
            SaveStep();
        }
    }
}
