/*
 * Static shortcuts over the device language from Application.systemLanguage, plus a pass-through
 * for the editor default language held by PTLanguageManager.
 */
using RalviTor.Localize;
using UnityEngine;

public class LanguageUtil
{
    /// <summary>
    /// Reads and writes PTLanguageManager's value directly, and nothing is stored in this class.
    /// </summary>
    public static SystemLanguage EditorDefaultLanguageType
    {
        get
        {
            return PTLanguageManager.EditorDefaultLanguageType;
        }
        set
        {
            PTLanguageManager.EditorDefaultLanguageType = value;
        }
    }
    public static SystemLanguage SystemLanguage
    {
        get
        {
            return Application.systemLanguage;
        }
    }
    /// <summary>
    /// True for any of the three Chinese enum values, so both simplified and traditional settings
    /// count.
    /// </summary>
    public static bool IsChinese
    {
        get
        {
            return SystemLanguage == SystemLanguage.Chinese || SystemLanguage == SystemLanguage.ChineseSimplified || SystemLanguage == SystemLanguage.ChineseTraditional;
        }
    }
    public static bool IsEnglish
    {
        get
        {
            return SystemLanguage == SystemLanguage.English;
        }
    }
    public static bool IsRussian
    {
        get
        {
            return SystemLanguage == SystemLanguage.Russian;
        }
    }
    public static bool IsKorean
    {
        get
        {
            return SystemLanguage == SystemLanguage.Korean;
        }
    }
}
