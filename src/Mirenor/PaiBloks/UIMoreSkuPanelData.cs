/*
 * Gives the SKU list page access to three config tables. Each private property fetches its config
 * from ConfigManager on first read and caches it in its field, so later reads skip the lookup.
 * Public members read through these properties.
 */
using System.Collections.Generic;
using System.Linq;
using RalviTor.Core;
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
    public class UIMoreSkuPanelData :UIPageData
    {
        private SkuMoreSeriesInfoConfig mSeriesInfoConfig;
        private SkuMoreInfoConfig mMoreInfoConfig;
        private SkuConfig mSkuConfig;

        private SkuMoreSeriesInfoConfig SeriesInfoConfig
        {
            // The ??-assignment fetches only while the field is null, then keeps the result.
            get { return mSeriesInfoConfig ?? (mSeriesInfoConfig = ConfigManager.Instance.GetConfig<SkuMoreSeriesInfoConfig>()); }
        }
        public List<SkuMoreSeriesInfoItem> MoreSeriesInfoItems
        {
            get { return SeriesInfoConfig.Items; }
        }
        public SkuMoreSeriesInfoItem GetMoreSeriesItemByKey(string key)
        {
            return SeriesInfoConfig.GetItemById(key);
        }

        private SkuMoreInfoConfig MoreInfoConfig
        {
            get { return mMoreInfoConfig ?? (mMoreInfoConfig = ConfigManager.Instance.GetConfig<SkuMoreInfoConfig>()); }
        }
        public List<SkuMoreInfoItem> MoreInfoItems
        {
            // Builds a new list of only IsShelf items on every read; GetMoreInfoItemByKey below
            // looks up without this filter.
            get { return this.MoreInfoConfig.Items.Where(t => t.IsShelf).ToList(); }
        }
        public SkuMoreInfoItem GetMoreInfoItemByKey(string key)
        {
            return this.MoreInfoConfig.GetItemById(key);
        }

        private SkuConfig SkuConfig
        {
            get
            {
                return mSkuConfig ?? (mSkuConfig = ConfigManager.Instance.GetConfig<SkuConfig>());
            }
        }
        public SkuItem GetSkuItemBySkuID(int skuId)
        {
            return SkuConfig.GetItemBySkuId(skuId);
        }
    }
}
