/*
 * Page data for the SKU detail screen. It carries the caller and the selected SKU, and resolves
 * config lookups. The SKU and control-type configs are fetched from ConfigManager on first access
 * and cached in private fields.
 */
using UnityEngine;
using RalviTor.Framework;
using System;
using RalviTor.Core;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class UIMoreSKUDetailData : UIPageData
    {
        public UIFrom FromUI;
        public int SKUID;
        public string SKUSceneType;
        public string SeriesName;
        public string SKUName;
        public int CarChangeIndex;

        private SkuConfig mSkuConfig;
        /// <summary>
        /// SKUConfig
        /// </summary>
        private SkuConfig SkuConfig 
        { 
            get
            {
                // Fetched again on a later access if the cached value is still null.
                if (mSkuConfig == null)
                {
                    mSkuConfig = ConfigManager.Instance.GetConfig<SkuConfig>();
                }
                return mSkuConfig;
            } 
        }
        /// <summary>
        /// 通过序列名称获得序列
        /// </summary>
        public MovieSeries GetMovieSeries
        {
            get
            {
                // Every "Series" in the name is removed before parsing, so "AlphaSeries" parses as
                // Alpha. A name with no matching member makes Enum.Parse throw.
                return (MovieSeries)Enum.Parse(typeof(MovieSeries), SeriesName.Replace("Series", string.Empty));
            }
        }

        /// <summary>
        /// 通过skuID获得skuitem
        /// </summary>
        /// <param name="skuID"></param>
        /// <returns></returns>
        public SkuItem GetItemBySkuID(int skuID)
        {
            return SkuConfig.GetItemBySkuId(skuID);
        }

        private SkuCtrlTypeInfoConfig mSkuCtrlTypeInfoConfig;
        private SkuCtrlTypeInfoConfig SkuCtrlTypeInfoConfig 
        { 
            get
            {
                if (mSkuCtrlTypeInfoConfig == null)
                {
                    mSkuCtrlTypeInfoConfig = ConfigManager.Instance.GetConfig<SkuCtrlTypeInfoConfig>();
                }
                return mSkuCtrlTypeInfoConfig;
            } 
        }

        /// <summary>
        /// 通过控制类型获得skuctrltypeitem
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public SkuCtrlTypeInfoItem GetItemByCtrlType(string type)
        {
            return SkuCtrlTypeInfoConfig.GetItemById(type);
        }
    }
}
