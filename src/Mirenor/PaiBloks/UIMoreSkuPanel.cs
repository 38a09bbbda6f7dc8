/*
 * Builds a screen that lays out each series with content as a header, titled or untitled panel in
 * a horizontal ScrollRect, widening the content by each panel's width. It also receives the
 * panels' callbacks. Item, title and video clicks each hide this screen and open the SKU detail,
 * series display or movie screen, and a "more" click first shrinks any expanded panel. While
 * visible, it forces the canvas match to height and tints the background from the scroll position.
 * One ResLoader serves every panel and is released on close.
 */
using RalviTor.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class UIMoreSkuPanel : PTUIBehaviour
    {
        [SerializeField] public Image Bg;
        [SerializeField] public RectTransform Content;
        [SerializeField] public Button BtnBack;

        /// <summary>
        /// Allocated with the screen and shared by every panel; recycled and cleared in OnClose.
        /// </summary>
        private ResLoader mResLoader = ResLoader.Allocate();

        // 非循环显示的UI prefab path
        private const string HeadPrefab = "HeadPanel";
        private const string TitlePrefab = "SeriesTitlePanel";
        private const string NoTitlePrefab = "SeriesNoTitlePanel";

        private UIMoreSkuPanelData mData = null;

        /// <summary>
        /// Holds titled and untitled panels only, used to shrink expanded panels and restart
        /// videos; header panels are not kept.
        /// </summary>
        private List<SeriesNoTitlePanel> mPanels = new List<SeriesNoTitlePanel>();

        protected override void InitUI(IUIData uiData = null)
        {
            // as yields null for any other data type.
            mData = uiData as UIMoreSkuPanelData;
            InitUIView();
        }

        protected override void RegisterUIEvent()
        {
            UnityAction customClickAction = () => { SendMsg(new AudioSoundMsg("BUTTON")); };
            // The back button closes this screen and opens the main menu; customClickAction plays
            // the click sound.
            BtnBack.RegOnClickEvent(() =>
            {
                CloseSelf();
                PTUIManager.Instance.OpenUI<UIMainMenu>();
            }, customClickAction);
            // The back button's onClick is pushed for the Android back key under this screen's
            // name and popped in OnClose.
            PTMonoSingleton<AndroidBackKeyListener>.Instance.Push(name, BtnBack.onClick);

            var scrollRect = Content.GetComponentInParent<ScrollRect>();
            scrollRect.movementType = ScrollRect.MovementType.Elastic;
            scrollRect.onValueChanged.AddListener((posVector2) =>
            {
                // The left half of the scroll uses the color of the first series with content, and
                // the right half uses that of the last series in the list.
                if (scrollRect.horizontalNormalizedPosition <= 0.5f)
                    Bg.color = GetFirstItemHasSku().MainColor.ToColor();
                else
                    Bg.color = mData.MoreSeriesInfoItems[mData.MoreSeriesInfoItems.Count - 1].MainColor.ToColor();
            });
        }

        /// <summary>
        /// Static, so it is shared by every instance; holds the match seen at the latest OnShow.
        /// </summary>
        private static float mCurCanvasMatch = 0;
        protected override void OnShow()
        {
            SendMsg(new DataCollectionBeginPageMsg() { PageName = "更多精彩" });
            mCurCanvasMatch = PTUIManager.Instance.GetCurMatchOrHeight();
            // The match is changed only when it was not already 1, and in that case OnHide and
            // OnClose later set it to 0.
            if (mCurCanvasMatch != 1.0f)
            {
                PTUIManager.Instance.SetMatchOnWidthOrHeight(1);
            }
            ShowPanelVideo();
        }

        protected override void OnHide()
        {
            SendMsg(new DataCollectionEndPageMsg() { PageName = "更多精彩" });
            if (mCurCanvasMatch != 1.0f)
            {
                PTUIManager.Instance.SetMatchOnWidthOrHeight(0);
            }
        }

        protected override void OnClose()
        {
            SendMsg(new DataCollectionEndPageMsg() { PageName = "更多精彩" });
            // After this the loader is null, so nothing can load through it once the screen is
            // closed.
            mResLoader.Recycle2Cache();
            mResLoader = null;
            if (mCurCanvasMatch != 1.0f)
            {
                PTUIManager.Instance.SetMatchOnWidthOrHeight(0);
            }

            PTMonoSingleton<AndroidBackKeyListener>.Instance.Pop();
        }

        private void ShowLog(string content)
        {
            Debug.Log("[ UIMoreSkuPanel:]" + content);
        }

        // 初始化界面
        private void InitUIView()
        {
            SendMsg(new AudioMusicMsg(GameDataModule.DefaultMusicBg, true, true));
            var parent = Content.transform;
            // Only created panels add width: two panels of 1920 and 2400 add 4320, and skipped
            // series add nothing.
            var seriesCount = mData.MoreSeriesInfoItems.Count;
            float contenWidth = 0;
            RectTransform tempRectTrans = null;
            for (int i = 0; i < seriesCount; i++)
            {
                var j = i;
                tempRectTrans = CreatSeriesItemView(parent, mData.MoreSeriesInfoItems[i], j);
                if (tempRectTrans == null)
                    continue;
                contenWidth += tempRectTrans.sizeDelta.x;
            }
            // Adds to the content's existing width rather than replacing it.
            SetContenWidth(contenWidth);

            Bg.color = GetFirstItemHasSku().MainColor.ToColor();
        }
        private RectTransform CreatSeriesItemView(Transform parent, SkuMoreSeriesInfoItem data, int index)
        {
            //有系列下没有内容的不显示
            if (!GetIsCreateData(data))
                return null;

            var prefab = GetSeriesPrefab(data);
            if (prefab == null)
            {
                Debug.LogError("There is no prefab!");
                return null;
            }

            // worldPositionStays false keeps the prefab's local layout under the content.
            var item = Instantiate(prefab, parent, false);

            SetSerierData(item, data, index);

            return item.GetComponent<RectTransform>();
        }
        //跳转到SKU界面
        public void OnBtnItemClick(SkuItem item)
        {
            SendMsg(new AudioSoundMsg("BUTTON"));

            // Hiding rather than closing keeps this screen and its panels for returning later; the
            // SKU name is read in the cn language.
            this.Hide();
            PTUIManager.Instance.OpenUI<UIMoreSKUDetail>(UILayer.BgLayer, new UIMoreSKUDetailData()
            {
                SKUID = item.SkuId,
                SKUSceneType = item.SceneType,
                SeriesName = item.SeriesTitleTextKey,
                SKUName = GameDataModule.GetTextByKey(item.SubTitleTextKey, Languages.cn.ToString()),
            });
        }

        public void OnBtnSpanItemClick()
        {
            SendMsg(new AudioSoundMsg("BUTTON"));
            // Shrinks every expanded panel before the clicked one expands.
            ShrinkView();
        }

        // 创建的时候修改
        public void SetContenWidth(float width, bool isSetPos = false)
        {
            // The width is signed. With isSetPos the content also moves by -width and is clamped
            // at 0: x -3000 with width -3058.6 gives 58.6, which is clamped to 0.
            var deltaPos = new Vector2(width, 0);
            Content.sizeDelta = Content.sizeDelta + deltaPos;
            if (isSetPos)
            {
                Content.anchoredPosition -= deltaPos;
                if (Content.anchoredPosition.x >= 0)
                {
                    Content.anchoredPosition = new Vector2(0, Content.anchoredPosition.y);
                }
            }
        }

        /// <summary>
        /// Same branch order as GetSeriesPrefab, so the component fetched matches the prefab that
        /// was instantiated.
        /// </summary>
        private void SetSerierData(GameObject obj, SkuMoreSeriesInfoItem data, int index)
        {
            //处理数据
            if (data.Series.StartsWith("Head"))
            {
                HeadTitlePanel headTitlePanel = obj.GetComponent<HeadTitlePanel>();
                var imgTitle = mResLoader.LoadSprite(data.ImgTitle);
                var bgTex = mResLoader.LoadSprite(data.MainBgTex);
                // An empty VideoBgColor falls back to white.
                var tempColor = string.IsNullOrEmpty(data.VideoBgColor) ? Color.white : data.VideoBgColor.ToColor();
                headTitlePanel.SetData(bgTex, data.Series, tempColor, data.VideoName, data.MainColor.ToColor(),
                    imgTitle, data.IsDisplaySeries, data.AgeRange, GameDataModule.GetTextByKey(data.SloganTextKey)
                    ,
                    OnBtnTitleVideoClick);
                headTitlePanel.UpdateUIOrder(index);
            }
            else if (data.IsWithTitle)
            {
                SeriesTitlePanel seriesTitlePanel = obj.GetComponent<SeriesTitlePanel>();
                var bgTex = mResLoader.LoadSprite(data.MainBgTex);
                var imgTitle = mResLoader.LoadSprite(data.ImgTitle);
                var bgPoint = mResLoader.LoadSprite(data.ImgPoint);
                var role = mResLoader.LoadSprite(data.ImgMain);
                var tale = mResLoader.LoadSprite(data.ImgTail);
                var talePoint = mResLoader.LoadSprite(data.ImgTalePoint);
                var tempColor = string.IsNullOrEmpty(data.VideoBgColor) ? Color.white : data.VideoBgColor.ToColor();
                seriesTitlePanel.SetData(bgTex, data.Series, tempColor, data.VideoName, data.MainColor.ToColor(),
                    imgTitle, data.IsDisplaySeries, data.AgeRange, GameDataModule.GetTextByKey(data.SloganTextKey),
                    OnBtnTitleVideoClick, bgPoint, role, tale, talePoint, data.IsPlayVideo);
                seriesTitlePanel.UpdateUIOrder(index);
                // Items are matched on the full series name here, while GetIsCreateData matches on
                // GetSeriesName.
                seriesTitlePanel.UpdateItemView(new SeriesPanelInfo(data,
                    mData.MoreInfoItems.Where(t => t.BelongSeries.Equals(data.Series)).ToList()), mResLoader);
                mPanels.Add(seriesTitlePanel);
            }
            else
            {
                SeriesNoTitlePanel seriesTitlePanel = obj.GetComponent<SeriesNoTitlePanel>();
                var bgTex = mResLoader.LoadSprite(data.MainBgTex);
                var bgPoint = mResLoader.LoadSprite(data.ImgPoint);
                var role = mResLoader.LoadSprite(data.ImgMain);
                var tale = mResLoader.LoadSprite(data.ImgTail);
                var talePoint = mResLoader.LoadSprite(data.ImgTalePoint);
                seriesTitlePanel.SetData(bgTex, data.MainColor.ToColor(), bgPoint, role, tale, talePoint);
                seriesTitlePanel.UpdateUIOrder(index);
                seriesTitlePanel.UpdateItemView(new SeriesPanelInfo(data,
                    mData.MoreInfoItems.Where(t => t.BelongSeries.Equals(data.Series)).ToList()), mResLoader);
                mPanels.Add(seriesTitlePanel);
            }
        }

        private bool GetIsCreateData(SkuMoreSeriesInfoItem data)
        {
            // A Head_ series counts the items of the name after the prefix; the Blok series is
            // shown even with no items.
            var sku2Serie = mData.MoreInfoItems.Where(t => t.BelongSeries.Equals(GetSeriesName(data.Series))).ToList();
            return sku2Serie.Count > 0 || GetSeriesName(data.Series).Equals("Blok");
        }
        private SkuMoreSeriesInfoItem GetFirstItemHasSku()
        {
            // Uses the same test as GetIsCreateData; gives null when no series qualifies.
            return mData.MoreSeriesInfoItems.FirstOrDefault(
                t => GetSeriesName(t.Series).Equals("Blok") ||
                mData.MoreInfoItems.Where(f => f.BelongSeries.Equals(GetSeriesName(t.Series))).ToList().Count > 0);
        }

        //Series前缀为Head_的Series有多个
        private static string GetSeriesName(string series)
        {
            // Head_Blok gives Blok; a Head series without '_' makes Split return one part, and
            // index 1 throws.
            return series.StartsWith("Head") ? series.Split('_')[1] : series;
        }

        public void OnBtnTitleClick(string seriesName)
        {
            SendMsg(new AudioSoundMsg("BUTTON"));

            // Matches the full name, so header panels pass their Head_ name; an unknown name
            // leaves the screen as it is.
            var data = mData.MoreSeriesInfoItems.FirstOrDefault(t => t.Series.Equals(seriesName));
            if (data == null)
                return;

            this.Hide();
            PTUIManager.Instance.OpenUI<UISeriesDisplayPanel>(data: new UISeriesDisplayPanelData()
            {
                SeriesInfo = data,
            });
        }

        private void OnBtnTitleVideoClick(string seriesName)
        {
            // Enum.Parse throws ArgumentException when the stripped name is not a MovieSeries
            // member.
            var tempSeriesName = seriesName.StartsWith("Head") ? seriesName.Split('_')[1] : seriesName;
            Debug.Log(tempSeriesName);
            this.Hide();
            PTUIManager.Instance.OpenUI<UIMovie>(data: new UIMovieData()
            {
                FromUI = UIFrom.UIMoreSkuPanel,
                MovieSeries = (MovieSeries)Enum.Parse(typeof(MovieSeries), tempSeriesName),
            });
        }

        private void ShrinkView()
        {
            if (mPanels == null
                || mPanels.Count <= 0
                )
                return;

            foreach (var pane in mPanels)
            {
                // Only expanded panels shrink; IsInLeft decides whether the content position
                // shifts along with the width.
                if (pane.IsSpan)
                    pane.ShrinkView(pane.IsInLeft(Content));
            }
        }

        private GameObject GetSeriesPrefab(SkuMoreSeriesInfoItem data)
        {
            GameObject prefab = null;
            if (data.Series.StartsWith("Head"))
            {
                prefab = mResLoader.LoadSync<GameObject>(HeadPrefab);
            }
            else if (data.IsWithTitle)
            {
                prefab = mResLoader.LoadSync<GameObject>(TitlePrefab);
            }
            else
            {
                prefab = mResLoader.LoadSync<GameObject>(NoTitlePrefab);
            }

            return prefab;
        }

        /// <summary>
        /// 显示当前PANEL的视频
        /// </summary>
        private void ShowPanelVideo()
        {
            if (mPanels == null
                || mPanels.Count <= 0)
                return;

            // Runs on every OnShow, so returning from another screen calls each kept panel's
            // ShowVideo again.
            foreach (var panel in mPanels)
            {
                panel.ShowVideo();
            }
        }
    }
}
