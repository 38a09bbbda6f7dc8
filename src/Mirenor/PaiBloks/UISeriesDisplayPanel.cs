/*
 * Shows one product series. UISeriesDisplayPanelData carries the series info, and the panel fills
 * in the background, title, slogan and age range, then clones a frame item per frame entry and a
 * role item per role. The frames form a carousel that swipes or taps rotate. Each rotation also
 * sends the current role back to its corner and brings the next role out at the next of the slots
 * under Pos. Frames whose entry starts with web hold videos: InitUIData requests the series'
 * movies, and once MovieInfoMgr reports loading done, each such frame loads its sprite, while its
 * play button opens UIMovie.
 */
using DG.Tweening;
using RalviTor.Framework;
using RalviTor.Utils;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class UISeriesDisplayPanelData : UIPageData
    {
        public SkuMoreSeriesInfoItem SeriesInfo;

        /// <summary>
        /// For names starting with Head, returns the second underscore-separated part; for example,
        /// Head_Space gives Space. Other names come back unchanged, and a null SeriesInfo gives an
        /// empty string.
        /// </summary>
        public string GetSeriesName
        {
            get
            {
                if (this.SeriesInfo == null)
                {
                    return string.Empty;
                }
                return SeriesInfo.Series.StartsWith("Head") ? SeriesInfo.Series.Split('_')[1] : SeriesInfo.Series;
            }

        }

        /// <summary>
        /// Enum.Parse throws when the name is not a MovieSeries member, and that includes the empty
        /// name returned for a null SeriesInfo.
        /// </summary>
        public MovieSeries GetMovieSeries
        {
            get
            {
                return (MovieSeries)System.Enum.Parse(typeof(MovieSeries), GetSeriesName);
            }
        }
    }

    /// <summary>
    /// 系列积木展示面板
    /// </summary>
    public class UISeriesDisplayPanel : PTUIBehaviour
    {
        private ResLoader mResLoader = ResLoader.Allocate();
        private List<FrameItem> mFrameItems = new List<FrameItem>();
        private List<FrameItem> mWebFrameItems = new List<FrameItem>();
        private List<RoleItem> mRoleItems = new List<RoleItem>();
        private UISeriesDisplayPanelData mData;
        /// <summary>
        /// Origin position of each corner, keyed by PosType. It is filled in InitUIView and used to
        /// send a role home and to choose where the next role appears.
        /// </summary>
        private Dictionary<PosType, Vector3> mOriginRolePos; //设置2排的X、Y
        /// <summary>
        /// Index into mRoleOrder. It starts at -1, so the first GetRoleTargetPos call lands on
        /// index 0.
        /// </summary>
        private int mOrderIndex = -1;
        /// <summary>
        /// Order in which the child slots of Pos are visited: 1, 2, 0, 3, then back to 1.
        /// </summary>
        private int[] mRoleOrder = new int[] { 1, 2, 0, 3 };
        /// <summary>
        /// True between the start and end of a drag, so a click during a drag is not treated as a
        /// tap.
        /// </summary>
        private bool isDrag = false;

        private FrameItem mCurFrameItem;
        private RoleItem mCurRoleItem;
        /// <summary>
        /// Kept within 0 to frame count minus 1 by the modulo in both frame move methods.
        /// </summary>
        private int mCurFrameIndex = 0;
        private int mCurRoleIndex = 0;

        #region UI组件
        [SerializeField] public Image Bg;
        [SerializeField] public Image Title;
        [SerializeField] public Text Slogan;
        [SerializeField] public Image AgeRange;
        [SerializeField] public RectTransform FrameContent;
        [SerializeField] public RectTransform RoleContent;
        [SerializeField] public Image FrameItem; //画框模板
        [SerializeField] public Image NetworkErrorPanel;
        [SerializeField] public RectTransform Pos;
        [SerializeField] public Image RoleItem;
        [SerializeField] public Button BtnBack;
        [SerializeField] public RectTransform RoleOriginLeftUp;
        [SerializeField] public RectTransform RoleOriginLeftDown;
        [SerializeField] public RectTransform RoleOriginRightUp;
        [SerializeField] public RectTransform RoleOriginRightDown;
        [SerializeField] public RectTransform FrameTarget;
        [SerializeField] public RectTransform FrameBottomLeft;
        [SerializeField] public RectTransform FrameBottomRight;
        #endregion

        protected override void InitUI(IUIData uiData = null)
        {
            this.mData = uiData as UISeriesDisplayPanelData;

            // The view comes first: InitUIView creates the frames whose web entries are later
            // filled through the load event that InitUIData subscribes.
            InitUIView();
            InitUIData();
        }

        protected override void ProcessMsg(int eventId, PTMsg msg) { }

        protected override void RegisterUIEvent()
        {
            UnityAction _audioClickEvent = () => {
                SendMsg(new AudioSoundMsg("BUTTON"));
            };

            BtnBack.RegOnClickEvent(() =>
            {
                CloseSelf();
                PTUIManager.Instance.ShowUI<UIMoreSkuPanel>();
            }, _audioClickEvent);

            PTMonoSingleton<AndroidBackKeyListener>.Instance.Push(this.name, BtnBack.onClick);

            // Only frames that already exist in mFrameItems get drag and click handlers.
            RegisterSwapEvent();
            NetworkMonitor.Instance.OnNetworkWell += OnNetworkWell;
        }

        protected override void OnShow()
        {
            SendMsg(new DataCollectionBeginPageMsg() { PageName = GameConstDefine.SeriesDisplay(mData.GetSeriesName) });
        }

        protected override void OnClose()
        {
            SendMsg(new DataCollectionEndPageMsg() { PageName = GameConstDefine.SeriesDisplay(mData.GetSeriesName) });
            mResLoader.Recycle2Cache();
            mResLoader = null;
            NetworkMonitor.Instance.OnNetworkWell -= OnNetworkWell;
            // Removes the handlers added in RegisterUIEvent and InitUIData so the singletons keep
            // no reference to this closed panel.
            MovieInfoMgr.Instance.OnloadComplete -= OnLoadComplete;
            PTMonoSingleton<AndroidBackKeyListener>.Instance.Pop();
        }

        private void ShowLog(string content)
        {
            UnityEngine.Debug.Log("[ UISeriesDisplayPanel:]" + content);
        }

        /// <summary>
        /// 加载网络视频
        /// </summary>
        private void InitUIData()
        {
            // Without series info no request is sent and no load handler is added.
            if (mData.SeriesInfo == null) { return; }

            //发起请求
            SendMsg(new RequestMoviesMsg(MovieInfoEvent.GetSeriesDisplayData, mData.GetMovieSeries));
            MovieInfoMgr.Instance.OnloadComplete += OnLoadComplete; //注册加载完成事件
        }

        /// <summary>
        /// 加载积木结构
        /// </summary>
        private void InitUIView()
        {
            // Corner positions are captured even when there is no series info.
            this.mOriginRolePos = new Dictionary<PosType, Vector3>() {
                {PosType.LeftUp, RoleOriginLeftUp.position},
                {PosType.LeftDown, RoleOriginLeftDown.position},
                {PosType.RightUp, RoleOriginRightUp.position},
                {PosType.RightDown, RoleOriginRightDown.position}
            };

            if (mData.SeriesInfo == null) { return; }

            UnityEngine.Debug.Log(mData.SeriesInfo.Series);
            this.Bg.sprite = mResLoader.LoadSprite(mData.SeriesInfo.DisplayBg);
            this.Title.sprite = mResLoader.LoadSprite(mData.SeriesInfo.ImgTitle);
            this.Slogan.text = GameDataModule.GetTextByKey(mData.SeriesInfo.SloganTextKey);
            this.AgeRange.GetComponentInChildren<Text>().text = mData.SeriesInfo.AgeRange;

            // Both lists must be filled before InitFrameAndRoleView, which needs at least one
            // frame and one role.
            CreateFrameItem();
            CreateRoleItem();
            InitFrameAndRoleView();
        }

        private void RegisterSwapEvent()
        {
            foreach (var item in mFrameItems)
            {
                //画框拖动事件
                PTUIEventListener.Get(item.gameObject).onBeginDrag = OnBeginDrag;
                PTUIEventListener.Get(item.gameObject).onEndDrag = OnEndDrag;
                PTUIEventListener.Get(item.gameObject).onClick = OnItemClick;
            }
        }

        private void OnNetworkWell()
        {
        }

        private void OnItemClick()
        {
            if (isDrag) { return; }
            MoveFrameItem2Left();
        }

        private void OnBeginDrag(BaseEventData data)
        {
            this.isDrag = true;
        }
        private void OnEndDrag(BaseEventData data)
        {
            this.isDrag = false;
            PointerEventData pointerData = data as PointerEventData;
            // Direction comes from the last pointer delta: negative x moves the frames left,
            // positive x moves them right, and zero does nothing.
            if (pointerData.delta.x < 0)
            {
                MoveFrameItem2Left();
            }
            else if (pointerData.delta.x > 0)
            {
                MoveFrameItem2Right();
            }
        }

        /// <summary>
        /// Web动态本地视频资源加载完成之后执行
        /// </summary>
        private void OnLoadComplete()
        {
            if (mWebFrameItems == null || mWebFrameItems.Count <= 0) { return; }

            foreach (FrameItem item in mWebFrameItems)
            {
                item.StartLoadSprite();
            }
        }

        /// <summary>
        /// 创建画框
        /// </summary>
        private void CreateFrameItem()
        {
            if (mData.SeriesInfo.FrameImgs == null) { return; }

            int itemNum = mData.SeriesInfo.FrameImgs.Count;
            UnityEngine.Debug.Log("Frame Image " + itemNum);
            if (itemNum <= 0) { return; }

            // Each clone is made from this template, which is deactivated only after the loop, so
            // the clones stay active while the template itself is hidden.
            GameObject frameObj = FrameItem.gameObject;
            string frame = string.Empty;
            for (int i = 0; i < itemNum; i++)
            {
                GameObject obj = GameObject.Instantiate<GameObject>(frameObj, FrameContent, false);
                FrameItem item = obj.GetComponent<FrameItem>();

                frame = mData.SeriesInfo.FrameImgs[i];
                // Entries that begin with web, in any letter case, are video frames and are also
                // kept in mWebFrameItems so OnLoadComplete can load their sprites later. Any other
                // entry is a sprite name that is loaded now.
                if (frame.ToLower().StartsWith("web"))
                {
                    item.SetWebData(frame, OnBtnPlayClick, () => SendMsg(new AudioSoundMsg("BUTTON")));
                    mWebFrameItems.Add(item); //添加到视频队列中
                }
                else
                {
                    item.SetData(mResLoader.LoadSprite(frame));
                }

                mFrameItems.Add(item);
            }
            //禁用模板
            frameObj.SetActive(false);
        }

        /// <summary>
        /// 创建角色
        /// </summary>
        private void CreateRoleItem()
        {
            if (mData.SeriesInfo.IPRoles == null) { return; }

            int itemNum = mData.SeriesInfo.IPRoles.Count;
            UnityEngine.Debug.Log("IPRole Image " + itemNum);
            if (itemNum <= 0) { return; }

            GameObject roleObj = RoleItem.gameObject;
            Sprite roleSprite = null;
            string roleName = string.Empty;
            for (int i = 0; i < itemNum; i++)
            {
                GameObject obj = GameObject.Instantiate<GameObject>(roleObj, RoleContent, false);
                RoleItem item = obj.GetComponent<RoleItem>();
                roleName = mData.SeriesInfo.IPRoles[i];
                roleSprite = mResLoader.LoadSprite(roleName);
                item.SetData(roleSprite);
                mRoleItems.Add(item);
            }
            // As with frames, the clones remain active and the template is hidden.
            roleObj.SetActive(false);
        }

        /// <summary>
        /// 初始化画框角色
        /// </summary>
        private void InitFrameAndRoleView()
        {
            // Does nothing unless there is at least one frame and one role.
            if (mFrameItems == null || mFrameItems.Count <= 0 || mRoleItems == null || mRoleItems.Count <= 0) { return; }

            mCurFrameItem = this.mFrameItems[this.mCurFrameIndex];
            mCurRoleItem = mRoleItems[mCurRoleIndex];

            mCurFrameItem.SetPos(FrameTarget.position);
            // This call advances mOrderIndex to 0, so the first role sits at Pos child 1 and the
            // first move continues with child 2.
            mCurRoleItem.SetPos(GetRoleTargetPos());
            mCurRoleItem.UpdateRoleView();
        }

        /// <summary>
        /// 是否可以移动画框
        /// </summary>
        private bool CanMoveFrameItem
        {
            get
            {
                // A single frame cannot rotate, and since CanMoveRoleItem depends on this check,
                // one frame also freezes the roles.
                return this.mFrameItems != null && mFrameItems.Count > 1 && mCurFrameItem != null;
            }
        }

        /// <summary>
        /// 让画框向左边移动
        /// </summary>
        private void MoveFrameItem2Left()
        {

            if (!CanMoveFrameItem) { return; }

            // The current frame leaves toward the bottom-left and the next one enters from the
            // bottom-right.
            mCurFrameItem.MoveToTarget(15, FrameBottomLeft.position);

            this.mCurFrameIndex++;
            // Example: with 3 frames, index 2 wraps to 0.
            this.mCurFrameIndex = this.mCurFrameIndex % this.mFrameItems.Count;
            mCurFrameItem = this.mFrameItems[Mathf.Abs(this.mCurFrameIndex)];
            mCurFrameItem.MoveToTarget(FrameBottomRight.position, FrameTarget.position);

            MoveRoleItem();
        }

        /// <summary>
        /// 让画框向右边移动
        /// </summary>
        private void MoveFrameItem2Right()
        {
            if (!CanMoveFrameItem) { return; }

            mCurFrameItem.MoveToTarget(-15, FrameBottomRight.position);

            this.mCurFrameIndex--;
            // Adding the count before the modulo keeps the index non-negative: with 3 frames,
            // index 0 becomes -1 and then 2.
            this.mCurFrameIndex = (this.mCurFrameIndex + this.mFrameItems.Count) % this.mFrameItems.Count;
            mCurFrameItem = this.mFrameItems[Mathf.Abs(this.mCurFrameIndex)];
            mCurFrameItem.MoveToTarget(FrameBottomLeft.position, FrameTarget.position);
            MoveRoleItem();
        }

        /// <summary>
        /// 是否可以移动角色
        /// </summary>
        private bool CanMoveRoleItem
        {
            get
            {
                return this.CanMoveFrameItem && this.mRoleItems != null && this.mRoleItems.Count > 0 && mCurRoleItem != null;
            }

        }

        /// <summary>
        /// 移动当前角色
        /// </summary>
        private void MoveRoleItem()
        {
            if (!this.CanMoveRoleItem) { return; }

            // With a single role, that role stays current and only moves to the next slot.
            if (this.mRoleItems.Count > 1)
            {
                //先让当前角色归位
                this.mCurRoleItem.MoveToTarget(this.mOriginRolePos[this.mCurRoleItem.GetRoleType]);
                this.mCurRoleIndex++;
                this.mCurRoleIndex = this.mCurRoleIndex % this.mRoleItems.Count;
                this.mCurRoleItem = this.mRoleItems[this.mCurRoleIndex];
            }

            //让角色从画框背面出现
            Vector3 targetPos = GetRoleTargetPos();
            // GetRoleTargetPos on the line above advanced mOrderIndex, so this flag reads the slot
            // just chosen; roles at Pos children 0 and 1 get true. Swapping the two calls would
            // read the previous slot.
            mCurRoleItem.UpdateRoleView(mRoleOrder[mOrderIndex] < 2);
            // The role starts at the corner nearest its target slot and moves to the slot.
            this.mCurRoleItem.MoveToTarget(GetRoleOriginPos(targetPos), targetPos);
        }

        /// <summary>
        /// Only a strictly shorter distance replaces the current choice, so the earlier origin wins
        /// a tie. Distances use x and y only.
        /// </summary>
        private Vector3 GetRoleOriginPos(Vector3 targetPos)
        {
            //找出目标位置 最近的一个原始位置，角色会从这个位置冲出来
            Vector3[] originPos = this.mOriginRolePos.Values.ToArray<Vector3>();
            Vector3 curOriginPos = originPos[0];
            for (int i = 1; i < originPos.Length; i++)
            {
                if (Mathf.Abs(Vector2.Distance(targetPos, curOriginPos)) - Mathf.Abs(Vector2.Distance(targetPos, originPos[i])) > 0)
                {
                    curOriginPos = originPos[i];
                }
            }
            return curOriginPos;
        }

        /// <summary>
        /// 获取角色的目标位置
        /// </summary>
        /// <returns>角色的目标位置.</returns>
        private Vector3 GetRoleTargetPos()
        {
            // Advances and wraps the order index over the four entries of mRoleOrder, then returns
            // the world position of that Pos child; each call moves the rotation on by one slot.
            mOrderIndex++;
            int curOrderNum = this.mRoleOrder.Length;
            mOrderIndex = mOrderIndex % curOrderNum;

            Vector3 targetPos = Vector3.zero;
            targetPos = Pos.GetChild(mRoleOrder[mOrderIndex]).position;

            return targetPos;
        }

        /// <summary>
        /// 点击播放按钮
        /// </summary>
        /// <param name="info">网络视频播放</param>
        private void OnBtnPlayClick(MovieInfo info)
        {
            SendMsg(new AudioSoundMsg("BUTTON"));
            // The click sound plays even when info is null, and after that nothing else happens.
            if (info == null) { return; }
            Hide();
            // The panel is hidden, not closed, before UIMovie opens with this panel as its source.
            PTUIManager.Instance.OpenUI<UIMovie>(0, new UIMovieData() { FromUI = UIFrom.UISeriesDisplayPanel, MovieInfo = info });
        }
    }
}
