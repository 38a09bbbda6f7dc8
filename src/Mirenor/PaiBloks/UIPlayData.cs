/*
 * Holds the selection passed to a play UI and resolves display data from it. Car brick properties
 * read straight from SkuCarItem, while SKU brick properties look up SelectedSKUID in the SKU
 * config, then the series config by the SKU's type.
 */
using RalviTor.Framework;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Mirenor.PaiBloks
{
    public class UIPlayData : IUIData
    {
        public UIFrom FromUI;
        public int SelectedSKUID;
        public SkuCarItem SkuCarItem;
        public string mDataCollectSkuName;
        private SkuConfig mSkuConfig;

        #region 小车积木
        /// <summary>
        /// Car properties dereference SkuCarItem on every read, so it must be set before any of
        /// them is used.
        /// </summary>
        public string ConfigFile
        {
            get{
                return SkuCarItem.ConfigFile;
            }
        }
        public string BloksName
        {
            get
            {
                // Name text is always fetched with the cn language key.
                return GameDataModule.GetTextByKey(SkuCarItem.NameTextKey, Languages.cn.ToString());
            }
        }
        public bool IsVariety
        {
            get
            {
                return SkuCarItem.IsVariety;
            }
        }
        public string TravelName
        {
            get
            {
                return SkuCarItem.TravelName;
            }
        }
        public string TravelCarName
        {
            get
            {
                return SkuCarItem.TravelCarName;
            }
        }
        #endregion

        #region sku积木

        private SkuConfig SkuConfig
        {
            get
            {
                // Fetched from ConfigManager on first read and kept for the life of this object.
                if (mSkuConfig == null)
                {
                    mSkuConfig = PTSingleton<ConfigManager>.Instance.GetConfig<SkuConfig>();
                }
                return mSkuConfig;
            }
        }
        public  SkuItem SkuItem
	    {
            get {
                // Looked up again on each read, so a change to SelectedSKUID takes effect at once.
                return SkuConfig.GetItemBySkuId(SelectedSKUID);
            }
	    }
        public string SeriesName
        {
            get
            {
                return SkuItem.SKUType;
            }
        }
        public SkuSeriesItem SkuSeriesItem
        {
            get
            {
                // Not cached: each read asks ConfigManager for the series config and searches it
                // by SeriesName.
                return PTSingleton<ConfigManager>.Instance.GetConfig<SkuSeriesConfig>().GetItemById(SeriesName);
            }
        }

        #endregion
    }
}
