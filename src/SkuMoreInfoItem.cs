/*
 * One product detail row, found by ID or by SkuId. It names the product, its series and its list
 * of config files, and gives a thumbnail image with float size and Y position values.
 */
using System.Collections.Generic;
using RalviTor.Framework;

public class SkuMoreInfoItem : RalviTor.Utils.CVS.IConfigItem
{
    #region [构造方法]
    public SkuMoreInfoItem() { }
    #endregion

    #region [属性]
    public int ID { get; set; }
    public int SkuId { get; set; }
    public string Name { get; set; }
    public bool IsShelf { get; set; }
    public List<string> ConfigFile { get; set; }
    public string BelongSeries { get; set; }
    public bool IsPlaceHodler { get; set; }
    public string ImgSkuThumb { get; set; }
    public float ImgSkuSize { get; set; }
    public float ImgSkuPosY { get; set; }
    #endregion
}
