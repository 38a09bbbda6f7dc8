/*
 * One row of the localisation table. It holds a Key plus, for each of ten languages, a text column
 * and a matching Config column. ILanguageDefine callers use GetContent to pick a column by its
 * short language name.
 */
using RalviTor.Localize;

/// <summary>
/// 国际化数据定义.
/// </summary>
public class I18nItem : RalviTor.Utils.CVS.IConfigItem, ILanguageDefine
{
    public string Key { get; set; }
    public string CN{ get; set; }
    public string CNConfig{ get; set; }
    public string EN{ get; set; }
    public string ENConfig{ get; set; }
    public string Russian { get; set; }
    public string RussianConfig { get; set; }
    public string Korean { get; set; }
    public string KoreanConfig { get; set; }
    public string Japanese { get; set; }
    public string JapaneseConfig { get; set; }
    public string Italian { get; set; }
    public string ItalianConfig { get; set; }
    public string French { get; set; }
    public string FrenchConfig { get; set; }
    public string Spanish { get; set; }
    public string SpanishConfig { get; set; }
    public string German { get; set; }
    public string GermanConfig { get; set; }
    public string Portuguese { get; set; }
    public string PortugueseConfig { get; set; }

    /// <summary>
    /// Matching is exact and case-sensitive: "ja_config" returns JapaneseConfig, while "JA" or "jp"
    /// return null. Only the short names and _config forms listed in the switch are recognised. A
    /// null name matches no case and falls through to return null rather than throwing.
    /// </summary>
    public string GetContent(string languageShortName)
    {
        switch (languageShortName)
        {
            case "cn":
                return this.CN;
            case "cn_config":
                return this.CNConfig;
            case "en":
                return this.EN;
            case "en_config":
                return this.ENConfig;
            case "ru":
                return this.Russian;
            case "ru_config":
                return this.RussianConfig;
            case "ko":
                return this.Korean;
            case "ko_config":
                return this.KoreanConfig;
            case "ja":
                return this.Japanese;
            case "ja_config":
                return this.JapaneseConfig;
            case "it":
                return this.Italian;
            case "it_config":
                return this.ItalianConfig;
            case "es":
                return this.Spanish;
            case "es_config":
                return this.SpanishConfig;
            case "de":
                return this.German;
            case "de_config":
                return this.GermanConfig;
            case "fr":
                return this.French;
            case "fr_config":
                return this.FrenchConfig;
            case "pt":
                return this.Portuguese;
            case "pt_config":
                return this.PortugueseConfig;
        }

        // Reached for unrecognised names. A matched column that is itself empty or null is
        // returned as it is.
        return null;
    }
}
