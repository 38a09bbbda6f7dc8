/*
 * One scene row, looked up by PaibloksColorDefines with a scene type string. Colours are stored as
 * strings, and only AlbedoColor, Metallic, Smoothness and EmissionColor are copied into
 * SkuSceneInfo there.
 */
using RalviTor.Framework;

public class SkuSceneInfoItem : RalviTor.Utils.CVS.IConfigItem
{
    #region [构造方法]
    public SkuSceneInfoItem() { }
    #endregion

    #region [属性]
    public string SceneType { get; set; }
    public int ID { get; set; }
    public string CardColor { get; set; }
    public string AlbedoColor { get; set; }
    public float Metallic { get; set; }
    public float Smoothness { get; set; }
    public string EmissionColor { get; set; }
    public string SkuMoreDetailColor1 { get; set; }
    public string SkuMoreDetailColor2 { get; set; }
    public float SkuMoreDetailWeights { get; set; }
    public string ColorValue { get; set; }
    #endregion
}
