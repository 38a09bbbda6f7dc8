/*
 * Shows a vehicle's parts as pages of eight tiles with page dots. InitUI runs in a fixed order: it
 * finds the scroll content, then CalPages and PointsInit size the pages and dots. CreatePages and
 * CreateItems clone the page and item templates, PutItemToPage parents the items into the pages,
 * and GoToPageByIndex moves the content. Dots, swipes and page moves share mPageIndex and place
 * the content at x = -mPageIndex * 1280 - 60. Tapping a part hides this screen and UIPlay and
 * shows that part in UIBlock3DParts. Closing slides the panel out and shows UIPlay again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using RalviTor.Core;
using RalviTor.Framework;
using Mirenor.PaiBloks.Common;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    /// <summary>
    /// Carries the parts to list, a ConfigFile passed on to UIBlock3DParts, and the screen that
    /// opened the list. HasMultiPart is recomputed on every read.
    /// </summary>
    public class UICarPartsListData : UIPageData
    {
        public List<PBPartInfo> blocksPartInfos;
        public string ConfigFile;
        public UIFrom FromUI;
        public bool HasMultiPart{get{return blocksPartInfos.HasMultiPartType();}}//如果此标识为真，必须要对blocksPartInfos做物体大小类型的排序及展示
    }

    public class UICarPartsList:PTUIBehaviour
    {
        private List<GameObject> mPagesList = new List<GameObject>();
        private List<GameObject> mItemsList = new List<GameObject>();
        /// <summary>
        /// ShowPointPos reorders and renames the dots, so a dot's index in this list always equals
        /// the page it stands for.
        /// </summary>
        private List<GameObject> mPointList = new List<GameObject>();
        private RectTransform mScrollRectContent;
        /// <summary>
        /// The current page, starting at 0. BtnLeftGo and BtnRightGo clamp it to 0..mPageNum-1.
        /// </summary>
        private int mPageIndex;
        private int mPageNum;
        private UICarPartsListComponents mUIComponents;
        private UICarPartsListData mData;

        protected override void InitUI(IUIData uiData = null)
        {
            mUIComponents = GetComponent<UICarPartsListComponents>();
            mData = uiData as UICarPartsListData;
            SendMsg(new DataCollectionBeginPageMsg(){PageName = "车库-零件"});
            // This must run first, because CreatePages clones the pages under mScrollRectContent.
            InitListObjects();//先行初始化界面上原始控件对应的参数
            CreatePagesAndItems(mData.blocksPartInfos.Count);
            GoToPageByIndex();
        }
        protected override void RegisterUIEvent()
        {
            mUIComponents.BtnClick.RegOnClickEvent(
                () => StartCoroutine(AniClose()), () => SendMsg(new AudioSoundMsg("BUTTON")));

            PTMonoSingleton<AndroidBackKeyListener>.Instance.Push(name, mUIComponents.BtnClick.onClick);

            // On_SwipeEnd is a static event. OnClose unsubscribes it, and the handler ignores
            // swipes while this screen is inactive.
            EasyTouch.On_SwipeEnd += On_SwipeEnd; //注册监听事件，需要删除
        }

        protected override void OnShow()
        {
            // EasyTouch UI compatibility is off while this screen is shown. OnHide and OnClose
            // turn it back on.
            EasyTouch.SetUICompatibily(false); //no penetration
            StartCoroutine(AniBegin());
        }
        protected override void OnHide()
        {
            EasyTouch.SetUICompatibily(true);
        }

        protected override void OnClose()
        {
            SendMsg(new DataCollectionEndPageMsg(){PageName = "车库-零件"});
            EasyTouch.SetUICompatibily(true);
            PTMonoSingleton<AndroidBackKeyListener>.Instance.Pop();
            mPagesList = null;
            mItemsList = null;
            EasyTouch.On_SwipeEnd -=  On_SwipeEnd;
            // Closing this screen also closes any UIBlock3DParts opened from one of its tiles.
            PTUIManager.Instance.CloseUI<UIBlock3DParts>();
        }

        private void InitListObjects()
        {
            // The content is the grandchild of ScrollRect. Every page move subtracts the same -60
            // x offset, so page 0 rests at -60.
            mScrollRectContent = transform.Find("BackWhite/ScrollRect").GetChild(0).GetChild(0).GetComponent<RectTransform>();
            //子物体的Page，PointsList, ItemList都是参考父物体的中心设置的，Size都是Hard Code
            mScrollRectContent.localPosition = new Vector3(-60, 30, 0);
        }

        //自定义逻辑
        private void CreatePagesAndItems(int itemNum)
        {
            // The order matters. CreatePages sets mPageNum and, through CalPages, builds the dots.
            // CreateItems must then finish before PutItemToPage can distribute the items.
            CreatePages(itemNum);
            CreateItems(itemNum);
            PutItemToPage();
        }

        /// <summary>
        /// 在一个集合（mScrollRectContent.transform）下面生成了一个水平排列的页面集合，然后把items分布到各个页面
        /// </summary>
        private void PutItemToPage()
        {
            // Page i takes items 8i through 8i+7. Example: 19 items over 3 pages go 0–7, 8–15 and
            // 16–18, with the j < Count bound stopping the last page short.
            int offSet = 0;
            for (int i = 0; i < mPagesList.Count; i++)
            {
                for (int j = offSet; j < 8 + offSet && j <mItemsList.Count; j++)
                {
                    //一个page里面挂8个item
                    mItemsList[j].transform.SetParent(mPagesList[i].transform);
                    // Items were instantiated without a parent, and SetParent keeps world
                    // position. Scale and local position are therefore reset to the page's origin.
                    mItemsList[j].transform.localScale = Vector3.one;
                    mItemsList[j].transform.localPosition = Vector3.zero;
                }
                offSet = 8 * (i + 1);
            }
        }

        private void CreatePages(int itemNum)
        {
            mPageNum = CalPages(itemNum);
            var pageTemplete = transform.Find("BackWhite/Page").gameObject;
            for (var i = 0; i < mPageNum; i++)
            {
                var page = Instantiate(pageTemplete, mScrollRectContent.transform);
                // Only the first page clone is shown explicitly. The others keep the template's
                // active state.
                if (i == 0) page.Show();
                page.name = "Page_" + i;
                mPagesList.Add(page);
            }
            // The template is destroyed once cloned, so a second run of CreatePages on this
            // hierarchy would find no template.
            DestroyImmediate(pageTemplete);
        }

        private void CreateItems(int itemNum)
        {
            var itemTemplete = transform.Find("BackWhite/Item").gameObject;

            // With mixed sizes, parts are ordered by ascending GetLargeParticlesType. OrderBy is
            // stable, so parts of equal type keep their given order. Otherwise the given list is
            // used as is. Index i reads this list, so itemNum must not exceed its count.
            List<PBPartInfo> blocksPartInfosBySize = mData.HasMultiPart?
                mData.blocksPartInfos.OrderBy(t => PPBlockDB.Instance.GetLargeParticlesType(t.PrefabName)).ToList():mData.blocksPartInfos;//尺寸由小到大
            
            for (var i = 0; i < itemNum; i++)
            {
                var item = Instantiate(itemTemplete, Vector3.zero, Quaternion.identity);
                var par = item.transform.GetChild(0);
                var partItem = item.GetComponent<PartItem>();
                var info = blocksPartInfosBySize[i];
                var partType = GameDataModule.GetPartTypeInfo(PPBlockDB.Instance.GetLargeParticlesType(info.PrefabName));

                var imgThumb = PBResLoader.Instance.Load<Texture>(PPBlockDB.Instance.GetABNameForThumb(info.PrefabName),info.ThumbName);
                string partAmount = "x" + info.Count;
                partItem.SetData(partType.BgColor, imgThumb, partAmount, mData.HasMultiPart,
                    () =>
                    {
                        // The tap hides UIPlay and this screen without closing them, hides the
                        // Back mask, and shows UIBlock3DParts with just this part at index 0.
                        PTUIManager.Instance.HideUI<UIPlay>();
                        Hide();
                        SendMsg(new AudioSoundMsg("BUTTON"));
                        var ui = PTUIManager.Instance.GetUI<UIBlock3DParts>();
                        GameObjectExtension.Hide(mUIComponents.BackWhite.transform.Find("Back").gameObject);
                        // An existing UIBlock3DParts is refreshed and shown. If there is none, one
                        // is opened with the same data.
                        if (ui)
                        {
                            ui.RefreshWithData(new UIBlock3DPartsData
                            {
                                FromUI = UIFrom.UICarPartsList,
                                BlockPartsList = new List<PBPartInfo>{info},
                                ConfigFile = mData.ConfigFile,
                                Index = 0,
                                HasMultiPart = mData.HasMultiPart, //大小混合情况下，最好从当前点击的part为起始展示
                            });
                            PTUIManager.Instance.ShowUI<UIBlock3DParts>();
                        }
                        else
                        {
                            PTUIManager.Instance.OpenUI<UIBlock3DParts>(0,
                                new UIBlock3DPartsData
                                {
                                    FromUI = UIFrom.UICarPartsList,
                                    BlockPartsList = new List<PBPartInfo> {info},
                                    ConfigFile = mData.ConfigFile,
                                    Index = 0,
                                    HasMultiPart = mData.HasMultiPart, //大小混合情况下，最好从当前点击的part为起始展示
                                });
                        }
                    });
                partItem.SetCorner(partType.CornerColor, partType.CornerText);
                item.name = "Item_" + i;
                mItemsList.Add(item);
            }
            DestroyImmediate(itemTemplete);
        }

        /// <summary>
        /// 计算页面数量
        /// </summary>
        private int CalPages(int itemNum)
        {
            int pageCount;
            // The result is itemNum / 8 rounded up, or 0 when there are no items. Example: 17
            // items give 17 / 8 = 2 with remainder 1, so 3 pages.
            if(itemNum <= 0) pageCount = 0;
            else if(itemNum <= 8) pageCount = 1;
            else
            {
                pageCount = itemNum/8;
                if(itemNum%8 >0) pageCount += 1;
            }
            // The dots are built here, so the dot count always equals the page count.
            PointsInit(pageCount);//顺便初始化一个页码的东西。
            return pageCount;
        }

        private void PointsInit(int pageNum)
        {
            var active = transform.Find("BackWhite/PointActive").gameObject;
            var normal = transform.Find("BackWhite/PointNormal").gameObject;

            for (var i = 0; i < pageNum; i++)
            {
                GameObject mPoint = null;
                // The first dot is cloned from the active template and the rest from the normal
                // one. Each name ends in the dot's index, which the click handler reads back.
                if (i == 0)
                {
                    mPoint = Instantiate(active, mUIComponents.Points);
                    mPoint.name = "Active_" + i;
                }
                else
                {
                    mPoint = Instantiate(normal, mUIComponents.Points);
                    mPoint.name = "Normal_" + i;
                }
                mPoint.GetComponent<Button>().onClick.AddListener(
                    delegate
                    {
                        // The index is parsed from the dot's name at click time. ShowPointPos
                        // renames dots as it reorders them, so the index matches the dot's current
                        // slot.
                        mPageIndex= Convert.ToInt32(mPoint.name.Split('_')[1]);
                        ShowPointPos();
                        GoToPageByIndex();
                    });
                mPointList.Add(mPoint);
            }
            ShowPointPos();
        }

        /// <summary>
        /// 非激活的ponint是白圆圈，激活的是高亮白点
        /// </summary>
        private void ShowPointPos()
        {
            // The total assumes one 32-wide active dot, 16-wide normal dots and 10-unit gaps.
            // Example: 3 dots give 32 + 32 + 20 = 84, so startPos is -42, using integer division.
            var totalWidth = 32 + 16*(mPointList.Count-1) + 10*(mPointList.Count-1); //点的总长
            var startPos = -totalWidth/2;   //第一个点的起始坐标
            for (var i = 0; i < mPointList.Count; i++)
            {
                // This moves the Active dot into slot mPageIndex by swapping list entries and
                // renaming both by their new slots. Example: with the active dot at 0 and
                // mPageIndex 2, entries 0 and 2 swap and become Normal_0 and Active_2.
                if (mPointList[i].name.Contains("Active") && i != mPageIndex)
                {
                    var temp = mPointList[i];
                    mPointList[i] = mPointList[mPageIndex];
                    mPointList[i].name = "Normal_" + i;
                    mPointList[mPageIndex] = temp;
                    mPointList[mPageIndex].name = "Active_" + mPageIndex;
                }
            }


            // Positions use each dot's actual rect width. The first centre is startPos plus half
            // its width. Each next centre is the previous centre plus both half-widths plus a gap
            // of 10.
            for (var i = 0; i < mPointList.Count; i++)
            {
                if(i == 0)
                { mPointList[i].transform.LocalPositionX(startPos + (mPointList[i].GetComponent<RectTransform>().rect.width)/2); }
                else
                {
                    mPointList[i].transform.LocalPositionX(mPointList[i-1].transform.localPosition.x +
                        (mPointList[i-1].GetComponent<RectTransform>().rect.width)/2 + 10 + (mPointList[i].GetComponent<RectTransform>().rect.width)/2);
                }
                mPointList[i].transform.LocalPositionY(0);
            }
        }

        private IEnumerator AniClose() //通过此方法，才能把界面上的任务主组件传递出去
        {
            // The panel slides off to x 1280 over 0.5 s. After the wait, the mask is hidden, this
            // screen closes and UIPlay is shown again.
            mUIComponents.BackWhite.transform.DOLocalMoveX(1280f, 0.5f);
            yield return new WaitForSeconds(0.5f);
            mUIComponents.BackWhite.transform.Find("Back").gameObject.Hide();
            CloseSelf();
            PTUIManager.Instance.ShowUI<UIPlay>();
        }

        private IEnumerator AniBegin()
        {
            // The panel starts off-screen at x 1280 and slides to 80 over 0.7 s.
            mUIComponents.BackWhite.transform.LocalPositionX(1280f);
            mUIComponents.BackWhite.gameObject.Show();
            mUIComponents.BackWhite.transform.DOLocalMoveX(80, 0.7f);
            yield return new WaitForSeconds(0.7f);
            float lastPosX = mUIComponents.BackWhite.transform.Find("Back").localPosition.x; //先记录已设置好的遮罩的坐标值，再修改
            // After the panel lands, the mask jumps to x -765 and slides back to its saved x over
            // 0.2 s.
            mUIComponents.BackWhite.transform.Find("Back").LocalPositionX(-765);
            mUIComponents.BackWhite.transform.Find("Back").gameObject.Show();
            //从后面晃过去
            mUIComponents.BackWhite.transform.Find("Back").DOLocalMoveX(lastPosX, 0.2f);
        }

        /// <summary>
        /// 监听手指滑动动作
        /// </summary>
        private void On_SwipeEnd(Gesture gesture) 
        {
            // The static event also delivers swipes while this screen is hidden, so they are
            // ignored then.
            if (!gameObject.activeInHierarchy) return;
            switch (gesture.swipe)
            {
                // A left swipe advances to the next page, and a right swipe goes back.
                case EasyTouch.SwipeDirection.Left:
                    BtnRightGo();
                    break;
                case EasyTouch.SwipeDirection.Right:
                    BtnLeftGo();
                    break;
            }
        }

        //左右移动触发事件
        private void BtnLeftGo()
        {
            // The index is decremented, then clamped. At page 0 it is restored, and the method
            // returns with no sound, dot update or move.
            mPageIndex--;
            if (mPageIndex < 0)
            {
                mPageIndex = 0;
                return;
            }
            SendMsg(new AudioSoundMsg("PAGE_SLIDE"));
            ShowPointPos();
            // Example: page 2 moves the content to -2 * 1280 - 60 = -2620.
            mScrollRectContent.transform.DOLocalMoveX(-mPageIndex * 1280 - 60, 0.5f);
        }
        private void BtnRightGo()
        {
            // Past the last page, the index is set back to mPageNum - 1 and nothing moves.
            mPageIndex++;
            if (mPageIndex >= mPageNum)
            {
                mPageIndex = mPageNum-1;
                return;
            }
            SendMsg(new AudioSoundMsg("PAGE_SLIDE"));
            ShowPointPos();
            mScrollRectContent.transform.DOLocalMoveX(-mPageIndex * 1280 - 60, 0.5f);
        }
        //根据点击的页码，舞台移动到相应位置
        private void GoToPageByIndex()
        {
            // This neither clamps the index nor updates the dots. InitUI starts at index 0, and a
            // dot click calls ShowPointPos first.
            mScrollRectContent.transform.DOLocalMoveX(-mPageIndex * 1280 - 60, 0.5f);
        }
    }
}
