/*
 * Pairs a series' info with its item list, as handed to a panel's UpdateItemView.
 */
using System.Collections.Generic;

namespace Mirenor.PaiBloks
{
    //表示无标题的系类的信息沉余
    public class SeriesPanelInfo
    {
        public SkuMoreSeriesInfoItem SeriesInfo;// 系列信息
        public List<SkuMoreInfoItem> SeriesItems;// 系列展示的item

        public SeriesPanelInfo(SkuMoreSeriesInfoItem seriesInfo, List<SkuMoreInfoItem> seriesItems)
        {
            SeriesInfo = seriesInfo;
            if (SeriesItems == null) SeriesItems = new List<SkuMoreInfoItem>();
            // The passed list itself is stored, so a null argument leaves SeriesItems null.
            SeriesItems = seriesItems;
        }
    }
}
