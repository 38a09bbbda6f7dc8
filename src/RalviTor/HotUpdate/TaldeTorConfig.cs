/*
 * Reads the hot update settings asset from Resources and turns it into values for each run. These
 * are a ConfigInfo with the server URL and key for the current platform and runtime type, plus the
 * dialog texts for a language. The asset is loaded again on each call rather than cached.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RalviTor.HotUpdate
{
    public class TaldeTorConfig : ScriptableObject
    {
        const string FILE_CONFIG = "taldetorconfig";

        public CustomPlatformData iosInfo;
        public CustomPlatformData androidInfo;

        public List<Instruction> instructions;

        public static InstructionTxt GetInstructionTxt(SystemLanguage language)
        {
            TaldeTorConfig config = Resources.Load<TaldeTorConfig>(FILE_CONFIG);
            Instruction strIns = null;
            // Returns the first entry for the requested language. Until then, the English entry is
            // kept as the fallback (the last one, if there are several) and is returned after the
            // loop.
            foreach (var ins in config.instructions)
            {
                if (ins.language == language)
                {
                    return ins.instructiontxt;
                }

                if (ins.language == SystemLanguage.English)
                {
                    strIns = ins;
                }
            }
            return strIns.instructiontxt;

        }
        public static ConfigInfo LoadConfig(RuntimeType runtimeType)
        {
            TaldeTorConfig config = Resources.Load<TaldeTorConfig>(FILE_CONFIG);
            CustomPlatformData cpd;
            // Only Android uses androidInfo; every other platform, the editor included, reads
            // iosInfo.
            if (Application.platform == RuntimePlatform.Android)
            {
                cpd = config.androidInfo;
            }
            else
            {
                cpd = config.iosInfo;
            }

            ConfigInfo configInfo = new ConfigInfo();
            configInfo.gameId = cpd.gameId;
            configInfo.appStoreUrl = cpd.appStoreUrl;
            // A runtime type other than these three leaves serverUrl and key null.
            switch (runtimeType)
            {
                case RuntimeType.DEV:
                    configInfo.serverUrl = cpd.developemt.serverUrl;
                    configInfo.key = cpd.developemt.key;
                    break;

                case RuntimeType.TEST:
                    configInfo.serverUrl = cpd.test.serverUrl;
                    configInfo.key = cpd.test.key;
                    break;

                case RuntimeType.ONLINE:
                    configInfo.serverUrl = cpd.online.serverUrl;
                    configInfo.key = cpd.online.key;
                    break;
            }
            return configInfo;
        }

    }

    /// <summary>
    /// Flattened settings used by TaldeTor: gameId and appStoreUrl come from the platform entry,
    /// and serverUrl and key from the runtime type's entry.
    /// </summary>
    public class ConfigInfo
    {
        public string gameId;
        public string appStoreUrl;
        public string serverUrl;
        public string key;
    }

    [System.Serializable]
    public class CustomPlatformData
    {
        public string gameId;
        public string appStoreUrl;

        public CustomConfigData online;
        public CustomConfigData test;
        public CustomConfigData developemt;
    }
    [System.Serializable]
    public class CustomConfigData
    {
        public string serverUrl;
        public string key;
    }


    [System.Serializable]
    public class Instruction
    {
        public SystemLanguage language;
        public InstructionTxt instructiontxt;
    }
    [System.Serializable]
    public class InstructionTxt
    {
        public string strHasNewVersion;
        public string strUpdate;
        public string strCancle;
        public string strUpdateFail;
        public string strNoSpace;
        public string strOk;
    }
}
