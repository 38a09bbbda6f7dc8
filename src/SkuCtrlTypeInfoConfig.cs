/*
 * Holds the control type table, which gives each control type row its icons and text colour. Rows
 * are reachable by id or through the cached Items list.
 */
using System.Collections.Generic;
using System.Linq;
using RalviTor.Framework;
using RalviTor.Utils.CVS;

public class SkuCtrlTypeInfoConfig : DataConfigBase<SkuCtrlTypeInfoConfig>
{
    #region [属性]
    private List<SkuCtrlTypeInfoItem> m_Items;
    #endregion

    #region [访问器方法]
    public List<SkuCtrlTypeInfoItem> Items
    {
        get
        {
            if (m_Items == null)
                m_Items = itemSets.Values.ToList().ConvertAll(s => s as SkuCtrlTypeInfoItem);
            return m_Items;
        }
    }
    #endregion

    #region [公共方法]
    public SkuCtrlTypeInfoItem GetItemById(object id)
    {
        IConfigItem baseItem = _GetItemById(id);

        // Any non-null base result is cast straight to SkuCtrlTypeInfoItem, and a null result
        // yields null.
        if(baseItem != null)
            return (SkuCtrlTypeInfoItem)baseItem;

        return null;
    }

    public override string GetCsvFile()
    {
        return "SkuCtrlTypeInfo";
    }
    #endregion

    #region [内部方法]
    protected override System.Type GetItemType()
    {
        return typeof(SkuCtrlTypeInfoItem);
    }
    #endregion
}
