// A message box: title, hint and either one OK button (one button text) or a Yes/No pair (two texts); a button
// closes the box, then runs its callback.
using System;
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    /// <summary>
    /// A pop-up panel driven entirely by the UIPopUpBoxData it is opened with.
    /// </summary>
    public class UIPopUpBox : PTUIBehaviour
    {
        #region 成员变量
        private UIPopUpBoxComponents mUIComponents;
        private UIPopUpBoxData mData;
        #endregion

        #region 系统函数
        protected override void InitUI(IUIData uiData = null)
        {
            mUIComponents = GetComponent<UIPopUpBoxComponents>();
            // Data of any other type leaves mData null, and the next line then fails.
            mData = uiData as UIPopUpBoxData;
            mUIComponents.Title.text = mData.TitleText;
            mUIComponents.Hint.text = mData.HintText;
            mUIComponents.Bg.gameObject.SetActive(mData.ShowBg);
            // Without BgImg, the box keeps the sprite set in its prefab.
            if (mData.BgImg != null)
            {
                mUIComponents.PopUpBox.sprite = mData.BgImg;
            }
            // Exactly one text shows the OK button. Any other count uses BtnTexts[0] and [1], so
            // the Yes/No form needs at least two texts.
            bool isSingle = mData.BtnTexts.Length == 1;
            mUIComponents.BtnOK.gameObject.SetActive(isSingle);
            mUIComponents.BtnYes.gameObject.SetActive(!isSingle);
            mUIComponents.BtnNo.gameObject.SetActive(!isSingle);
            if (isSingle)
            {
                mUIComponents.OKText.text = mData.BtnTexts[0];
                // Background index 0 goes to OK, or to Yes. Index 1 goes to No.
                SetBtnBg(mUIComponents.BtnOK, 0);
            }
            else
            {
                mUIComponents.YesText.text = mData.BtnTexts[0];
                mUIComponents.NoText.text = mData.BtnTexts[1];
                SetBtnBg(mUIComponents.BtnYes, 0);
                SetBtnBg(mUIComponents.BtnNo, 1);
            }
        }

        protected override void ProcessMsg(int eventId, PTMsg msg)
        {
        }

        protected override void RegisterUIEvent()
        {
            // Runs on press down for every button and plays the button sound.
            UnityAction action = () =>
            {
                SendMsg(new AudioSoundMsg("BUTTON"));
            };
            // The lambdas read mData when clicked, not when registered, so they use the data set
            // in InitUI.
            mUIComponents.BtnOK.RegOnClickEvent(() => OnBtnClick(mData.OnBtnOKClick), action);
            mUIComponents.BtnYes.RegOnClickEvent(() => OnBtnClick(mData.OnBtnYesClick), action);
            mUIComponents.BtnNo.RegOnClickEvent(() => OnBtnClick(mData.OnBtnNoClick), action);
        }
        #endregion

        #region 自定义函数
        private void SetBtnBg(Button btn, int index)
        {
            // A missing or short BtnBgImgs array keeps the button's own sprite. With one image in
            // a Yes/No box, Yes gets it and No keeps its own.
            if (mData.BtnBgImgs != null && index < mData.BtnBgImgs.Length)
            {
                btn.image.sprite = mData.BtnBgImgs[index];
            }
        }

        private void OnBtnClick(Action onClick)
        {
            // The box closes before the callback runs, so a callback that opens another pop-up
            // does so after this one is gone.
            CloseSelf();
            onClick.InvokeGracefully();
        }
        #endregion
    }
}
