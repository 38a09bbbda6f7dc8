/*
 * One entry in the story-theme list. The data class exposes the car's localized name, thumbnail
 * and config file, and the behaviour shows the icon and name, tracks a Normal, Choose or Finish
 * status, and reports clicks. A click sends the item's index and car as messages and highlights
 * the item. The page sets the status through RefreItem, and once an item is Finish it stays
 * Finish.
 */
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class UIPlayStoryThemeItemData
    {
        public ResLoader ThemeResLoader;
        public int Index;
        public SkuCarItem SkuCarItem;

        public string SkuTextName
        {
            get
            {
                return GameDataModule.GetTextByKey(SkuCarItem.NameTextKey);
            }
        }

        public string SkuImgName
        {
            get
            {
                return SkuCarItem.Thumb;
            }
        }

        public string ConfigName
        {
            get
            {
                return SkuCarItem.ConfigFile;
            }
        }
    }

    public class UIPlayStoryThemeItem : PTMonoBehaviour
    {
        [SerializeField]
        private Image mImgSkuChoose;

        [SerializeField]
        private Image mImgFinish;

        [SerializeField]
        private RawImage mImgSkuIcon;

        [SerializeField]
        private Text mTextSkuName;

        [SerializeField]
        private Button mBtnBG;

        private UIPlayStoryThemeItemData mPageData;

        private StoryThemeItemStatus mStatus = StoryThemeItemStatus.Normal;

        public bool IsFinish
        {
            get
            {
                return mStatus == StoryThemeItemStatus.Finish;
            }
        }

        /// <summary>
        /// The manager this behaviour is bound to.
        /// </summary>
        protected override IManager mMgr
        {
            get
            {
                return PTUIManager.Instance;
            }
        }

        #region 生命周期回调

        /// <summary>
        /// The click handler is wired in Awake but reads mPageData when clicked, so InitUI must run
        /// before the first click.
        /// </summary>
        private void Awake()
        {
            RegisterUIEvent();
        }

        #endregion 生命周期回调

        public void InitUI(UIPlayStoryThemeItemData pageData)
        {
            mPageData = pageData;
            // Loads the thumbnail by its Thumb name through the loader shared by the page.
            mImgSkuIcon.texture = mPageData.ThemeResLoader.LoadSync<Texture>(mPageData.SkuCarItem.Thumb);
            mTextSkuName.text = mPageData.SkuTextName;
        }

        /// <summary>
        /// Choose and Normal change the visuals but leave mStatus at Finish once it is set, so
        /// IsFinish stays true; a finished item that is chosen again shows both the choose and the
        /// finish markers.
        /// </summary>
        public void RefreItem(StoryThemeItemStatus status)
        {
            switch (status)
            {
                case StoryThemeItemStatus.Choose:
                    mImgSkuChoose.gameObject.SetActive(true);
                    mBtnBG.interactable = false;
                    if (mStatus!=StoryThemeItemStatus.Finish)
                    {
                        mStatus = StoryThemeItemStatus.Choose;
                    }
                    break;
                case StoryThemeItemStatus.Finish:
                    mImgSkuChoose.gameObject.SetActive(false);
                    mImgFinish.gameObject.SetActive(true);
                    mBtnBG.interactable = true;
                    mStatus = StoryThemeItemStatus.Finish;
                    break;
                case StoryThemeItemStatus.Normal:
                    mImgSkuChoose.gameObject.SetActive(false);
                    mBtnBG.interactable = true;
                    if (mStatus != StoryThemeItemStatus.Finish)
                    {
                        mStatus = StoryThemeItemStatus.Normal;
                    }
                    break;
            }

        }

        private void RegisterUIEvent()
        {
            // The second callback sends the button sound message.
            PTUIEventUtil.OnClick(mBtnBG,
                () =>
                {
                    // The index message lets the page move its choice, and the car message carries
                    // the selected car; the button is then disabled so the current item cannot be
                    // clicked again.
                    SendMsg(new UIRefreshChooseStatusMsg(mPageData.Index));
                    SendMsg(new UIRefreshSkuMsg(mPageData.SkuCarItem));
                    mImgSkuChoose.gameObject.SetActive(true);
                    mBtnBG.interactable = false;
                }
                , () => SendMsg(new AudioSoundMsg("BUTTON")));
        }

        /// <summary>
        /// Sends the car message again without changing the index; the page calls this after a
        /// completion.
        /// </summary>
        public void OnChoose()
        {
            SendMsg(new UIRefreshSkuMsg(mPageData.SkuCarItem));
        }
    }
}
