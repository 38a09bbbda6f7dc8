/*
 * Shows a series' items in a fixed grid of StandardCount slots and, when there are more items,
 * adds a "more" cell that expands the panel into pages of five. UpdateItemView stores the data and
 * loader and builds the grid. Clicking the "more" cell hides the grid and widens this panel and
 * the scroll content through mCurPanel.SetContenWidth. It then fills alternating page prefabs, and
 * SpanAnim flies each item out from the first item's position. ShrinkView destroys the pages,
 * removes the added width and shows the grid again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class SeriesNoTitlePanel : SeriesPanel
    {
        private const int PageCount = 5; //每页面item个数


        protected Image mBgPoint;
        protected Image mRole;
        protected Image mTale;
        protected Transform mGrid_4;
        protected Transform mSpanGrid;

        private bool isSpan; // 是否展开了

        private ResLoader mResLoader;
        private GameObject mPrefab; // SkuItem
        private GameObject mPrefab_More; // 展开Item
        private SeriesPanelInfo mPanelInfo;

        private GameObject prefab_5_1;
        private GameObject prefab_5_2;

        /// <summary>
        /// Width added on expand, kept so ShrinkView can subtract exactly the same amount.
        /// </summary>
        private float mCurAddWidth;
        /// <summary>
        /// Page slot transforms holding the expanded items, in item order; SpanAnim moves these.
        /// </summary>
        private List<Transform> mItemTrans = new List<Transform>();

        private float firstPageWidth = 681f; // First page has 1 pieces on the left side, so it is different from the other page
        private float PerPageWidth = 1188.8f;

        private List<Vector3> targetPos = new List<Vector3>();

        private List<Sequence> mSequences = new List<Sequence>();

        public bool IsSpan { get { return isSpan; } }

        protected override void InitData()
        {
            FindNoTitleVarible(transform, ref mBgPoint, ref mRole, ref mTale, ref mGrid_4, ref mSpanGrid);
        }

        protected override void OnInDisable()
        {
            if (mSequences != null
                && mSequences.Count > 0)
            {
                // Kill(true) completes each tween first, so items end at their targets instead of
                // stopping mid-flight.
                foreach (var tween in mSequences)
                    tween.Kill(true);
            }
        }

        public void SetData(Sprite bgTex, Color bgColor, Sprite bgPoint, Sprite role, Sprite tale, Sprite talePoint)
        {
            SetData(bgColor, bgTex);
            mBgPoint.gameObject.SetActive(bgPoint != null);
            mBgPoint.sprite = bgPoint;
            mRole.sprite = role;
            mTale.sprite = tale;
            mTale.color = mMainColor;
            mTale.transform.Find("TalePoint").GetComponent<Image>().sprite = talePoint;
        }

        public void UpdateUIOrder(int index)
        {
            mBg.transform.parent.GetComponent<Canvas>().sortingOrder = UIOrder - index;
        }

        public void UpdateItemView(SeriesPanelInfo info, ResLoader resLoader)
        {
            mPanelInfo = info;
            mResLoader = resLoader;
            if (mPrefab == null)
                mPrefab = mResLoader.LoadSync<GameObject>("SeriesItem");
            if (isSpan)
            {
            }
            else
            {
                CreateStandradGrid4(mPanelInfo.SeriesInfo, mPanelInfo.SeriesItems);
            }
        }

        public bool IsInLeft(RectTransform content)
        {
            // True when the content has scrolled past this panel: content x -3000 and panel x 2000
            // give 3000 - 2000 > 0, so true.
            return Mathf.Abs(content.anchoredPosition.x) - Mathf.Abs(mRectTransform.anchoredPosition.x) > 0;
        }

        public void ShrinkView(bool isLeft)
        {
            if (!isSpan)
                return;
            // Destroy
            mGrid_4.gameObject.SetActive(true);
            ClearSpanData();
            // A negative width shrinks both this panel and the content; with isLeft the content is
            // also moved right by the same amount so the visible part does not jump.
            if (mCurAddWidth != 0)
            {
                SetPanelWidth(-mCurAddWidth, isLeft);
                mCurAddWidth = 0;
            }
            isSpan = false;
        }

        // 创建标准4的列表
        private void CreateStandradGrid4(SkuMoreSeriesInfoItem seriesInfo, List<SkuMoreInfoItem> items)
        {
            // A child in the first slot means the grid was already built, so it is only shown
            // again.
            if (mGrid_4.GetChild(0).childCount > 0)
            {
                Debug.LogWarning("已经生成过了！");
                mGrid_4.gameObject.SetActive(true);
                return;
            }

            // Fills at most StandardCount slots; with fewer items the rest stay empty and no
            // "more" cell is made.
            var count = items.Count > StandardCount ? StandardCount : items.Count;
            for (int i = 0; i < count; i++)
            {
                SetItemData(i, mGrid_4.GetChild(i));
            }

            if (items.Count <= StandardCount)
                return;

            if (mPrefab_More == null)
                mPrefab_More = mResLoader.LoadSync<GameObject>("SeriesItem_More");

            var spanTex = mResLoader.LoadSync<Texture2D>(seriesInfo.ImgSpan);
            // The "more" cell goes into the slot after the standard ones, so the grid needs a
            // child at index StandardCount.
            CreateItem(mPrefab_More, mGrid_4.GetChild(StandardCount), seriesInfo
                , false, spanTex,
                () => { OnBtnSpanMoreClick(); },
                imgSkuSize: -1, imgSkuPosY: -1000);
        }

        private void ClearSpanData()
        {
            mItemTrans.Clear();
            mSpanGrid.DestroyAllChild();
        }

        private void OnBtnSpanMoreClick()
        {
            // Called before isSpan is set, so if it leads back to this panel's ShrinkView the
            // !isSpan guard makes that a no-op.
            mCurPanel.OnBtnSpanItemClick();
            isSpan = true;

            mGrid_4.gameObject.SetActive(false);
            mSpanGrid.gameObject.SetActive(true);
            ClearSpanData();

            // 生成Item， 每5个一个Page
            var count = mPanelInfo.SeriesItems.Count;
            // 12 items give ceil(2.4) = 3 pages and an added width of 681 + 2 * 1188.8 = 3058.6.
            var pageCount = Mathf.CeilToInt(count * 1.0f / PageCount);
            mCurAddWidth = firstPageWidth + (pageCount - 1) * PerPageWidth;
            SetPanelWidth(mCurAddWidth);
            Debug.Log(count + " " + pageCount);
            prefab_5_1 = mResLoader.LoadSync<GameObject>("Grid_5_1");
            if (pageCount > 1)
                prefab_5_2 = mResLoader.LoadSync<GameObject>("Grid_5_2");

            GameObject prefabTemp = null;
            for (int i = 0; i < pageCount; i++)
            {
                // Pages alternate layouts: even indices use Grid_5_1, odd ones Grid_5_2.
                prefabTemp = i % 2 == 0 ? prefab_5_1 : prefab_5_2;
                var go = Instantiate(prefabTemp, mSpanGrid, false);

                for (int j = 0; j < PageCount; j++)
                {
                    // This is the global item index: on the last page of 12 items, j = 2 gives 12
                    // and the loop stops, leaving slots 2 to 4 empty. SetItemData returns the
                    // item, and its parent slot is what gets stored and animated.
                    var index = j + i * PageCount;
                    if (index >= count)
                        break;

                    // 创建Item并且存起来
                    mItemTrans.Add(SetItemData(index, go.transform.GetChild(j)).parent);
                }
            }

            StartCoroutine(SpanAnim());
        }

        IEnumerator SpanAnim()
        {
            if (mItemTrans == null || mItemTrans.Count <= 0)
                yield break;

            //等Layout挪到位，在做动画
            yield return new WaitForEndOfFrame();
            // Waiting to the end of this frame and one more frame lets the layout place the slots
            // before their positions are read.
            yield return null;

            targetPos.Clear();
            mSequences.Clear();
            var originPos = mItemTrans[0].position;
            mItemTrans.ForEach(t =>
            {
                // Each slot's real position is recorded, then it is snapped to the first slot so
                // the tween moves it out.
                targetPos.Add(t.position);
                t.position = originPos;
            });
            Sequence tmp = null;
            for (int i = 0; i < mItemTrans.Count; i++)
            {
                // A 0.3 s linear move to the recorded spot, then a 0.2 s shake of strength 1 with
                // 10 vibrations.
                tmp = DOTween.Sequence().Append(mItemTrans[i].DOMove(targetPos[i], 0.3f).SetEase(Ease.Linear))
                    .Append(mItemTrans[i].DOShakePosition(0.2f, 1f, 10, 90, false)).Play();
                mSequences.Add(tmp);
            }
        }

        // 构建数据
        private Transform SetItemData(int index, Transform parent)
        {
            var item = mPanelInfo.SeriesItems[index];

            var tex = mResLoader.LoadSync<Texture2D>(item.ImgSkuThumb);
            SkuItem skuItem = null;
            // SkuId 0 means no SKU: the name stays empty and the click handler receives null.
            if (item.SkuId != 0)
            {
                skuItem = GetSkuItemBySkuID(item.SkuId);
            }
            return CreateItem(mPrefab, parent, mPanelInfo.SeriesInfo
              , item.IsPlaceHodler, tex
              , () =>
              {
                  mCurPanel.OnBtnItemClick(skuItem);
              },
              imgSkuSize: item.ImgSkuSize, imgSkuPosY: item.ImgSkuPosY, skuName: skuItem == null ? string.Empty : GameDataModule.GetTextByKey(skuItem.SubTitleTextKey));
        }

        // 创建item
        private Transform CreateItem(GameObject prefab, Transform parent, SkuMoreSeriesInfoItem seriesInfo
            , bool isPlaceHodler, Texture2D tex, Action onBtnClick, float imgSkuSize = -1, float imgSkuPosY = -1000, string skuName = "")
        {
            var obj = Instantiate(prefab, parent, false);
            SeriesItem item = obj.GetComponent<SeriesItem>();
            item.SetData(isPlaceHodler, seriesInfo.ItemColor.ToColor(), seriesInfo.ItemShadowColor.ToColor(), tex
                , onBtnClick, imgSkuSize, imgSkuPosY, skuName);
            return obj.transform;
        }

        private void SetPanelWidth(float width, bool isSetPos = false)
        {
            // The width is signed, positive on expand and negative on shrink, and is applied to
            // both this panel and the content.
            mRectTransform.sizeDelta += new Vector2(width, 0);
            mCurPanel.SetContenWidth(width, isSetPos);
        }
    }
}
