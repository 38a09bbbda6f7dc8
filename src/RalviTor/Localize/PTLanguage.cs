/*
 * Maps the device's SystemLanguage to a LanguageItem that holds a display name, a short code and
 * the name of its content config. GetLanguageItem scans a fixed table for the first matching
 * language. When none matches, it logs an error and falls back to Simplified Chinese.
 */
using UnityEngine;
using System.Collections.Generic;


namespace RalviTor.Localize
{
    public class PTLanguage
    {
        
        /// <summary>
        /// Several entries share the short code cn, so every Chinese variant and Unknown resolve to
        /// the same cn_config content. Unknown is listed so that it does not take the error path.
        /// Entries are shared objects with public fields, so changing a returned item changes later
        /// lookups.
        /// </summary>
        private static List<LanguageItem>  LanguageItems = new List<LanguageItem>() {
            new LanguageItem("None", "cn", SystemLanguage.Unknown),
            new LanguageItem("English", "en", SystemLanguage.English),
            new LanguageItem("Frence", "fr", SystemLanguage.French),
            new LanguageItem("German", "de", SystemLanguage.German),
            new LanguageItem("Chinese", "cn", SystemLanguage.Chinese),
            new LanguageItem("Chinese(Simplified)", "cn", SystemLanguage.ChineseSimplified),
            new LanguageItem("Chinese(Traditional)", "cn", SystemLanguage.ChineseTraditional),
            new LanguageItem("Japanese", "ja", SystemLanguage.Japanese),
            new LanguageItem("Spanish", "es", SystemLanguage.Spanish),
            new LanguageItem("Italian", "it", SystemLanguage.Italian),
            new LanguageItem("Dutch", "nl", SystemLanguage.Dutch),
            new LanguageItem("Korean", "ko", SystemLanguage.Korean),
            new LanguageItem("Portuguese(Brazil)", "pt", SystemLanguage.Portuguese),
            new LanguageItem("Danish", "da", SystemLanguage.Danish),
            new LanguageItem("Finnish", "fi", SystemLanguage.Finnish),
            new LanguageItem("Norwegian Bokmal", "nb", SystemLanguage.Norwegian),
            new LanguageItem("Swedish", "sv", SystemLanguage.Swedish),
            new LanguageItem("Russian", "ru", SystemLanguage.Russian),
            new LanguageItem("Polish", "pl", SystemLanguage.Polish),
            new LanguageItem("Turkish", "tr", SystemLanguage.Turkish),
            new LanguageItem("Arabic", "ar", SystemLanguage.Arabic),
            new LanguageItem("Thai", "th", SystemLanguage.Thai),
            new LanguageItem("Czech", "cs", SystemLanguage.Czech),
            new LanguageItem("Hungarian", "hu", SystemLanguage.Hungarian),
            new LanguageItem("Catalan", "ca", SystemLanguage.Catalan),
            new LanguageItem("Croatian", "hr", SystemLanguage.SerboCroatian),
            new LanguageItem("Greek", "el", SystemLanguage.Greek),
            new LanguageItem("Hebrew", "he", SystemLanguage.Hebrew),
            new LanguageItem("Romanian", "ro", SystemLanguage.Romanian),
            new LanguageItem("Slovak", "sk", SystemLanguage.Slovak),
            new LanguageItem("Ukrainian", "uk", SystemLanguage.Ukrainian),
            new LanguageItem("Indonesian", "id", SystemLanguage.Indonesian),
            new LanguageItem("Vietnamese", "vi", SystemLanguage.Vietnamese),
        };

        public static LanguageItem GetLanguageItem(SystemLanguage systemLanguage)
        {
            // This is a linear first-match scan, and each language appears once, so order affects
            // only speed. For example, SystemLanguage.Norwegian returns the nb item, whose
            // ContentName is nb_config.
            foreach (LanguageItem item in LanguageItems)
            {
                if (item.Language == systemLanguage)
                {
                    Debug.LogFormat("find {0}!", systemLanguage);
                    return item;
                }
            }
            Debug.LogErrorFormat("There is not support {0} now!", systemLanguage);

            // An unsupported language such as SystemLanguage.Icelandic gets a new item on each
            // call rather than the table entry, with the same cn code and cn_config content.
            return new LanguageItem("Chinese(Simplified)", "cn", SystemLanguage.ChineseSimplified);
        }
    }

    public class LanguageItem
    {
        public SystemLanguage Language;
        public string FullName;
        public string ShortName;
        public string ContentName;
        public LanguageItem(string fullName, string shortName, SystemLanguage language)
        {
            Language = language;
            FullName = fullName;
            ShortName = shortName;
            // Derived from the short code; for example, en becomes en_config.
            ContentName = string.Format("{0}_config", shortName);
        }
    }

}
