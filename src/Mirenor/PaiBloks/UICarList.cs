/*
 * Shows the cars of one SKU as a scrollable list. InitUI allocates a ResLoader, styles the title
 * and background from the SKU's series config and clones the ItemPage template once per car.
 * Picking a tile closes this screen and the SKU menu, then opens UIPlay with that car. OnShow runs
 * an entry animation chosen by the screen that opened the list, and the back button slides the
 * content out before closing. OnClose recycles the loader, pops the back-key entry pushed in
 * RegisterUIEvent and sends the end-page message that pairs with the one sent in Init.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Events;
using DG.Tweening;
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
    public class UICarList : PTUIBehaviour
    {
        ResLoader mResLoader;
        private int mPageNum = 1;
        private int mNumOneHorizonCell = 4;//水平方向一行中展示的item个数
        [SerializeField]
        public Image ContentPad;
        [SerializeField]
        public Image carListBg;
        [SerializeField]
        public Button BtnBack;
        [SerializeField]
        public ScrollRect ScrollRectImage;
        [SerializeField]
        public RectTransform ItemPage;
        [SerializeField]
        public Image carListTitle;
        private RectTransform mScrollContent;
        private int mPageIndex;
        private ScrollRect mScrollRect;

        private string mPageName;
        private UICarListData mData;

        protected override void InitUI(IUIData uiData = null)
        {
            // Every sprite and texture loaded in Init comes through this loader, and OnClose
            // recycles it.
            mResLoader = ResLoader.Allocate();
            mData = uiData as UICarListData;
            mScrollRect = ScrollRectImage.gameObject.GetComponent<ScrollRect>();
            mScrollContent = mScrollRect.content;
            // Init reads mData, so the cast above must succeed for Init to work.
            Init(mData.SelectedSKUID);
        }

        protected override void RegisterUIEvent()
        {
            BtnBack.RegOnClickEvent(AniClose, () => SendMsg(new AudioSoundMsg("BUTTON")));

            // The hardware back key fires the same onClick as BtnBack. OnClose pops this entry.
            PTMonoSingleton<AndroidBackKeyListener>.Instance.Push(name, BtnBack.onClick);
        }

        protected override void OnShow()
        {
            base.OnShow();
            StartCoroutine(AniBegin());
        }

        protected override void OnClose()
        {
            base.OnClose();
            mResLoader.Recycle2Cache();
            mResLoader = null;
            PTMonoSingleton<AndroidBackKeyListener>.Instance.Pop();
            SendMsg(new DataCollectionEndPageMsg(){PageName = GameConstDefine.CHEKU_SKU_YULAN(mPageName)});
        }

        private void Init(int skuId)
        {
            var listOfCars = PTMonoSingleton<ResourceManager>.Instance.GetAssembleCars(skuId);

            // Index 0 requires at least one car. The name is fetched in the cn language, so the
            // begin and end page messages carry the same name whatever the UI language is.
            mPageName = GameDataModule.GetTextByKey(listOfCars[0].NameTextKey, Languages.cn.ToString());
            SendMsg(new DataCollectionBeginPageMsg(){PageName = GameConstDefine.CHEKU_SKU_YULAN(mPageName)});

            var type = PTSingleton<ConfigManager>.Instance.GetConfig<SkuConfig>().GetItemBySkuId(mData.SelectedSKUID).SKUType;
            carListTitle.sprite = mResLoader.LoadSprite("IMG_CARLISTBG", PTSingleton<ConfigManager>.Instance.GetConfig<SkuSeriesConfig>().GetItemById(type).CarListTitle);
            var carListBgName = PTSingleton<ConfigManager>.Instance.GetConfig<SkuSeriesConfig>().GetItemById(type).CarListBg;
            // A background value containing "#" is parsed as an HTML colour and shown without a
            // sprite. Any other value names a sprite, tinted white so it shows unmodified.
            if (carListBgName.Contains("#"))
            {
                carListBg.sprite = null;
                carListBg.color = carListBgName.HtmlStringToColor();
            }
            else
            {
                carListBg.sprite = mResLoader.LoadSprite("IMG_CARLISTBG", carListBgName);
                carListBg.color = Color.white;
            }
            var template = ItemPage.gameObject;
            var itemBg = PTSingleton<ConfigManager>.Instance.GetConfig<SkuConfig>().GetItemBySkuId(skuId).CarListItemBG;

            var pageCount = listOfCars.Count;

            for (int i = 0; i < pageCount; i++)
            {
                GameObject carSelectPage = Instantiate(template);
                var carListPageItem = carSelectPage.GetComponent<CarListPageItem>();
                // Passing false keeps the clone's local layout under the content instead of its
                // world position.
                carSelectPage.transform.SetParent(mScrollContent.transform,false);

                var data = listOfCars[i];
                // pageIndex copies i because a for loop variable is shared across iterations.
                // Without the copy, every click closure would see the final value of i.
                var pageIndex = i;

                Sprite btnSprite = mResLoader.LoadSprite("IMG_SKUPROPERTY", itemBg);
                Texture carTex = mResLoader.LoadSync<Texture>(data.Thumb);
                carListPageItem.SetData(data, btnSprite, carTex,
                    () =>
                    {
                        // The click sends the chosen index and closes this list and the SKU menu.
                        // It then opens UIPlay with the picked car and the cn page name.
                        SendMsg(new AudioSoundMsg("BUTTON"));
                        SendMsg(new UpdateSKUCarListPageIndexMsg(pageIndex));
                        PTUIManager.Instance.CloseUI<UICarList>();
                        PTUIManager.Instance.CloseUI<UISKUMenu>();
                        PTUIManager.Instance.OpenUI<UIPlay>(
                            0,
                            new UIPlayData()
                            {
                                SelectedSKUID = mData.SelectedSKUID,
                                SkuCarItem = data,
                                mDataCollectSkuName = mPageName,
                            });
                    });
            }
            mPageIndex = mData.PageIndex;
            // The template is hidden only after every clone is made, so the clones copy its
            // earlier active state.
            template.Hide();
        }

        /// <summary>
        /// The entry animation depends on FromUI. Coming from UIPlay or UIModeDone, everything is
        /// shown at once with the back button at y 670. Coming from UISKUMenu, the content rises
        /// from y -720 to 0 over 0.5 s, and then the back button drops from 770 to 670. Any other
        /// origin shows neither control here.
        /// </summary>
        IEnumerator AniBegin()
        {
            yield return new WaitForEndOfFrame();

            if(mData.FromUI == UIFrom.UIPlay || mData.FromUI == UIFrom.UIModeDone)
            {
                BtnBack.transform.LocalPositionY(670);
                BtnBack.gameObject.Show();
                ContentPad.gameObject.Show();
            }
            else if(mData.FromUI == UIFrom.UISKUMenu)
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

        //关闭本界面时的退场动画
        private void AniClose()
        {
            // The content snaps to 0 first so the slide always starts from its resting place.
            // CloseSelf runs only when the 0.5 s tween completes.
            ContentPad.transform.LocalPositionY(0);
            ContentPad.transform.DOLocalMoveY(-720f, 0.5f).OnComplete(CloseSelf);
        }
    }
}
