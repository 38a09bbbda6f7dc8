/*
 * One story theme row tied to a MainSku. It holds text keys for the title and the build tip, and
 * the names of its icon, thumbnail and background images.
 */
using RalviTor.Framework;

public class SkuStoryThemeItem : RalviTor.Utils.CVS.IConfigItem
{
    #region [构造方法]
    public SkuStoryThemeItem() { }
    #endregion

    #region [属性]
    public string MainSku { get; set; }
    public int ID { get; set; }
    public string ThemeTitleTextKey { get; set; }
    public string CardColor { get; set; }
    public string PlayThemeIcon { get; set; }
    public string ThemeThumb { get; set; }
    public string ThemeBg { get; set; }
    public string ThemeBuildTextTipKey { get; set; }
    #endregion
}
