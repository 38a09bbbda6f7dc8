/*
 * Serves localised text rows to the localisation system. It loads the I18n table through the
 * shared config base and, as an ILanguageConfig, turns a key lookup into an I18nItem handed back
 * as its ILanguageDefine.
 */
using System.Collections.Generic;
using System.Linq;
using RalviTor.Framework;
using RalviTor.Utils.CVS;
using RalviTor.Localize;

/// <summary>
/// 国际化配置
/// </summary>
public class I18nConfig : DataConfigBase<I18nConfig>,ILanguageConfig
{
    #region [属性]
    private List<I18nItem> m_Items;
    #endregion

    #region [访问器方法]
    public List<I18nItem> Items
    {
        get
        {
            if (m_Items == null)
                m_Items = itemSets.Values.ToList().ConvertAll(s => s as I18nItem);
            return m_Items;
        }
    }
    #endregion

    #region [公共方法]
    public I18nItem GetItemById(object id)
    {
        IConfigItem baseItem = _GetItemById(id);

        if(baseItem != null)
            return (I18nItem)baseItem;

        return null;
    }
    public override string GetCsvFile()
    {
        return "I18n";

    }
    #endregion

    #region [内部方法]
    protected override System.Type GetItemType()
    {
        return typeof(I18nItem);
    }
    #endregion



    #region ILanguageConfig implementation
    public ILanguageDefine GetDefineByKey( string key )
    {
        // The key string is passed on as the id, so callers get null whenever GetItemById finds no
        // row for it.
        return this.GetItemById(key);
    }
    #endregion
}
