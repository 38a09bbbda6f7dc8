// Loads model configs (XML TextAssets named by the config file's base name) into PPBlockConfigInfo; cached ones are parsed once.
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

namespace Mirenor.PaiBloks.Common
{
    public static class PBBlockConfigManager
    {
        /// <summary>
        /// Cached configs, keyed by the configFile string exactly as given. "a/car.xml" and
        /// "car.xml" are separate entries, yet both read the same asset.
        /// </summary>
        private static readonly Dictionary<string, PPBlockConfigInfo> mConfigInfos = new Dictionary<string, PPBlockConfigInfo>();

        public static PPBlockConfigInfo LoadBlockInfos(string configFile, bool isCache)
        {
            PPBlockConfigInfo configInfo;
            // A cached load hands every caller the same instance, so any change a caller makes to
            // it shows up in later loads.
            if (isCache && mConfigInfos.TryGetValue(configFile, out configInfo))
            {
                return configInfo;
            }
            XmlDocument xmlDoc = LoadXml(configFile);
            configInfo = new PPBlockConfigInfo();
            PPLiteracy.LoadBlockInfo(xmlDoc, configInfo);
            PPLiteracy.LoadKeyFrameInfo(xmlDoc, configInfo);
            // An uncached load neither stores its result nor replaces one already cached.
            if (isCache)
            {
                mConfigInfos[configFile] = configInfo;
            }
            return configInfo;
        }

        /// <summary>
        /// Reads only the block info, with no keyframes, and is never cached.
        /// </summary>
        public static PPBlockConfigInfo LoadBlockInfosWithoutAnim(string configFile)
        {
            PPBlockConfigInfo configInfo = new PPBlockConfigInfo();
            PPLiteracy.LoadBlockInfo(LoadXml(configFile), configInfo);
            return configInfo;
        }

        private static XmlDocument LoadXml(string configFile)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // The asset is named by the base name alone, for example "Models/car.xml" loads "car".
            xmlDoc.LoadXml(PBResLoader.Instance.Load<TextAsset>(Path.GetFileNameWithoutExtension(configFile)).text);
            return xmlDoc;
        }
    }
}
