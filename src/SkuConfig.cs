// The Sku table: every kit in file order, found by row id, by SkuId, or by the kits that depend on one.
using System.Collections.Generic;
using System.Linq;
using RalviTor.Framework;
using RalviTor.Utils.CVS;

public class SkuConfig : DataConfigBase<SkuConfig>
{
    #region [属性]
    private List<SkuItem> m_Items;
    #endregion

    #region [访问器方法]
    public List<SkuItem> Items
    {
        get
        {
            if (m_Items == null)
                m_Items = itemSets.Values.ToList().ConvertAll(s => s as SkuItem);
            return m_Items;
        }
    }
    #endregion

    #region [公共方法]
    public SkuItem GetItemById(object id)
    {
        IConfigItem baseItem = _GetItemById(id);

        if(baseItem != null)
            return (SkuItem)baseItem;

        return null;
    }

    // Null when no kit has this SkuId: the scan and unlock screens check for it.
    public SkuItem GetItemBySkuId(int skuId)
    {
        return Items.FirstOrDefault(t => t.SkuId == skuId);
    }

    // The kits whose Depends list names skuId.
    public List<SkuItem> GetBeDependedItems(int skuId)
    {
        string id = skuId.ToString();
        return Items.Where(t => t.Depends != null && t.Depends.Contains(id)).ToList();
    }

    public override string GetCsvFile()
    {
        return "Sku";
    }
    #endregion

    #region [内部方法]
    protected override System.Type GetItemType()
    {
        return typeof(SkuItem);
    }
    #endregion
}
