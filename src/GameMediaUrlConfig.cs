/*
 * Reads the media URL table and hands out either rows by id or the URL of the first row tagged
 * "online". Items turns the base class's itemSets into a typed list once and keeps it, so GetUrl
 * scans that cached list.
 */
using System.Collections.Generic;
using System.Linq;
using RalviTor.Framework;
using RalviTor.Utils.CVS;

public class GameMediaUrlConfig : DataConfigBase<GameMediaUrlConfig>
{
    #region [属性]
    private List<GameMediaUrlItem> m_Items;
    #endregion

    #region [访问器方法]
    public List<GameMediaUrlItem> Items
    {
        get
        {
            // Built on the first read only, so rows added to itemSets afterwards never show up
            // here.
            if (m_Items == null)
                m_Items = itemSets.Values.ToList().ConvertAll(s => s as GameMediaUrlItem);
            return m_Items;
        }
    }
    #endregion

    #region [公共方法]
    public string GetUrl()
    {
        string type = "online";
        foreach (GameMediaUrlItem item in this.Items)
        {
            // The match is exact and case-sensitive; if no row has Type "online", GetUrl returns
            // null.
            if (item.Type == type)
            {
                return item.Url;
            }
        }
        return null;
    }
    public GameMediaUrlItem GetItemById(object id)
    {
        IConfigItem baseItem = _GetItemById(id);

        if(baseItem != null)
            return (GameMediaUrlItem)baseItem;

        return null;
    }

    public override string GetCsvFile()
    {
        return "GameMediaUrl";
    }
    #endregion

    #region [内部方法]
    protected override System.Type GetItemType()
    {
        return typeof(GameMediaUrlItem);
    }
    #endregion
}
