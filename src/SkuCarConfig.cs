/*
 * Wraps the car table in the same cached-list and by-id pattern as the other configs, typed to
 * SkuCarItem.
 */
using System.Collections.Generic;
using System.Linq;
using RalviTor.Framework;
using RalviTor.Utils.CVS;

public class SkuCarConfig : DataConfigBase<SkuCarConfig>
{
    #region [属性]
    private List<SkuCarItem> m_Items;
    #endregion

    #region [访问器方法]
    public List<SkuCarItem> Items
    {
        get
        {
            if (m_Items == null)
                m_Items = itemSets.Values.ToList().ConvertAll(s => s as SkuCarItem);
            return m_Items;
        }
    }
    #endregion

    #region [公共方法]
    public SkuCarItem GetItemById(object id)
    {
        IConfigItem baseItem = _GetItemById(id);

        if(baseItem != null)
            return (SkuCarItem)baseItem;

        return null;
    }

    public override string GetCsvFile()
    {
        // Unlike its siblings, the name returned here keeps the Config suffix instead of being the
        // class name minus Config.
        return "SkuCarConfig";
    }
    #endregion

    #region [内部方法]
    protected override System.Type GetItemType()
    {
        return typeof(SkuCarItem);
    }
    #endregion
}
