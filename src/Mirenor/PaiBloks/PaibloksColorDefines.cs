/*
 * Turns a scene type into material settings. It reads the matching SkuSceneInfoConfig row,
 * converts its colour strings with ColorUtil, and fills a SkuSceneInfo.
 */
using RalviTor.Framework;
using UnityEngine;

namespace Mirenor.PaiBloks
{
    public static class PaibloksColorDefines
    {
        public static SkuSceneInfo GetSkuSceneInfo(string sceneType)
        {
            SkuSceneInfo skuSceneInfo = new SkuSceneInfo();
            SkuSceneInfoItem itemSkuScene = RalviTor.Framework.PTSingleton<ConfigManager>.Instance.GetConfig<SkuSceneInfoConfig>().GetItemById(sceneType);
            // With no row, the new object is returned untouched. Both colours stay at
            // default(Color), all zero including alpha, and Metallic and Smoothness stay 0, so
            // callers never get null.
            if (itemSkuScene != null)
            {
                skuSceneInfo.AlbedoColor = ColorUtil.HtmlStringToColor(itemSkuScene.AlbedoColor);
                skuSceneInfo.Metallic = itemSkuScene.Metallic;
                skuSceneInfo.Smoothness = itemSkuScene.Smoothness;
                skuSceneInfo.EmissionColor = ColorUtil.HtmlStringToColor(itemSkuScene.EmissionColor);
            }

            return skuSceneInfo;
        }
    }

    public class SkuSceneInfo
    {
        public Color AlbedoColor;
        public float Metallic;
        public float Smoothness;
        public Color EmissionColor;
    }
}
