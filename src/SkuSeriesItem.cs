/*
 * One product series row: the series name and numeric id, a level, and flags, plus image names and
 * a light colour string.
 */
using RalviTor.Framework;

public class SkuSeriesItem : RalviTor.Utils.CVS.IConfigItem
{
    #region [构造方法]
    public SkuSeriesItem() { }

    #endregion

    #region [属性]
    public string SKUSeries { get; set; }
    public int SKUSeriesID { get; set; }
    public bool HasIP { get; set; }
    public string DisclaimerImg { get; set; }
    public string PlayBg { get; set; }
    public string PlayLightColor { get; set; }
    public string CarListTitle { get; set; }
    public string CarListBg { get; set; }
    public int SKUSeriesLevel { get; set; }
    public bool New { get; set; }
    #endregion
}
