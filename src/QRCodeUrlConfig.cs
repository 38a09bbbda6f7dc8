/*
 * Has the same shape as the media URL table, but holds QR-code links. Rows come from the base
 * class's itemSets, and GetUrl picks the first one whose Type is "online".
 */
using System.Collections.Generic;
using System.Linq;
using RalviTor.Framework;
using RalviTor.Utils.CVS;

public class QRCodeUrlConfig : DataConfigBase<QRCodeUrlConfig>
{
    #region [属性]
    private List<QRCodeUrlItem> m_Items;
    #endregion

    #region [访问器方法]
    public List<QRCodeUrlItem> Items
    {
        get
        {
            // The typed list is made once and cached, so it reflects itemSets as it stood at the
            // first read.
            if (m_Items == null)
                m_Items = itemSets.Values.ToList().ConvertAll(s => s as QRCodeUrlItem);
            return m_Items;
        }
    }
    #endregion

    #region [公共方法]
    public string GetUrl()
    {
        string type = "online";
        foreach (QRCodeUrlItem item in this.Items)
        {
            if (item.Type == type)
            {
                return item.Url;
            }
        }
        // Reached when no row's Type equals "online", or when the table is empty.
        return null;
    }
    public QRCodeUrlItem GetItemById(object id)
    {
        IConfigItem baseItem = _GetItemById(id);

        if(baseItem != null)
            return (QRCodeUrlItem)baseItem;

        return null;
    }

    public override string GetCsvFile()
    {
        return "QRCodeUrl";
    }
    #endregion

    #region [内部方法]
    protected override System.Type GetItemType()
    {
        return typeof(QRCodeUrlItem);
    }
    #endregion
}
