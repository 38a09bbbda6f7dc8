// One kit row of the Sku table: its ids, text keys, showcase placement, unlock flags and config files.
using System.Collections.Generic;
using RalviTor.Framework;
using UnityEngine;

/// <summary>
/// Filled by DataConfigBase.Load, which sets each property whose name matches a header cell;
/// properties with no column keep their defaults.
/// </summary>
public class SkuItem : RalviTor.Utils.CVS.IConfigItem
{
    #region [构造方法]
    /// <summary>
    /// Load creates each row through this public parameterless constructor.
    /// </summary>
    public SkuItem() { }
    #endregion

    #region [属性]
    public int ID { get; set; }
    public int SkuId { get; set; }
    public string Name { get; set; }
    public string SeriesTitleTextKey { get; set; }
    public string SubTitleTextKey { get; set; }
    public bool ShowBatteryTip { get; set; }
    public string SKUCtlType { get; set; }
    public string SKUType { get; set; }
    public string Thumb { get; set; }
    public string SceneType { get; set; }
    public float Scale { get; set; }
    /// <summary>
    /// Read from cells like 0|90|0 with invariant decimals; an empty cell gives Vector3.zero.
    /// </summary>
    public Vector3 Rotation { get; set; }
    public Vector3 Position { get; set; }
    public bool IsRecommended { get; set; }
    public bool IsShow { get; set; }
    public string BuildImg { get; set; }
    public string DoneSpine { get; set; }
    public string MusicBG { get; set; }
    /// <summary>
    /// Split on '|' with each part kept untrimmed; a blank cell gives an empty list, not null.
    /// </summary>
    public List<string> Depends { get; set; }
    public string ConfigFile { get; set; }
    public string CarListItemBG { get; set; }
    public string SceneSkuConfig { get; set; }
    public string SkuMenuConfig { get; set; }
    #endregion
}
