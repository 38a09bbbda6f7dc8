/*
 * Flat per-kit data object filled from a SkuItem config entry. SKUManager's list properties build
 * one per returned kit, and the showcase reads SceneType, Scale, Rotation and Position from it to
 * place models.
 */
using UnityEngine;

namespace Mirenor.PaiBloks
{
    public class SKUInfo
    {
        public string SKUName;
        public string SKUImage;

        public string SKUSeriesTitleTextKey;
        public bool ShowBatteryTip;

        public string SubTitleTextKey;
        public string SKUCtlType;
        public string SKUType;

        public int SKUCode;
        public string ThumbImage;
        public string SceneType;
        public float Scale;
        public string MusicBG;
        public Vector3 Rotation;
        public Vector3 Position;
        public bool IsRecommended;
        public string BuildImg;
        public string DoneSpine;

        public SKUInfo() { }

        /// <summary>
        /// Copies fields one-to-one from the config item. Every field is a value type or a string,
        /// so later changes to the SkuItem are not reflected here. SKUCode takes SkuId, which
        /// SkuSceneElement later uses to look the config entry back up.
        /// </summary>
        public void Init(SkuItem skuItem)
        {
            SKUName = skuItem.Name;
            SKUCode = skuItem.SkuId;

            SKUSeriesTitleTextKey = skuItem.SeriesTitleTextKey;
            ShowBatteryTip = skuItem.ShowBatteryTip;
            SubTitleTextKey = skuItem.SubTitleTextKey;
            SKUCtlType = skuItem.SKUCtlType;
            SKUType = skuItem.SKUType;
            ThumbImage = skuItem.Thumb;
            SceneType = skuItem.SceneType;
            Scale = skuItem.Scale;
            Rotation = skuItem.Rotation;
            Position = skuItem.Position;
            IsRecommended = skuItem.IsRecommended;
            BuildImg = skuItem.BuildImg;
            DoneSpine = skuItem.DoneSpine;
            MusicBG = skuItem.MusicBG;
        }
    }
}
