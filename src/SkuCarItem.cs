/*
 * A row type with no properties of its own, only a public parameterless constructor.
 */
using RalviTor.Framework;

public class SkuCarItem : RalviTor.Utils.CVS.IConfigItem
{
    #region [构造方法]
    public SkuCarItem() { }
    #endregion
}
