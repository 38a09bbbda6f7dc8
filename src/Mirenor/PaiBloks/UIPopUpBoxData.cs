/*
 * Page data for a popup box: button and background sprites, button texts, title and hint text, a
 * background flag and three optional button callbacks.
 */
using RalviTor.Framework;
using UnityEngine;

namespace Mirenor.PaiBloks
{
    public class UIPopUpBoxData : UIPageData
    {
        public Sprite[] BtnBgImgs;
        public Sprite BgImg;
        public string[] BtnTexts;
        public string TitleText;

        /// <summary>
        /// 提示内容
        /// </summary>
        public string HintText;

        public bool ShowBg;

        public System.Action OnBtnOKClick;

        public System.Action OnBtnYesClick;

        public System.Action OnBtnNoClick;
    }
}
