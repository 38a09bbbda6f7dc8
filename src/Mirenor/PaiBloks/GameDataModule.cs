/*
 * Static access point for localized UI text and part-type display data. Every property except
 * DefaultMusicBg looks up a fixed key through PTLanguageManager on each read, so the text follows
 * whatever language is loaded at that moment rather than being cached. GetPartTypeInfo combines
 * these texts with the colours from GameConstDefine to describe how a part category is shown. The
 * few static fields are plain mutable flags and a version string shared across the app.
 */
using RalviTor.Framework;
using Mirenor.PaiBloks.Common;
using RalviTor.Localize;
using UnityEngine;

namespace Mirenor.PaiBloks
{
    public class GameDataModule
    {
        #region Static定义全局变量,这样可以支持param传值，实现友盟带参数统计

		/// <summary>
		/// Mutable static state that any code can read or set. Both flags start false.
		/// </summary>
		public static bool AppStoreHasNew = false; //标识banben是否更新
		public static bool ResHasNew = false;

        /// <summary>
        /// data.pkg的版本号
        /// </summary>
        public static string res_version = "100";

        #endregion

        #region App因带参数的的友盟统计
        #region
        public static string faq_question_before_text6
        {
            get { return GetTextByKey("faq_question_before_text6"); }
        }

        public static string faq_question_before_text7
        {
            get { return GetTextByKey("faq_question_before_text7"); }
        }

        public static string faq_question_before_text8
        {
            get { return GetTextByKey("faq_question_before_text8"); }
        }
        #endregion

        #endregion

        #region App Specified String

        public static string CurrentDevice
        {
            get { return GetTextByKey("CurrentDevice"); }
        }

        public static string NoCameraPermissions
        {
            get { return GetTextByKey("NoCameraPermissions"); }
        }

        public static string NoAlbumPermissions
        {
            get { return GetTextByKey("NoAlbumPermissions"); }
        }

        /// <summary>
        /// Property names differ from their keys here: GO_NOW reads key "ImmediatelyTo" and NOT_NOW
        /// reads "TemporarilyNotOpen".
        /// </summary>
        public static string GO_NOW
        {
            get { return GetTextByKey("ImmediatelyTo"); }
        }

        public static string NOT_NOW
        {
            get { return GetTextByKey("TemporarilyNotOpen"); }
        }

        /// <summary>
        /// The key spelling "SkuDislaimerDes" must match the language data exactly, since Text4Key
        /// receives it unchanged.
        /// </summary>
        public static string SKU_DISLAIMER_DES
        {
            get { return GetTextByKey("SkuDislaimerDes"); }
        }

        #endregion

        #region App Static Image Specified String
        public static string CellFirstTitle
        {
            get { return GetTextByKey("CellFirstTitle"); }
        }

        public static string CellFirstStepOne
        {
            get { return GetTextByKey("CellFirstStepOne"); }
        }

        public static string CellFirstStepTwo
        {
            get { return GetTextByKey("CellFirstStepTwo"); }
        }

        public static string CellFirstStepThree
        {
            get { return GetTextByKey("CellFirstStepThree"); }
        }

        public static string CellFirstStepFour
        {
            get { return GetTextByKey("CellFirstStepFour"); }
        }

        public static string CellSecondTitle
        {
            get { return GetTextByKey("CellSecondTitle"); }
        }

        public static string CellSecondStepOne
        {
            get { return GetTextByKey("CellSecondStepOne"); }
        }

        public static string CellSecondStepTwo
        {
            get { return GetTextByKey("CellSecondStepTwo"); }
        }

        public static string CellSecondStepThree
        {
            get { return GetTextByKey("CellSecondStepThree"); }
        }
        #endregion

        #region 视频播放 系统错误相关
        /// <summary>
        /// 服务器错误
        /// </summary>
		public static string MovieServersBad
        {
            get { return GetTextByKey("MovieServersBad"); }
        }

        public static string MovieNetWorkBad
        {
            get { return GetTextByKey("MovieNetWorkBad"); }
        }

        public static string MovieOverTime
        {
            get { return GetTextByKey("MovieOverTime"); }
        }
        #endregion

        /// <summary>
        /// 动态获取零件类别名称
        /// </summary>
        public static PartTypeInfo GetPartTypeInfo(PartType partType)
        {
            // Builds a new PartTypeInfo on each call through chained setters. Large, Small and
            // Sticker each get their own background colour, corner colour, corner text and size
            // tip; for example, Small uses the localized "S" key and the "SmallSize" text. Any
            // other PartType value falls through the switch and returns the freshly constructed
            // info with no setters applied.
            var info = new PartTypeInfo();
            switch (partType)
            {
                case PartType.Large:
                    info.SetBgColor(GameConstDefine.LargeParticleColor).SetCornerColor(GameConstDefine.LargeParticleCornerColor).SetCornerText(L).SetTipText(GameDataModule.LargeSize);
                    break;
                case PartType.Small:
                    info.SetBgColor(GameConstDefine.SmallParticleColor).SetCornerColor(GameConstDefine.SmallParticleCornerColor).SetCornerText(S).SetTipText(GameDataModule.SmallSize);
                    break;
                case PartType.Sticker:
                    info.SetBgColor(GameConstDefine.StickerColor).SetCornerColor(GameConstDefine.StickerCornerColor).SetCornerText(Sticker).SetTipText(GameDataModule.StickerSize);
                    break;
            }
            return info;
        }

        public static string LargeSize
        {
            get { return GetTextByKey("LargeSize"); }
        }

        public static string SmallSize
        {
            get { return GetTextByKey("SmallSize"); }
        }

        public static string StickerSize
        {
            get { return GetTextByKey("StickerSize"); }
        }

        /// <summary>
        /// The short keys "L", "S" and "Sticker" supply the corner text used by GetPartTypeInfo.
        /// </summary>
        public static string L
        {
            get { return GetTextByKey("L"); }
        }

        public static string S
        {
            get { return GetTextByKey("S"); }
        }

        public static string Sticker
        {
            get { return GetTextByKey("Sticker"); }
        }
        /// <summary>
        /// 获取背景音乐
        /// </summary>
        public static string DefaultMusicBg
        {
            // Returns the fixed name "bgm" and, unlike the other properties, does no language
            // lookup.
            get { return "bgm"; }
        }
        public static string GetTextByKey(string key)
        {
            return PTLanguageManager.Instance.Text4Key(key);
        }

        /// <summary>
        /// Passes a suffix through to Text4Key along with the key; how the two combine is decided
        /// there.
        /// </summary>
        public static string GetTextByKey(string key, string suffix)
        {
            return PTLanguageManager.Instance.Text4Key(key, suffix);
        }
    }
}
