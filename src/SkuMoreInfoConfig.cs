/*
 * Gives typed access to the product detail table, either by row id through the base lookup or by
 * SkuId through a scan of the cached Items list.
 */
using System.Collections.Generic;
using System.Linq;
using RalviTor.Framework;
using RalviTor.Utils.CVS;

public class SkuMoreInfoConfig : DataConfigBase<SkuMoreInfoConfig>
{
    #region [属性]
    private List<SkuMoreInfoItem> m_Items;
    #endregion

    #region [访问器方法]
    public List<SkuMoreInfoItem> Items
    {
        get
        {
            if (m_Items == null)
                m_Items = itemSets.Values.ToList().ConvertAll(s => s as SkuMoreInfoItem);
            return m_Items;
        }
    }
    #endregion

    #region [公共方法]
    public SkuMoreInfoItem GetItemBySkuId(int skuId)
    {
        // First throws InvalidOperationException when no row has this SkuId, so callers get an
        // exception rather than null. If SkuIds repeat, the earliest row in Items wins.
        return Items.First(t => t.SkuId == skuId);
    }
    public SkuMoreInfoItem GetItemById(object id)
    {
        IConfigItem baseItem = _GetItemById(id);

        if(baseItem != null)
            return (SkuMoreInfoItem)baseItem;

        return null;
    }

    public override string GetCsvFile()
    {
        return "SkuMoreInfo";
    }
    #endregion

    #region [内部方法]
    protected override System.Type GetItemType()
    {
        return typeof(SkuMoreInfoItem);
    }
    #endregion
}
