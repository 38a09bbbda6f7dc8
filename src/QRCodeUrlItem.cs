/*
 * One QR-code link row: an ID, a Type tag that QRCodeUrlConfig.GetUrl matches against "online",
 * and the Url.
 */
using System;
using RalviTor.Framework;

public class QRCodeUrlItem : RalviTor.Utils.CVS.IConfigItem
{
    #region [构造方法]
    public QRCodeUrlItem() { }
    #endregion

    #region [属性]
    public int ID { get; set; }
    public string Type { get; set; }
    public string Url { get; set; }
    #endregion
}
