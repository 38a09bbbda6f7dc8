/*
 * Shows a scrolling preview of the cars built from one SKU and lets the player pick one to play.
 * UIInstructionsPanelData gathers the car list, SKU config and story theme when it is constructed.
 * InitUI then builds the pages: a first page with the theme card for entry 0 and a vertical block
 * from entry 1, then grid pages of 4×2 cells for entries 3 onward, with one dot per page.
 * Scrolling, drag release and dot clicks share mCurPage and snap the content through
 * UpdateScrollRectView. Picking a car closes this panel and the SKU menu, then opens UIPlay.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    /// <summary>
    /// Built per SKU. The constructor does all config lookups up front, so it requires the SKU to
    /// have at least one assemble car, a SkuConfig entry and a theme entry keyed by the SKU's Name.
    /// </summary>
    public class UIInstructionsPanelData : UIPageData
    {
        public readonly int SelectedSKUID;
        public UIFrom FromUI;

        public string CellBgName;

        public readonly List<SkuCarItem> mAssembleDataList;
        public readonly SkuItem mSKuItem;
        public readonly string mDataCollectSkuName;
        public SkuStoryThemeItem mSkuStoryThemeItem;

        public UIInstructionsPanelData(int selectedSkuID, UIFrom fromUI)
        {
            SelectedSKUID = selectedSkuID;
            FromUI = fromUI;
            mAssembleDataList = new List<SkuCarItem>();
            List<SkuCarItem> assembleCarldatalist = PTMonoSingleton<ResourceManager>.Instance.GetAssembleCars(SelectedSKUID);
            mAssembleDataList.Add(assembleCarldatalist[0]);//先添加组装车
            mAssembleDataList.AddRange(assembleCarldatalist.Where(t => t.IsVariety));//添加不同变种车

            mSKuItem = PTSingleton<ConfigManager>.Instance.GetConfig<SkuConfig>().GetItemBySkuId(SelectedSKUID);

            // Always the Chinese text, whatever the current language.
            mDataCollectSkuName = GameDataModule.GetTextByKey(mSKuItem.SubTitleTextKey, Languages.cn.ToString());
            CellBgName = mSKuItem.CarListItemBG;
            mSkuStoryThemeItem = PTSingleton<ConfigManager>.Instance.GetConfig<SkuStoryThemeConfig>().GetItemById(mSKuItem.Name);//主题
        }

        /// <summary>
        /// True when the theme defines a build tip key; then the tip text is filled in and each
        /// cell's lock view follows the theme's saved lock state.
        /// </summary>
        public bool IsNeedLock
        {
            get { return !string.IsNullOrEmpty(mSkuStoryThemeItem.ThemeBuildTextTipKey); }
        }

        /// <summary>
        /// More than the three entries of the first page means at least one grid page exists, which
        /// is also the only case in which GeneratePage sets mPageCount.
        /// </summary>
        public bool IsNeedScroll
        {
            get { return mAssembleDataList.Count > 3; }
        }
    }

    public class UIInstructionsPanel : PTUIBehaviour
    {
        #region public params

        [SerializeField]
        public Image ContentPad;

        /// <summary>
        /// 背景
        /// </summary>
        [SerializeField]
        public Image carListBg;

        /// <summary>
        /// 返回按钮
        /// </summary>
        [SerializeField]
        public Button BtnBack;

        #region 底部滚动视图

        [SerializeField]
        public ScrollRect ScrollRectImage;

        [SerializeField]
        public RectTransform VertItem;

        [SerializeField]
        public RectTransform ThemeItem;

        [SerializeField]
        public Image NameCard;

        [SerializeField]
        public Text NameSubtitle;

        [SerializeField]
        public RectTransform PageItem;

        [SerializeField]
        public RectTransform PageGrid;

        /// <summary>
        /// 上锁提示
        /// </summary>
        [SerializeField]
        public Image Tips;

        [SerializeField]
        public Text Text;

        [SerializeField]
        public RectTransform Points;

        #endregion

        [SerializeField]
        public Image carListTitle;

        [SerializeField]
        public Button PointActive;

        #endregion

        #region private params

        /// <summary>
        /// Horizontal distance between neighbouring page dots; GeneratePoint centres the row on
        /// zero.
        /// </summary>
        private float mPointSpacing = 36;

        /// <summary>
        /// Content offset of page 1; each later page adds mScrollRectSpacing, e.g. page 2 sits at
        /// 1058 + 1066 = 2124.
        /// </summary>
        private float mScrollRectXPage0 = 1058f;

        private float mScrollRectSpacing = 1066f;

        /// <summary>
        /// 根据Scroll计算当前页码
        /// </summary>
        private int mCurPage;

        /// <summary>
        /// Set from the uiData passed to InitUI; every other method reads it without a null check,
        /// so the panel must be opened with a UIInstructionsPanelData.
        /// </summary>
        private UIInstructionsPanelData mData;

        #endregion

        #region life cycle

        /// <summary>
        /// Allocated in InitUI and recycled in OnDestroy; every sprite and texture in this panel is
        /// loaded through it.
        /// </summary>
        private ResLoader mResLoader;

        /// <summary>
        /// Grid pages plus the first page; stays 0 when there are no grid pages.
        /// </summary>
        private int mPageCount;

        private const int Column = 4; //缺额条目列数
        private const int Row = 2; //缺额条目行数

        #region 系统函数

        /// <summary>
        /// Called before the start of first frame
        /// </summary>
        protected override void InitUI(IUIData uiData = null)
        {
            mData = uiData as UIInstructionsPanelData;

            mResLoader = ResLoader.Allocate();
            // The tip text is only filled for themes that have a tip key; otherwise Text keeps its
            // prefab content.
            if (mData.IsNeedLock)
            {
                Text.text = GameDataModule.GetTextByKey(mData.mSkuStoryThemeItem.ThemeBuildTextTipKey);
            }

            GeneratePage();
         
            // Paired with the end message in OnClose, which uses the same page name.
            SendMsg(new DataCollectionBeginPageMsg() { PageName = GameConstDefine.CHEKU_SKU_YULAN(mData.mDataCollectSkuName) });
        }

        protected override void ProcessMsg(int eventId, PTMsg msg)
        {
        }

        #endregion

        #region 事件注册

        protected override void RegisterUIEvent()
        {
            ScrollRectImage.onValueChanged.AddListener(vec =>
            {
                // Converts the normalized position to pixels and assumes about 1000 px per page:
                // e.g. 0.5 of a 3200 px wide content is 1600, which is page 1. This also runs
                // while UpdateScrollRectView tweens, so dot clicks update mCurPage here.
                float curX = vec.x * ScrollRectImage.content.sizeDelta.x;
                mCurPage = Mathf.Max(Mathf.FloorToInt(curX / 1000f), 0);
                UpdatePointView(mCurPage);
            });

            PTUIEventListener.Get(ScrollRectImage.gameObject).onEndDrag = (data) =>
            {
                // Without grid pages there is nothing to snap to, and mPageCount would still be 0.
                if (!mData.IsNeedScroll)
                    return;

                PointerEventData pData = (PointerEventData)data;
                // A positive delta (finger moving right) steps back a page and a negative one
                // steps forward, clamped to 0..mPageCount-1; a zero delta just re-snaps to the
                // current page.
                if (pData.delta.x > 0)
                {
                    mCurPage--;
                    mCurPage = Mathf.Max(mCurPage, 0);
                }
                else if (pData.delta.x < 0)
                {
                    mCurPage++;
                    mCurPage = Mathf.Min(mCurPage, mPageCount - 1);
                }

                UpdateScrollRectView(mCurPage);
            };

            BtnBack.RegOnClickEvent(BeginCloseAnim, () => { SendMsg(new AudioSoundMsg("BUTTON")); });

            // Lets the Android back key trigger the same click; popped again in OnClose.
            PTMonoSingleton<AndroidBackKeyListener>.Instance.Push(this.name, BtnBack.onClick);
        }

        #endregion

        protected override void OnShow()
        {
            base.StartCoroutine(BeginShowAnim());
        }

        protected override void OnClose()
        {
            base.OnClose();
            SendMsg(new DataCollectionEndPageMsg() { PageName = GameConstDefine.CHEKU_SKU_YULAN(mData.mDataCollectSkuName) });
            PTMonoSingleton<AndroidBackKeyListener>.Instance.Pop();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            mResLoader.Recycle2Cache();
        }

        #endregion

        /// <summary>
        /// 生成页面
        /// </summary>
        private void GeneratePage()
        {
            // GeneratePage treats the first page as holding entries 0 to 2, hence the subtraction
            // of 3 below.
            CreateFirstPageMainItem(ThemeItem.gameObject, ScrollRectImage.content.transform);
            CreateFirstPageVertItem(VertItem.gameObject, ScrollRectImage.content.transform, 1);

            int otherItemCount = mData.mAssembleDataList.Count - 3;
            // With three or fewer cars there are no grid pages and no dots, and mPageCount stays
            // 0.
            if (otherItemCount <= 0)
            {
                PageGrid.gameObject.SetActive(false);
                PageItem.gameObject.SetActive(false);
                VertItem.gameObject.SetActive(false);
                ThemeItem.gameObject.SetActive(false);
                return;
            }

            // Eight cells per grid page: e.g. 12 cars leave 9 others, so ceil(9/8) = 2 grid pages
            // and mPageCount becomes 3.
            int pageCount = Mathf.CeilToInt(otherItemCount * 1f / (Column * Row));

            mPageCount = pageCount + 1;

            for (int i = 0; i < pageCount; i++)
            {
                CreateRemainPage(ScrollRectImage.content.transform, PageGrid.gameObject, PageItem.gameObject, otherItemCount, i);
            }

            GeneratePoint();

            // The templates are hidden only after all clones are made, because clones of an
            // inactive template would start inactive too.
            PageGrid.gameObject.SetActive(false);
            PageItem.gameObject.SetActive(false);
            VertItem.gameObject.SetActive(false);
            ThemeItem.gameObject.SetActive(false);
        }

        /// <summary>
        /// 生成剩余页面
        /// </summary>
        /// <param name="scrollContent"></param>
        /// <param name="pageGridItemPrefab"></param>
        /// <param name="itemPrefab"></param>
        /// <param name="length"></param>
        /// <param name="pageIndex"></param>
        private void CreateRemainPage(Transform scrollContent, GameObject pageGridItemPrefab, GameObject itemPrefab, int length, int pageIndex)
        {
            GameObject pageGrid = GameObject.Instantiate(pageGridItemPrefab);
            pageGrid.transform.SetParent(scrollContent, false);

            for (int i = 0; i < Row; i++)
            {
                for (int j = 0; j < Column; j++)
                {
                    // Maps the grid cell to a list index past the first page's three entries:
                    // pageIndex*8 + row*4 + column + 3. With 12 cars, page 0 holds entries 3 to 10
                    // and page 1 holds only entry 11.
                    int index = pageIndex * Column * Row + i * Column + j + Column - 1;
                    // length + 3 equals the list count, so the first index past the end stops the
                    // whole page; later cells would only be larger.
                    if (index >= length + Column - 1)
                    {
                        return;
                    }
                    GameObject go = GameObject.Instantiate(itemPrefab);
                    go.transform.SetParent(pageGrid.transform, false);

                    SetData(go.transform.GetComponent<CarListPageItem>(), index);
                }
            }
        }

        /// <summary>
        /// 创建首页的主题页
        /// </summary>
        /// <param name="prefab"></param>
        /// <param name="scrollContent"></param>
        private void CreateFirstPageMainItem(GameObject prefab, Transform scrollContent)
        {
            var go = GameObject.Instantiate(prefab);
            go.transform.SetParent(scrollContent, false);

            // Uses index 0 with the theme's own background and thumbnail instead of the SKU cell
            // background and the car thumb.
            SetData(go.transform.GetComponent<CarListPageItem>(), 0, mData.mSkuStoryThemeItem.ThemeBg, mData.mSkuStoryThemeItem.ThemeThumb);

            InitThemeData(go);
        }

        /// <summary>
        /// 创建首页的普通页
        /// </summary>
        /// <param name="prefab"></param>
        /// <param name="scrollContent"></param>
        /// <param name="index"></param>
        private void CreateFirstPageVertItem(GameObject prefab, Transform scrollContent, int index)
        {
            var go = GameObject.Instantiate(prefab);
            go.transform.SetParent(scrollContent, false);

            CarListPageItem[] itemComponents = go.GetComponentsInChildren<CarListPageItem>();
            for (int i = 0; i < itemComponents.Length; i++)
            {
                CarListPageItem item = itemComponents[i];
                index = index + i;

                SetData(item, index);
            }
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="pageItem"></param>
        /// <param name="index"></param>
        /// <param name="cellBgName"></param>
        /// <param name="cellSpriteName"></param>
        private void SetData(CarListPageItem pageItem, int index, string cellBgName = "", string cellSpriteName = "")
        {
            // index must lie within mAssembleDataList; callers derive it from the page layout.
            SkuCarItem data = mData.mAssembleDataList[index];

            // Empty arguments mean the defaults: the SKU's cell background and the car's own
            // thumbnail.
            if (string.IsNullOrEmpty(cellBgName))
            {
                cellBgName = mData.CellBgName;
            }

            Sprite cellBgSprite = mResLoader.LoadSprite(cellBgName);

            if (string.IsNullOrEmpty(cellSpriteName))
            {
                cellSpriteName = data.Thumb;
            }

            Texture cellTexture = mResLoader.LoadSync<Texture>(cellSpriteName);

            pageItem.SetData(data, cellBgSprite,cellTexture, () =>
            {
                SendMsg(new AudioSoundMsg("BUTTON"));
                OnItemButtonClick(data);
            }, OnLockButtonClick);


            if (mData.IsNeedLock)
            {
                //判断当前主题是否被解锁
                bool isLock = RalviTor.Framework.PTSingleton<CommonDataManager>.Instance.GetStoryThemeLockState(mData.mSkuStoryThemeItem.ThemeTitleTextKey) == 1;

                // A saved state of 1 passes false to UpdateLockView; any other value passes true.
                pageItem.UpdateLockView(!isLock);
            }
            else
            {
                // Themes without a tip key always pass false.
                pageItem.UpdateLockView(false);

            }
        }

        /// <summary>
        /// 条目按钮点击回调事件
        /// </summary>
        /// <param name="data"></param>
        private void OnItemButtonClick(SkuCarItem data)
        {
            this.SendEvent<UIMaskLoadingPanelEvent>(UIMaskLoadingPanelEvent.BeginCircleLoading);

            // Runs on PTUIManager rather than on this panel, so the sequence keeps going after
            // CloseSelf.
            PTUIManager.Instance.StartCoroutine(Open2UIPlay(data));
        }

        private IEnumerator Open2UIPlay(SkuCarItem data)
        {
            CloseSelf();
            // A frame passes after each close before the next UI call.
            yield return null;
            PTUIManager.Instance.CloseUI<UISKUMenu>();
            yield return null;
            PTUIManager.Instance.OpenUI<UIPlay>(0, new UIPlayData()
            {
                SelectedSKUID = mData.SelectedSKUID,
                SkuCarItem=data,
                mDataCollectSkuName = mData.mDataCollectSkuName
            });
        }

        private void OnLockButtonClick()
        {
            SendMsg(new AudioSoundMsg("BUTTON"));

            Sequence tipSequence = DOTween.Sequence();
            // Pops the tip to full scale in 0.25 s, fades it to opaque over 1 s, then shrinks it
            // to zero in 0.25 s, about 1.5 s in all.
            tipSequence.Append(Tips.transform.DOScale(Vector3.one, 0.25f)).Append(Tips.DOFade(1, 1)).Append(Tips.transform.DOScale(Vector3.zero, 0.25f)).SetAutoKill(true);
            tipSequence.Play();
        }

        /// <summary>
        /// 生成分页的点
        /// </summary>
        private void GeneratePoint()
        {
            GameObject pointPrefab = PointActive.gameObject;
            Transform parent = Points;
            // Centres the dots: with 3 pages mid is -36, giving x = -36, 0 and 36.
            float mid = -(mPageCount - 1) * mPointSpacing / 2;

            for (int i = mPageCount - 1; i >= 0; i--)
            {
                // Counts up from 0 as i counts down, so dots are created left to right and their
                // child order matches page order, which UpdatePointView relies on.
                int tmpIndex = mPageCount - i - 1;


                GameObject go = GameObject.Instantiate(pointPrefab);
                go.name = "Point_" + tmpIndex;
                go.transform.SetParent(parent, false);
                go.transform.LocalIdentity();

                //计算位置
                float x = mid + mPointSpacing * tmpIndex;

                RectTransform rectTransform = go.GetComponent<RectTransform>();
                rectTransform.anchoredPosition = new Vector2(x, rectTransform.anchoredPosition.y);

                Button btn = go.GetComponent<Button>();
                btn.onClick.AddListener(() =>
                {
                    Debug.Log(string.Format("i am point {0} button!", tmpIndex));
			        SendMsg(new AudioSoundMsg("BUTTON"));
                    // Only moves the content; mCurPage follows through the scroll listener as the
                    // tween runs.
                    UpdateScrollRectView(tmpIndex);
                });
            }

            UpdatePointView(mCurPage);
        }

        /// <summary>
        /// 更新内容视图
        /// </summary>
        /// <param name="index"></param>
        private void UpdateScrollRectView(int index)
        {
            float distance;
            Vector2 tmpPos = ScrollRectImage.content.anchoredPosition;
            if (index == 0)
            {
                distance = 0f;
            }
            else
            {
                // Page 0 sits at 0 and page n at 1058 + 1066 × (n − 1), e.g. page 1 at 1058.
                distance = mScrollRectXPage0 + mScrollRectSpacing * (index - 1);
            }

            ScrollRectImage.content.DOAnchorPosX(-distance, 0.5f).OnComplete(() =>
            {
                // Sets the exact final position again, keeping the y captured before the tween
                // started.
                ScrollRectImage.content.anchoredPosition = new Vector2(-distance, tmpPos.y);
            });
        }

        /// <summary>
        /// 更新底部点视图
        /// </summary>
        /// <param name="activeIndex"></param>
        private void UpdatePointView(int activeIndex)
        {
            Sprite activeSprite = mResLoader.LoadSprite("IMG_SKUMORESERIES", "DOT_YELLLOW_ACTIVE");
            Sprite normalSprite = mResLoader.LoadSprite("IMG_SKUMORESERIES", "DOT_YELLOW_NORMAL");

            // Child images in hierarchy order; index i is taken as page i.
            Image[] images = Points.GetComponentsInChildren<Image>();
            Sprite tmpSprite = null;

            Vector2 tmpSize4RectTransform = Vector2.zero;
            for (int i = 0; i < images.Length; i++)
            {
                if (i == activeIndex)
                {
                    tmpSprite = activeSprite;
                    // The active dot is drawn as a wider 45.6×16 pill and the rest as 16×16 dots.
                    tmpSize4RectTransform = new Vector2(45.6f, 16f);
                }
                else
                {
                    tmpSprite = normalSprite;
                    tmpSize4RectTransform = new Vector2(16f, 16f);
                }
                images[i].sprite = tmpSprite;
                images[i].GetComponent<RectTransform>().sizeDelta = tmpSize4RectTransform;
            }
        }

        /// <summary>
        /// 开始显示动画
        /// </summary>
        /// <returns></returns>
        private IEnumerator BeginShowAnim()
        {
            yield return new WaitForEndOfFrame();

            // Coming from UIPlay or UIModeDone shows everything at once. From UISKUMenu the
            // content slides up from -720 to 0, then after 0.5 s the back button drops from 770 to
            // 670. Any other source changes nothing here.
            if (mData.FromUI == UIFrom.UIPlay || mData.FromUI == UIFrom.UIModeDone)
            {
                BtnBack.transform.LocalPositionY(670);
                BtnBack.gameObject.Show();
                ContentPad.gameObject.Show();
            }
            else if (mData.FromUI == UIFrom.UISKUMenu)
            {
                ContentPad.transform.LocalPositionY(-720);
                ContentPad.gameObject.Show();
                ContentPad.transform.DOLocalMoveY(0, 0.5f);

                yield return new WaitForSeconds(0.5f);

                BtnBack.transform.LocalPositionY(770);
                BtnBack.gameObject.Show();
                BtnBack.transform.DOLocalMoveY(670, 0.5f);
            }
        }

        /// <summary>
        /// 开始关闭动画
        /// </summary>
        private void BeginCloseAnim()
        {
            // Resets to 0 first so the slide always runs the full 720 down before CloseSelf.
            ContentPad.transform.LocalPositionY(0);
            ContentPad.transform.DOLocalMoveY(-720f, 0.5f).OnComplete(() =>
            {
                CloseSelf();
            });
        }

        /// <summary>
        /// 初始化主题数据
        /// </summary>
        /// <param name="item"></param>
        private void InitThemeData(GameObject item)
        {
            SkuStoryThemeItem storyItem = mData.mSkuStoryThemeItem;

            // The theme card prefab must have a Button/NameCard child with an Image and a Text
            // beneath it; Find returns null otherwise.
            Transform trans = item.transform.Find("Button/NameCard");
            trans.GetComponent<Image>().color = ColorUtil.HtmlStringToColor(storyItem.CardColor);
            string cnStr = GameDataModule.GetTextByKey(storyItem.ThemeTitleTextKey, Languages.cn.ToString());
            string enStr = GameDataModule.GetTextByKey(storyItem.ThemeTitleTextKey, Languages.en.ToString());
            // Two lines: the Chinese title above the English one.
            string contentText = cnStr + "\n" + enStr;
            trans.GetComponentInChildren<Text>().text = contentText;
        }
    }
}
