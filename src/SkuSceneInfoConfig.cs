/*
 * Holds the scene colour and material table. PaibloksColorDefines looks rows up here, using a
 * scene type string as the id.
 */
using System.Collections.Generic;
using System.Linq;
using RalviTor.Framework;
using RalviTor.Utils.CVS;

public class SkuSceneInfoConfig : DataConfigBase<SkuSceneInfoConfig>
{
    #region [属性]
    private List<SkuSceneInfoItem> m_Items;
    #endregion

    #region [访问器方法]
    public List<SkuSceneInfoItem> Items
    {
        get
        {
            if (m_Items == null)
                m_Items = itemSets.Values.ToList().ConvertAll(s => s as SkuSceneInfoItem);
            return m_Items;
        }
    }
    #endregion

    #region [公共方法]
    public SkuSceneInfoItem GetItemById(object id)
    {
        IConfigItem baseItem = _GetItemById(id);

        // A null from the base lookup passes through as null. A stored row of another type would
        // make the hard cast throw.
        if(baseItem != null)
            return (SkuSceneInfoItem)baseItem;

        return null;
    }

    public override string GetCsvFile()
    {
        return "SkuSceneInfo";
    }
    #endregion

    #region [内部方法]
    protected override System.Type GetItemType()
    {
        return typeof(SkuSceneInfoItem);
    }
    #endregion
}
