/*
 * One model row of a kit's car table: its name key, thumbnail, flags, block config file and the
 * travel and finish films.
 */
using RalviTor.Framework;

public class SkuCarItem : RalviTor.Utils.CVS.IConfigItem
{
    #region [构造方法]
    public SkuCarItem() { }
    #endregion

    #region [属性]
    public int ID { get; set; }
    public string NameTextKey { get; set; }
    public string Thumb { get; set; }
    public bool New { get; set; }
    public string ConfigFile { get; set; }
    public bool IsVariety { get; set; }
    public bool IsNeedExtraLight { get; set; }
    public string TravelName { get; set; }
    public string TravelCarName { get; set; }
    public string FinishedFilmName { get; set; }
    public string SpriteAnimName { get; set; }
    #endregion
}
