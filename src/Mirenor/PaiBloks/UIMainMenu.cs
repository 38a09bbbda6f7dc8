/*
 * Runs the title menu. On init it starts the BGM, darkens the ambient light and opens the loading
 * mask panel on the Loading layer, and on close it restores a lighter ambient colour. Its buttons
 * lead to the SKU menu, the FAQ settings canvas or the more-SKU panel, each with the shared click
 * sound. RegisterUIEvent also seeds the settings canvas with the current music state and block
 * speed and sends any changes back as messages. OnShow and OnClose bracket the page for data
 * collection.
 */
using RalviTor.FAQ;
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class UIMainMenu : PTUIBehaviour
    {
        [SerializeField]
        public Image ImgBG;
        [SerializeField]
        public Button BtnStart;
        [SerializeField]
        public Button BtnSetting;
        [SerializeField]
        public Image Slogan;
        [SerializeField]
        public Image ImgIcon;
        [SerializeField]
        public Button BtnMoreFunny;

        protected override void InitUI(IUIData uiData = null)
        {
            InitUIData();
            InitUIView();
        }

        protected override void RegisterUIEvent()
        {
            UnityAction onClickAction =() =>
            {
                SendMsg(new AudioSoundMsg("BUTTON"));
            };
            //开始
            BtnStart.RegOnClickEvent(() =>
            {
                CloseSelf();
                PTUIManager.Instance.OpenUI<UISKUMenu>(0, new UISKUMenuData() { FromUI = UIFrom.UIMainMenu });
            }, onClickAction);

            //设置
            BtnSetting.RegOnClickEvent(() =>
            {
                PTFAQCanvas.Instance.Show();
            }, onClickAction);

            //更多Sku
            BtnMoreFunny.RegOnClickEvent(() =>
            {
                CloseSelf();
                PTUIManager.Instance.OpenUI<UIMoreSkuPanel>(0, new UIMoreSkuPanelData());
            }, onClickAction);

            // The stored block speed is cast straight to Speed, so its integer values must line up
            // with that enum; the speed callback casts back the same way.
            var speedValue = SKUManager.Instance.BlockSpeed;

            PTFAQCanvas.SetSettingDefaultValue(AudioManager.Instance.MusicOn, (Speed)speedValue);

			PTFAQCanvas.SetSettingBlockCallbacks((bool musicOn) => {
				this.SendMsg(new AudioMsgWithBool((int)AudioEvent.MusicSwitch, musicOn));
			}, (Speed speed)=> {
                SendMsg(new AudioSoundMsg("BUTTON"));
                SendMsg(new UpdateBlockSpeedMsg((int)speed));
            });

            PTFAQCanvas.UIDeviceInfoPadCallbacks((isClick) =>
            {
                if (isClick)
                {
                    this.SendMsg(new AudioSoundMsg("BUTTON"));
                }
            });
        }

        protected override void OnShow()
        {
            // Same page name as in OnClose, so the begin and end events match.
            SendMsg(new DataCollectionBeginPageMsg() { PageName = "首页" });
        }

        protected override void OnClose()
        {
            LightmapUtil.SetAmbientLightHTMLStringColor("#D6D6D6");
            SendMsg(new DataCollectionEndPageMsg() { PageName = "首页" });
        }


        #region ---------------------------- 自定义函数 ----------------------------

        private void InitUIData()
        {
            SendMsg(new AudioMusicMsg("BGM", true));
            LightmapUtil.SetAmbientLightHTMLStringColor("#4F4F4F");
        }

        private void InitUIView()
        {
            // The icon, slogan and more-SKU button appear only when LanguageUtil.IsChinese is
            // true.
            ImgIcon.gameObject.SetActive(LanguageUtil.IsChinese);
            Slogan.gameObject.SetActive(LanguageUtil.IsChinese);
            BtnMoreFunny.gameObject.SetActive(LanguageUtil.IsChinese);

            PTUIManager.Instance.OpenUI<UIMaskLoadingPanel>((int)UILevel.Loading);
        }
        #endregion
    }
}
