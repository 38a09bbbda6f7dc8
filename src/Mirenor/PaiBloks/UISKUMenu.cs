/*
 * Runs the kit menu. On open it either builds an empty-state panel that leads to scanning, or
 * shows the owned kits starting at the previously selected one, with a loading circle and a scene
 * controller that loads every kit's scene. Swipes, arrow buttons and taps go through MoveNext,
 * MovePrevious and GoToNextPanelBySeries, which share mCurIndex as the single current position in
 * mSkuShowedList. Each move ends the analytics page of the old kit, steps the index, refreshes
 * music, images, arrows and the name board, and moves the scene. It then begins the new kit's
 * page. When the scene reports it has loaded, the circle closes and scene touch is reopened, and
 * OnClose undoes the gesture, back-key and scene setup made at open.
 */
using DG.Tweening;
using RalviTor.Framework;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    /// <summary>
    /// Argument passed when the menu opens. FromUI matters only in ShowSkuAnimation, where coming
    /// from UICarUnlock can bring up the battery explanation.
    /// </summary>
    public class UISKUMenuData : IUIData
    {
        public UIFrom FromUI;
    }

    public class UISKUMenu : PTUIBehaviour
    {
        [SerializeField]
        public RectTransform SKUShow;

        [SerializeField]
        public RectTransform SKUContent;

        [SerializeField]
        public Image TypeBack;

        [SerializeField]
        public Text TypeSubtitle;

        [SerializeField]
        public Image TypeIcon;

        [SerializeField]
        public Image NameCard;

        [SerializeField]
        public Text NameSubtitle;

        [SerializeField]
        public Button BtnLeft;

        [SerializeField]
        public Button BtnRight;

        [SerializeField]
        public Button BtnBuild;

        [SerializeField]
        public Button BtnClickArea;

        [SerializeField]
        public Button BtnAdd;

        [SerializeField]
        public Button BtnBack;

        /// <summary>
        /// Stays null in the empty state, because only ShowActiveSkuList creates it.
        /// </summary>
        private SKUSceneCtrl mSkuSceneCtrl;
        /// <summary>
        /// MoveNext and MovePrevious only step this index while it stays within 0..Count-1.
        /// </summary>
        private int mCurIndex;
        private List<SKUInfo> mSkuShowedList;
        private UISKUMenuData mData;
        /// <summary>
        /// Allocated together with the menu and recycled in OnClose. Build images, icons and the
        /// empty-state prefab all load through it.
        /// </summary>
        private ResLoader mResLoader = ResLoader.Allocate();

        /// <summary>
        /// Analytics page name, always looked up in Chinese whatever the UI language. It is null
        /// when there are no kits.
        /// </summary>
        private string mPageName
        {
            get
            {
                if (mSkuShowedList != null && mSkuShowedList.Count > 0)
                    return GameDataModule.GetTextByKey(mSkuShowedList[mCurIndex].SubTitleTextKey, Languages.cn.ToString());

                return null;
            }
        }

        /// <summary>
        /// Read fresh from SKUManager on every access rather than derived from mCurIndex.
        /// GetInitFocusIndex relies on it.
        /// </summary>
        private int CurSelectedSKUMenuSkuID
        {
            get
            {
                //如果原始数据不大于100 或者 为第一次进菜单 则返回第一个skuid
                //否则返回上一次选中的
                if (SKUManager.Instance.SKUMenuSelectedSKUID < 100)
                    return mSkuShowedList[0].SKUCode;
                else
                    return SKUManager.Instance.SKUMenuSelectedSKUID;
            }
        }

        /// <summary>
        /// Config row of the kit shown. GoToNextPanelBySeries branches on its SKUType.
        /// </summary>
        private SkuItem SelectedSKUDefine
        {
            get
            {
                return ConfigManager.Instance.GetConfig<SkuConfig>().GetItemBySkuId(mSkuShowedList[mCurIndex].SKUCode);
            }
        }

        /// <summary>
        /// EasyTouch's events are static and outlive this menu, so OnClose must remove both
        /// handlers, or they would keep firing into a closed menu.
        /// </summary>
        protected override void InitUI(IUIData uiData = null)
        {
            EasyTouch.On_SwipeEnd += OnSwipeEnd;
            EasyTouch.On_SimpleTap += OnSimpleTap;
            EasyTouch.SetUICompatibily(true);

            mData = uiData as UISKUMenuData;
            mSkuShowedList = SKUManager.Instance.ShowedSkuList;

            // A default instance keeps mData non-null, so ShowSkuAnimation can read FromUI without
            // a check.
            if (mData == null)
                mData = new UISKUMenuData();

            // The empty list takes the add-kit path only: no loading circle, no scene controller
            // and no page analytics.
            if (mSkuShowedList.Count == 0)
                ShowAddSkuUI();
            else
            {
                // This circle is closed in ShowSkuAnimation once the scene sends CarLoadFinish, or
                // on resume in OnApplicationPause.
                this.SendEvent<UIMaskLoadingPanelEvent>(UIMaskLoadingPanelEvent.BeginCircleLoading);
                ShowActiveSkuList();
            }
        }

        private void OnSimpleTap(Gesture gesture)
        {
            // The count check keeps taps in the empty state away from SelectedSKUDefine, which
            // would index into an empty list.
            if (mSkuShowedList.Count != 0)
                GoToNextPanelBySeries();
        }

        /// <summary>
        /// The arrows use plain AddListener, so they play no BUTTON sound; MoveNext and
        /// MovePrevious play PAGE_SLIDE themselves.
        /// </summary>
        protected override void RegisterUIEvent()
        {
            var soundCallBack = new UnityAction(() =>
            {
                SendMsg(new AudioSoundMsg("BUTTON"));
            });

            //返回
            BtnBack.RegOnClickEvent(() =>
                {
                    // The page end is sent before closing, so mPageName still reads the current
                    // kit.
                    SendMsg(new DataCollectionEndPageMsg() { PageName = GameConstDefine.CHEKU_SKU(mPageName) });
                    CloseSelf();
                    PTUIManager.Instance.OpenUI<UIMainMenu>();
                }, soundCallBack);

            // The Android back key fires the same onClick as BtnBack. OnClose pops this entry.
            AndroidBackKeyListener.Instance.Push(name, BtnBack.onClick);

            //显示 相邻滑动 左箭头
            BtnLeft.onClick.AddListener(MovePrevious);

            //显示 相邻滑动 右箭头
            BtnRight.onClick.AddListener(MoveNext);

            //指导书
            BtnBuild.RegOnClickEvent(() =>
                {
                    GoToNextPanelBySeries();
                }, soundCallBack);

            //添加新车型
            BtnAdd.RegOnClickEvent(() =>
                {
                    // Ends the page analytics before leaving for the scan menu.
                    SendMsg(new DataCollectionEndPageMsg() { PageName = GameConstDefine.CHEKU_SKU(mPageName) });
                    GoToScanPanel();
                }, soundCallBack);
        }

        protected override void OnClose()
        {
            base.OnClose();

            AndroidBackKeyListener.Instance.Pop();

            // The null check covers the empty state, where no scene was ever loaded.
            if (null != mSkuSceneCtrl)
            {
                mSkuSceneCtrl.CloseRayCrash();
                mSkuSceneCtrl.UnLoad();
                mSkuSceneCtrl = null;
            }

            mResLoader.Recycle2Cache();
            // The loader is nulled after recycling, so nothing may load through it after close.
            mResLoader = null;

            EasyTouch.On_SwipeEnd -= OnSwipeEnd;
            EasyTouch.On_SimpleTap -= OnSimpleTap;
        }

        protected override void ProcessMsg(int eventId, PTMsg msg)
        {
            // These events are registered only in ShowActiveSkuList, so the empty state never
            // receives CarLoadFinish.
            switch (eventId)
            {
                case (int)UISKUMenuEvent.CarLoadFinish:
                    ShowSkuAnimation();
                    break;
                case (int)UISKUMenuEvent.OpenCarList:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 显示激活sku列表
        /// </summary>
        private void ShowActiveSkuList()
        {
            SKUShow.Show();

            //注册消息
            this.RegisterEvent<UISKUMenuEvent>(UISKUMenuEvent.CarLoadFinish);
            this.RegisterEvent<UISKUMenuEvent>(UISKUMenuEvent.OpenCarList);

            //获取选中index
            mCurIndex = GetInitFocusIndex();

            //刷新显示
            RefreshSkuInfo(false);

            //显示场景
            mSkuSceneCtrl = SKUSceneCtrl.Load();
            // The scene receives the whole list and the start index, while later moves pass only
            // the new index.
            mSkuSceneCtrl.LoadScenes(mSkuShowedList, mCurIndex);

            // Begins the page for the first shown kit. The back button, the add button and each
            // move send the matching end.
            SendMsg(new DataCollectionBeginPageMsg() { PageName = GameConstDefine.CHEKU_SKU(mPageName) });
        }

        /// <summary>
        ///  显示类型添加界面
        /// </summary>
        private void ShowAddSkuUI()
        {
            // The prefab loads synchronously and is parented without keeping world position
            // (false), so it takes the SkuEmpty child's layout.
            GameObject addSkuUIObj = UnityEngine.Object.Instantiate(mResLoader.LoadSync<GameObject>("SKUEmpty"));
            addSkuUIObj.transform.SetParent(transform.Find("SkuEmpty"), false);
            Transform btnTran = addSkuUIObj.transform.Find("BtnFirstAdd");
            btnTran.gameObject.GetComponent<Button>().RegOnClickEvent(GoToScanPanel, () =>
                {
                    SendMsg(new AudioSoundMsg("BUTTON"));
                });

            //增加动画
            transform.Find("SkuEmpty").gameObject.SetActive(true);

            //默认上下动画幅度
            float normalDis = 6.0f;

            // Bobs the add button 6 units up and back each second, forever (-1 loops, Yoyo).
            btnTran.DOLocalMoveY(btnTran.localPosition.y + normalDis, 1).SetLoops(-1, LoopType.Yoyo);
        }

        /// <summary>
        /// 根据index刷新UI
        /// </summary>
        private void RefreshSkuInfo(bool withAnim = true)
        {
            //切换背景音乐
            SendMsg(new AudioMusicMsg(mSkuShowedList[mCurIndex].MusicBG, true));

            //指导书图片
            BtnBuild.GetComponent<Image>().sprite = mResLoader.LoadSprite("IMG_BUILD", mSkuShowedList[mCurIndex].BuildImg);

            //显示 相邻滑动 左箭头
            if (mCurIndex == 0)
                BtnLeft.gameObject.Hide();
            else
                BtnLeft.gameObject.Show();

            //显示 相邻滑动 右箭头
            if (mCurIndex == mSkuShowedList.Count - 1)
                BtnRight.gameObject.Hide();
            else
                BtnRight.gameObject.Show();

            //滑动后 动画
            StartCoroutine(RefreshNameBoard(withAnim));
            // Reports the current kit code after every refresh, including the first one at open.
            SendMsg(new UpdateSKUMenuSelectedSkuIdMsg(mSkuShowedList[mCurIndex].SKUCode));
        }

        /// <summary>
        /// 获取初始化聚焦index
        /// </summary>
        private int GetInitFocusIndex()
        {
            //返回选中的skuid对应index
            int index = 0;
            // Linear search by SKUCode. For example, codes [101, 205, 310] with selection 205 give
            // index 1.
            foreach (var item in mSkuShowedList)
            {
                if (item.SKUCode == CurSelectedSKUMenuSkuID)
                    return index;

                index++;
            }
            return 0;
        }

        /// <summary>
        /// 跳转配置的Panel
        /// </summary>
        private void GoToNextPanelBySeries()
        {
            // The type is lower-cased first, so "Story" or "DAGUO" match too. Every other type,
            // including an empty one, opens the car list. Unlike the scan path, CloseSelf is not
            // called here.
            switch (SelectedSKUDefine.SKUType.ToLower())
            {
                case "story"://剧情 大国工匠
                case "daguo"://剧情 大国工匠
                    // Both targets take the id of the kit shown (mCurIndex): the saved id reads an id under 100 as the first kit.
                    PTUIManager.Instance.OpenUI<UIInstructionsPanel>(0, new UIInstructionsPanelData(mSkuShowedList[mCurIndex].SKUCode, UIFrom.UISKUMenu));
                    break;
                default:
                    PTUIManager.Instance.OpenUI<UICarList>(0, new UICarListData() { SelectedSKUID = mSkuShowedList[mCurIndex].SKUCode, FromUI = UIFrom.UISKUMenu });
                    break;
            }
        }

        /// <summary>
        /// 跳转到扫描界面
        /// </summary>
        private void GoToScanPanel()
        {
            CloseSelf();
            PTUIManager.Instance.OpenUI<UIScanMenu>();
        }

        /// <summary>
        /// 获取SKU字体配置颜色
        /// </summary>
        private Color GetSKUTextColor()
        {
            // Looks up the row by the kit's SKUCtlType. A missing row gives black instead of an
            // error.
            SkuCtrlTypeInfoItem item = ConfigManager.Instance.GetConfig<SkuCtrlTypeInfoConfig>().GetItemById(mSkuShowedList[mCurIndex].SKUCtlType);
            if (item != null)
                return ColorUtil.HtmlStringToColor(item.TextColor);

            return Color.black;
        }

        /// <summary>
        /// 能否下一个
        /// </summary>
        private bool EnableMoveNext()
        {
            // Short-circuit order matters. In the empty state, 0 < -1 fails first, so a swipe
            // never reaches the null mSkuSceneCtrl. EnableSwipe lets the scene controller refuse a
            // move.
            return mCurIndex < mSkuShowedList.Count - 1 && mSkuSceneCtrl.EnableSwipe;
        }

        /// <summary>
        /// 能否上一个
        /// </summary>
        private bool EnableMovePrevious()
        {
            // With one kit, this check and EnableMoveNext both fail at index 0, matching the
            // hidden arrows.
            return mCurIndex > 0 && mSkuSceneCtrl.EnableSwipe;
        }

        /// <summary>
        /// 滑动到下一个
        /// </summary>
        private void MoveNext()
        {
            if (!EnableMoveNext())
                return;

            // The steps run in this order: the sound, the end message while mCurIndex still points
            // at the old kit, then the index step, then the UI refresh, then the scene move, then
            // the begin message with the new kit's name.
            SendMsg(new AudioSoundMsg("PAGE_SLIDE"));
            SendMsg(new DataCollectionEndPageMsg() { PageName = GameConstDefine.CHEKU_SKU(mPageName) });
            //index增加
            mCurIndex++;

            //刷新UI
            RefreshSkuInfo();

            //切换场景
            mSkuSceneCtrl.MoveNext(mCurIndex);
            SendMsg(new DataCollectionBeginPageMsg() { PageName = GameConstDefine.CHEKU_SKU(mPageName) });
        }

        /// <summary>
        ///滑动到上一个
        /// </summary>
        private void MovePrevious()
        {
            if (!EnableMovePrevious())
                return;

            SendMsg(new AudioSoundMsg("PAGE_SLIDE"));

            // As in MoveNext, the end message goes out before the index changes, so it names the
            // kit being left.
            SendMsg(new DataCollectionEndPageMsg() { PageName = GameConstDefine.CHEKU_SKU(mPageName) });

            //index减少
            mCurIndex--;

            //刷新UI
            RefreshSkuInfo();

            //切换场景
            mSkuSceneCtrl.MovePrevious(mCurIndex);

            SendMsg(new DataCollectionBeginPageMsg() { PageName = GameConstDefine.CHEKU_SKU(mPageName) });
        }

        /// <summary>
        /// 滑动结束
        /// </summary>
        private void OnSwipeEnd(Gesture gesture)
        {
            // A left swipe pages forward and a right swipe pages back. Up and down swipes are
            // ignored.
            switch (gesture.swipe)
            {
                case EasyTouch.SwipeDirection.Left://下一个
                    MoveNext();
                    break;
                case EasyTouch.SwipeDirection.Right://上一个
                    MovePrevious();
                    break;
            }
        }

        /// <summary>
        /// 滑动后刷新name 菜单
        /// </summary>
        private IEnumerator RefreshNameBoard(bool withAnim)
        {
            //设置动画
            if (withAnim)
            {
                // Slides the board up 300 over 0.375 s and waits the same time, so the new texts
                // are set while it is moved away.
                SKUContent.DOLocalMoveY(SKUContent.localPosition.y + 300f, 0.375f);

                //延时
                yield return new WaitForSeconds(0.375f);
            }

            //名称背景图颜色修改
            string colStr = ConfigManager.Instance.GetConfig<SkuSceneInfoConfig>().GetItemById(mSkuShowedList[mCurIndex].SceneType).CardColor;
            Color cardColor = ColorUtil.HtmlStringToColor(colStr);

            NameCard.color = cardColor;

            //更新标题1
            TypeSubtitle.text = GameDataModule.GetTextByKey(mSkuShowedList[mCurIndex].SKUSeriesTitleTextKey);
            // The subtitle colour comes from the control-type config, while the card colour above
            // comes from the scene-type config.
            TypeSubtitle.color = GetSKUTextColor();

            //更新标题2
            string key = mSkuShowedList[mCurIndex].SubTitleTextKey;

            //根据是否中文修改标题
            if (LanguageUtil.IsChinese)
            {
                // A Chinese UI shows the Chinese name with the English name on a second line.
                // Other languages show a single line.
                NameSubtitle.text = GameDataModule.GetTextByKey(key) + System.Environment.NewLine + GameDataModule.GetTextByKey(key, Languages.en.ToString());
            }
            else
            {
                NameSubtitle.text = GameDataModule.GetTextByKey(key);
            }

            //更新图标
            string iconName = ConfigManager.Instance.GetConfig<SkuCtrlTypeInfoConfig>().GetItemById(mSkuShowedList[mCurIndex].SKUCtlType).Icon;
            // The icon comes from the same control-type row that GetSKUTextColor reads.
            TypeIcon.sprite = mResLoader.LoadSprite("IMAGE_CTRLTYPE", iconName);

            //设置动画
            if (withAnim)
            {
                // Moving back down 300 restores the starting height, so each animated refresh ends
                // with zero net offset.
                SKUContent.DOLocalMoveY(SKUContent.localPosition.y - 300f, 0.375f);
            }
        }

        private void ShowSkuAnimation()
        {
            // Closes the loading circle even when the list turns out to be empty.
            this.SendEvent<UIMaskLoadingPanelEvent>(UIMaskLoadingPanelEvent.BeginCircleCloseAmi);

            if (mSkuShowedList.IsNull() || mSkuShowedList.Count < 1)
                return;

            // The battery tip appears only when the kit asks for it and the menu came from
            // UICarUnlock. On that path the delayed OpenRayCrash is not scheduled here.
            if (mSkuShowedList[mCurIndex].ShowBatteryTip && mData.FromUI == UIFrom.UICarUnlock)
            {
                PTUIManager.Instance.OpenUI<UICellExplain>();
            }
            else
            {
                //0.3秒后恢复车的触控
                DelayNode delayOpenRayCrash = new DelayNode(0.3f)
                {
                    OnEndedCallback = () =>
                    {
                        mSkuSceneCtrl.OpenRayCrash();
                    }
                };
                // The delay runs as a coroutine on this menu, so the callback fires only while
                // this object stays active.
                StartCoroutine(delayOpenRayCrash.Execute());
            }
        }

        private void OnApplicationPause(bool pause)
        {
            Log.I("skumenu pause : {0}", pause);
            // On resume, closes a loading circle that is still showing across the pause.
            if (pause == false && UIMaskLoadingPanel.CircleLoading)
                this.SendEvent<UIMaskLoadingPanelEvent>(UIMaskLoadingPanelEvent.BeginCircleCloseAmi);
        }
    }
}
