/*
 * A story-theme page that lists the selected SKU's non-variety cars as selectable items, tracks
 * which item is current and how many are finished, and shows or auto-hides the list. InitUI looks
 * up the SKU and theme config from the page data, builds the items under the list background,
 * shows the list and marks item 0 as chosen. After that, messages drive the page: a refresh moves
 * the choice to the clicked index, CompletePlay marks the current item finished and moves on to
 * the next unfinished one, and show and hide messages toggle the list. The list hides itself again
 * 3 seconds after each show, and all items share the page's ResLoader, which is recycled on close.
 */
using System.Collections.Generic;
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class UIPlayStoryThemeData : UIPageData
    {
        public int SelectedSKUID;
    }

    public class UIPlayStoryTheme : PTUIBehaviour
    {
        private List<UIPlayStoryThemeItem> mThemeItemList;
        private int mCurIndex;
        private int mCompleteCount;
        private ResLoader mResLoader;

        /// <summary>
        /// True when the completed count is one below the item count; with 4 items, 3 completions
        /// give true. mCompleteCount counts only items finished for the first time through
        /// CompletePlay.
        /// </summary>
        public bool IsComplete
        {
            get
            {
                return mCompleteCount + 1 == mThemeItemList.Count;
            }
        }

        /// <summary>
        /// Scans forward from mCurIndex, wrapping to 0 past the end, and returns the first
        /// unfinished item. With 4 items, current 2, item 3 finished and item 0 unfinished, it
        /// checks 3 and then 0 and returns 0. The current item is checked last. If every item is
        /// finished, the loop stops after Count checks and returns mCurIndex itself; an empty list
        /// also returns mCurIndex.
        /// </summary>
        private int GetSuitableCurIndex()
        {
            bool isSuitable = false;
            var tempIndex = mCurIndex;
            var tempCount = 0;
            while (!isSuitable)
            {
                if (tempCount++ >= mThemeItemList.Count)
                {
                    Log.E("全部解锁！！！");
                    break;
                }

                if (++tempIndex >= mThemeItemList.Count)
                {
                    tempIndex = 0;
                }

                if (!mThemeItemList[tempIndex].IsFinish)
                {
                    return tempIndex;
                }
            }

            return tempIndex;
        }

        /// <summary>
        /// Seconds the list stays visible after each ShowSkuList call.
        /// </summary>
        private const float mAutoHideTime = 3f;
        private bool mIsShowSku = false;

        private SkuItem mSkuItem;
        private SkuStoryThemeItem mSkuStoryThemeItem;
        UIPlayStoryThemeComponents mUIComponents;
        private UIPlayStoryThemeData mData;

        /// <summary>
        /// The flag stops redundant swaps between the theme icon button and the list background.
        /// </summary>
        private void HideSkuList()
        {
            if (mIsShowSku)
            {
                mIsShowSku = false;
                mUIComponents.BtnStoryThemeIcon.Show();
                mUIComponents.ImgSkuListBG.Hide();
            }
        }

        private void ShowSkuList()
        {
            if (!mIsShowSku)
            {
                mIsShowSku = true;
                mUIComponents.BtnStoryThemeIcon.Hide();
                mUIComponents.ImgSkuListBG.Show();
            }

            // Restarts the timer even when the list is already shown, so each show pushes the
            // auto-hide back.
            AutoHideSkuList();
        }

        private void AutoHideSkuList()
        {
            // Invoke and CancelInvoke find the method by its name string, so renaming HideSkuList
            // stops them from reaching it.
            if (IsInvoking("HideSkuList"))
            {
                CancelInvoke("HideSkuList");
            }

            Invoke("HideSkuList", mAutoHideTime);
        }

        #region 继承实现

        protected override void InitUI(IUIData uiData = null)
        {
            mResLoader = ResLoader.Allocate();

            mUIComponents = GetComponent<UIPlayStoryThemeComponents>();
            // uiData must be a UIPlayStoryThemeData; otherwise mData is null and the lookup on the
            // next line fails.
            mData = uiData as UIPlayStoryThemeData;

            mSkuItem = PTSingleton<ConfigManager>.Instance.GetConfig<SkuConfig>().GetItemBySkuId(mData.SelectedSKUID);
            mSkuStoryThemeItem = PTSingleton<ConfigManager>.Instance.GetConfig<SkuStoryThemeConfig>().GetItemById(mSkuItem.Name);

            // With no icon configured the icon button is hidden; otherwise its sprite is loaded
            // from the SKUSTORYPLAY group.
            if (string.IsNullOrEmpty(mSkuStoryThemeItem.PlayThemeIcon))
            {
                mUIComponents.BtnStoryThemeIcon.Hide();
            }
            else
            {
                mUIComponents.BtnStoryThemeIcon.GetComponent<Image>().sprite = mResLoader.LoadSprite("SKUSTORYPLAY", mSkuStoryThemeItem.PlayThemeIcon);
            }

            mThemeItemList = new List<UIPlayStoryThemeItem>();

            CreateItemList();

            ShowSkuList();

            // mCurIndex is 0 here, so the first item starts out chosen; this needs at least one
            // non-variety car.
            mThemeItemList[mCurIndex].RefreItem(StoryThemeItemStatus.Choose);
        }

        protected override void ProcessMsg(int eventId, PTMsg msg)
        {
            switch (eventId)
            {
                case (int)UIPlayEvent.RefreshSkuThemeList:
                    {
                        // Resets the old item to Normal (a finished item keeps its Finish status)
                        // and takes the new index from the message; the clicked item has already
                        // highlighted itself.
                        mThemeItemList[mCurIndex].RefreItem(StoryThemeItemStatus.Normal);
                        var uiMsg = msg as UIRefreshChooseStatusMsg;
                        mCurIndex = uiMsg.ChooseIndex;
                        ShowSkuList();
                    }
                    break;
                case (int)UIPlayStoryThemeEvent.HideSkuList:
                    {
                        HideSkuList();
                    }
                    break;
                case (int)UIPlayStoryThemeEvent.ShowSkuList:
                    {
                        ShowSkuList();
                    }
                    break;
                case (int)UIPlayStoryThemeEvent.CompletePlay:
                    {
                        // Counting only on the first finish keeps replays from raising
                        // mCompleteCount.
                        if (!mThemeItemList[mCurIndex].IsFinish)
                        {
                            mCompleteCount++;
                        }

                        mThemeItemList[mCurIndex].RefreItem(StoryThemeItemStatus.Finish);

                        // Moves to the next unfinished item, marks it chosen, and OnChoose sends
                        // its car in a UIRefreshSkuMsg.
                        mCurIndex = GetSuitableCurIndex();
                        mThemeItemList[mCurIndex].RefreItem(StoryThemeItemStatus.Choose);
                        mThemeItemList[mCurIndex].OnChoose();
                        ShowSkuList();
                    }
                    break;

                default:
                    break;
            }
        }

        protected override void RegisterUIEvent()
        {
            // Subscribes to the four events that ProcessMsg handles.
            this.RegisterEvent<UIPlayEvent>(UIPlayEvent.RefreshSkuThemeList);
            this.RegisterEvent<UIPlayStoryThemeEvent>(UIPlayStoryThemeEvent.HideSkuList);
            this.RegisterEvent<UIPlayStoryThemeEvent>(UIPlayStoryThemeEvent.ShowSkuList);
            this.RegisterEvent<UIPlayStoryThemeEvent>(UIPlayStoryThemeEvent.CompletePlay);

            mUIComponents.BtnStoryThemeIcon.onClick.AddListener(() =>
            {
                SendMsg(new AudioSoundMsg("BUTTON"));
                ShowSkuList();
            });
        }

        protected override void OnClose()
        {
            base.OnClose();

            mResLoader.Recycle2Cache();
            mResLoader = null;
            mThemeItemList.Clear();
            // Cancels a pending auto-hide so it does not fire after the page closes.
            if (IsInvoking("HideSkuList"))
            {
                CancelInvoke("HideSkuList");
            }
        }

        #endregion 继承实现

        private void CreateItemList()
        {
            // Variety entries are skipped, so an item's Index is its position in mThemeItemList,
            // not in skuDefs: with defs A, B (variety), C, item A gets 0 and item C gets 1.
            var skuDefs = PTMonoSingleton<ResourceManager>.Instance.GetAssembleCars(mData.SelectedSKUID);
            for (int i = 0; i < skuDefs.Count; i++)
            {
                var itemDef = skuDefs[i];

                if (itemDef.IsVariety)
                {
                    continue;
                }

                CreateItem(itemDef, mThemeItemList.Count);
            }
        }

        private void CreateItem(SkuCarItem carDef, int index)
        {
            // Clones the template item and places it under the list background with its scale and
            // position reset.
            var obj = Instantiate(mUIComponents.UIPlayStoryThemeItem.gameObject);

            obj.SetActive(true);
            obj.transform.SetParent(mUIComponents.ImgSkuListBG.transform, false);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;

            var item = obj.GetComponent<UIPlayStoryThemeItem>();
            var data = new UIPlayStoryThemeItemData();

            // The items share the page's loader, so their textures belong to it and are recycled
            // with it when the page closes.
            data.ThemeResLoader = mResLoader;
            data.Index = index;
            data.SkuCarItem = carDef;

            item.InitUI(data);

            mThemeItemList.Add(item);
        }
    }

    public class UIRefreshChooseStatusMsg : PTMsg
    {
        public int ChooseIndex;

        /// <summary>
        /// The message id links it to the RefreshSkuThemeList case in UIPlayStoryTheme.ProcessMsg.
        /// </summary>
        public UIRefreshChooseStatusMsg(int index) : base((int)UIPlayEvent.RefreshSkuThemeList)
        {
            ChooseIndex = index;
        }
    }
}
