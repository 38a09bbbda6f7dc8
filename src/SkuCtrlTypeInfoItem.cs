/*
 * One control type row: the CtrlType name, its ID, icon names and a text colour string.
 */
using RalviTor.Framework;

public class SkuCtrlTypeInfoItem : RalviTor.Utils.CVS.IConfigItem
{
    #region [构造方法]
    public SkuCtrlTypeInfoItem() { }
    #endregion

    #region [属性]
    public string CtrlType { get; set; }
    public int ID { get; set; }
    public string Icon { get; set; }
    public string TextColor { get; set; }
    public string ProductCtrlTypeIcon { get; set; }
    #endregion
}
