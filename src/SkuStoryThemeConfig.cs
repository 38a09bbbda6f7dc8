/*
 * Gives access to the story theme table, whose rows carry text keys and image names for each
 * theme. Rows are found by id or read from the cached Items list.
 */
using System.Collections.Generic;
using System.Linq;
using RalviTor.Framework;
using RalviTor.Utils.CVS;

public class SkuStoryThemeConfig : DataConfigBase<SkuStoryThemeConfig>
{
    #region [属性]
    private List<SkuStoryThemeItem> m_Items;
    #endregion

    #region [访问器方法]
    public List<SkuStoryThemeItem> Items
    {
        get
        {
            // Filled once. Every caller gets the same List instance, so a change one caller makes
            // to it is seen by all later readers.
            if (m_Items == null)
                m_Items = itemSets.Values.ToList().ConvertAll(s => s as SkuStoryThemeItem);
            return m_Items;
        }
    }
    #endregion

    #region [公共方法]
    public SkuStoryThemeItem GetItemById(object id)
    {
        IConfigItem baseItem = _GetItemById(id);

        if(baseItem != null)
            return (SkuStoryThemeItem)baseItem;

        return null;
    }

    public override string GetCsvFile()
    {
        return "SkuStoryTheme";
    }
    #endregion

    #region [内部方法]
    protected override System.Type GetItemType()
    {
        return typeof(SkuStoryThemeItem);
    }
    #endregion
}
