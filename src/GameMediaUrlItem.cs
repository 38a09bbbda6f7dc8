/*
 * One media URL row: an ID, a Type tag that GetUrl compares with "online", and the Url.
 */
using System;
using RalviTor.Framework;

public class GameMediaUrlItem : RalviTor.Utils.CVS.IConfigItem
{
    #region [构造方法]
    public GameMediaUrlItem() { }
    #endregion

    #region [属性]
    public int ID { get; set; }
    public string Type { get; set; }
    public string Url { get; set; }
    #endregion
}
