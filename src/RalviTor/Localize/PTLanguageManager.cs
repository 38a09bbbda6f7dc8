// Serves localised texts: Text4Key looks the key up in the language table given to Init (else, on first use,
// ConfigManager's I18n table) and picks the column of the current language (PTLanguage's short name for the system language, or for EditorDefaultLanguageType in the
// editor).
using Mirenor.PaiBloks;
using RalviTor.Framework;
using UnityEngine;

namespace RalviTor.Localize
{
    public class PTLanguageManager : PTMonoSingleton<PTLanguageManager>
    {
        public static SystemLanguage EditorDefaultLanguageType = SystemLanguage.ChineseSimplified;

        private ILanguageConfig mLanguageConfig;
        private string mSuffix;

        public string Suffix
        {
            get
            {
                if (mSuffix == null)
                {
                    SystemLanguage language = PlatformHelper.IsEditor ? EditorDefaultLanguageType : Application.systemLanguage;
                    mSuffix = PTLanguage.GetLanguageItem(language).ShortName;
                }
                return mSuffix;
            }
        }

        public void Init(ILanguageConfig languageConfig)
        {
            mLanguageConfig = languageConfig;
            mSuffix = null;
        }

        public string Text4Key(string key)
        {
            return Text4Key(key, Suffix);
        }

        // Null when the table has no such key.
        public string Text4Key(string key, string suffix)
        {
            if (mLanguageConfig == null)
            {
                mLanguageConfig = ConfigManager.Instance.GetConfig<I18nConfig>();
            }
            ILanguageDefine define = mLanguageConfig.GetDefineByKey(key);
            if (define == null)
            {
                Debug.LogWarning("PTLanguageManager: no text for key " + key);
                return null;
            }
            return define.GetContent(suffix);
        }
    }
}
