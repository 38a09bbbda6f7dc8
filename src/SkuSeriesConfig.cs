/*
 * Exposes the product series table as a cached typed list and a by-id lookup. The base class
 * supplies itemSets and _GetItemById, while GetCsvFile and GetItemType name the table and its row
 * type.
 */
using System.Collections.Generic;
using System.Linq;
using RalviTor.Framework;
using RalviTor.Utils.CVS;

public class SkuSeriesConfig : DataConfigBase<SkuSeriesConfig>
{
    #region [属性]
    private List<SkuSeriesItem> m_Items;
    #endregion

    #region [访问器方法]
    public List<SkuSeriesItem> Items
    {
        get
        {
            if (m_Items == null)
                m_Items = itemSets.Values.ToList().ConvertAll(s => s as SkuSeriesItem);
            return m_Items;
        }
    }
    #endregion

    #region [公共方法]
    public SkuSeriesItem GetItemById(object id)
    {
        IConfigItem baseItem = _GetItemById(id);

        if(baseItem != null)
            return (SkuSeriesItem)baseItem;

        return null;
    }

    public override string GetCsvFile()
    {
        return "SkuSeries";
    }
    #endregion

    #region [内部方法]
    protected override System.Type GetItemType()
    {
        return typeof(SkuSeriesItem);
    }
    #endregion
}
