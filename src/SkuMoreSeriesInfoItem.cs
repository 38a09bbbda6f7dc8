/*
 * One extended series row describing how a series is shown. It holds colour strings, image names,
 * an age range, a slogan text key, video settings and display flags.
 */
using System.Collections.Generic;
using RalviTor.Framework;

public class SkuMoreSeriesInfoItem : RalviTor.Utils.CVS.IConfigItem
{
    #region [构造方法]
    public SkuMoreSeriesInfoItem() { }
    #endregion

    #region [属性]
    public string Series { get; set; }
    public bool IsWithTitle { get; set; }
    public string MainColor { get; set; }
    public string MainBgTex { get; set; }
    public string ImgTitle { get; set; }
    public string AgeRange { get; set; }
    public string SloganTextKey { get; set; }
    public bool IsPlayVideo { get; set; }
    public string ImgMain { get; set; }
    public string ImgPoint { get; set; }
    public string VideoName { get; set; }
    public string VideoBgColor { get; set; }
    public string ItemColor { get; set; }
    public string ItemShadowColor { get; set; }
    public string ImgSpan { get; set; }
    public string ImgTail { get; set; }
    public string ImgTalePoint { get; set; }
    public bool IsDisplaySeries { get; set; }
    public string DisplayBg { get; set; }
    /// <summary>
    /// These are the only list-valued columns in this row, so callers iterate them rather than
    /// reading a single string.
    /// </summary>
    public List<string> IPRoles { get; set; }
    public List<string> FrameImgs { get; set; }
    #endregion
}
