/*
 * Loads the extended series table, whose rows hold colours, images, video settings, and role and
 * frame lists. It exposes the table by id or as a cached typed list.
 */
using System.Collections.Generic;
using System.Linq;
using RalviTor.Framework;
using RalviTor.Utils.CVS;

public class SkuMoreSeriesInfoConfig : DataConfigBase<SkuMoreSeriesInfoConfig>
{
    #region [属性]
    private List<SkuMoreSeriesInfoItem> m_Items;
    #endregion

    #region [访问器方法]
    public List<SkuMoreSeriesInfoItem> Items
    {
        get
        {
            if (m_Items == null)
                m_Items = itemSets.Values.ToList().ConvertAll(s => s as SkuMoreSeriesInfoItem);
            return m_Items;
        }
    }
    #endregion

    #region [公共方法]
    public SkuMoreSeriesInfoItem GetItemById(object id)
    {
        IConfigItem baseItem = _GetItemById(id);

        if(baseItem != null)
            return (SkuMoreSeriesInfoItem)baseItem;

        return null;
    }

    public override string GetCsvFile()
    {
        return "SkuMoreSeriesInfo";
    }
    #endregion

    #region [内部方法]
    protected override System.Type GetItemType()
    {
        return typeof(SkuMoreSeriesInfoItem);
    }
    #endregion
}
