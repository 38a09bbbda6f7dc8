/*
 * Plays an unlock scene for one SKU. InitUI loads and instantiates the BlockScanUnlock prefab,
 * initializes its BlokBuildMgr with the SKU's scene config, plays a sound and sets up the
 * disclaimer from the SKU's series config. The start button, also bound to the Android back key,
 * closes this screen and opens the SKU menu. OnClose pops that back-key entry, destroys the
 * instantiated scene and recycles the loader.
 */
using DG.Tweening;
using RalviTor.Framework;
using Mirenor.PaiBloks.Common;
using UnityEngine;

namespace Mirenor.PaiBloks
{
    public class UICarUnlockData : UIPageData
    {
        /// <summary>
        /// The caller must set this, because InitUI looks the id up in SkuConfig.
        /// </summary>
        public int skuId = -1;
    }

    public class UICarUnlock : PTUIBehaviour
    {
        private GameObject skuUnlocker;
        private UICarUnlockData mData;
        private ResLoader mResLoader;
        private UICarUnlockComponents mUIComponents;

        protected override void InitUI(IUIData uiData = null)
        {
            mResLoader = ResLoader.Allocate();
            mData = uiData as UICarUnlockData;
            mUIComponents = GetComponent<UICarUnlockComponents>();
            var obj = mResLoader.LoadSync<GameObject>("BlockScanUnlock");
            skuUnlocker = Instantiate(obj);

            BlokBuildMgr mgr = skuUnlocker.GetComponentInChildren<BlokBuildMgr>();
            SkuConfig skuConfig = PTSingleton<ConfigManager>.Instance.GetConfig<SkuConfig>();
            SkuItem skuItem = skuConfig.GetItemBySkuId(mData.skuId);
            string sceneSkuConfig = skuItem.SceneSkuConfig;
            mgr.Init(sceneSkuConfig);
            SendMsg(new AudioSoundMsg("CARTOON_FOR_SKU_ADDED_SUCESSFULLY"));

            InitDisclaimer();
        }

        protected override void RegisterUIEvent()
        {
            mUIComponents.BtnStart.RegOnClickEvent(() =>
            {
                PTUIManager.Instance.CloseUI<UICarUnlock>();
                PTUIManager.Instance.OpenUI<UISKUMenu>(0, new UISKUMenuData
                {
                    FromUI = UIFrom.UICarUnlock,
                });
            }, () => SendMsg(new AudioSoundMsg("BUTTON")));
            PTMonoSingleton<AndroidBackKeyListener>.Instance.Push(name, mUIComponents.BtnStart.onClick);
        }

        protected override void OnClose()
        {
            base.OnClose();
            PTMonoSingleton<AndroidBackKeyListener>.Instance.Pop();
            // The instance made from the loaded prefab is destroyed before the loader is recycled.
            Destroy(skuUnlocker);
            mResLoader.Recycle2Cache();
            mResLoader = null;
        }

        private void InitDisclaimer()
        {
            // If the SKU or its series is not found, the method returns and the disclaimer objects
            // stay as authored.
            var skuItem = PTSingleton<ConfigManager>.Instance.GetConfig<SkuConfig>().GetItemBySkuId(mData.skuId);
            if (skuItem == null) return;
            var skuSeriesItem = PTSingleton<ConfigManager>.Instance.GetConfig<SkuSeriesConfig>().GetItemById(skuItem.SKUType);
            if (skuSeriesItem == null) return;
            string des = GameDataModule.SKU_DISLAIMER_DES;
            // DisclaimerImg selects one of three cases. Empty shows the default text in
            // DisclaimerTip. "Close" hides both tips. Any other value is a sprite name, shown in
            // DisclaimerTip4Type with the same default text.
            if (string.IsNullOrEmpty(skuSeriesItem.DisclaimerImg))
            {//如果配置里面文本为空，则显示默认信息
                mUIComponents.TextDes.text = des;
                mUIComponents.DisclaimerTip.gameObject.SetActive(true);
            }
            else if (skuSeriesItem.DisclaimerImg.Equals("Close"))
            {
                mUIComponents.DisclaimerTip.gameObject.SetActive(false);
                mUIComponents.DisclaimerTip4Type.gameObject.SetActive(false);
            }
            else
            {
                mUIComponents.SeriesImg.sprite = mResLoader.LoadSprite(skuSeriesItem.DisclaimerImg);
                mUIComponents.SeriesImg.SetNativeSize();
                mUIComponents.TextDes4Type.text = des;
                mUIComponents.DisclaimerTip4Type.gameObject.SetActive(true);
            }
        }
    }
}
