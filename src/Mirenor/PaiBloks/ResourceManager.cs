/*
 * Singleton that loads configuration objects from text assets and caches them by file name. It
 * also resolves SKU ids to the car and step config lists built from those objects. GetConfig loads
 * a file on first use, and later calls with the same name return the cached instance.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Mirenor.Paibloks;
using RalviTor.Core;
using RalviTor.Framework;
using RalviTor.Utils.CVS;
using Unity.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    [PTMonoSingletonPath("[Game]/ResourceManager")]
    public class ResourceManager : RalviTor.Framework.PTMonoSingleton<ResourceManager>
    {
        
        private ResLoader mResLoader = ResLoader.Allocate();
        private Dictionary<string, object> configList = new Dictionary<string, object>();
        public AnimationClip LoadAnimClip(string animClip)
        {
            return Resources.Load<AnimationClip>(animClip);
        }
        public List<SkuCarItem> GetAssembleCars(int skuId)
        {
            var skuConfig = RalviTor.Framework.PTSingleton<ConfigManager>.Instance.GetConfig<SkuConfig>();
            // SkuConfig maps the SKU to a config file name. That file is loaded as a SkuCarConfig,
            // and the cached object's own Items list is returned.
            var resName = skuConfig.GetItemBySkuId(skuId).ConfigFile;
            var CarConfigList = GetConfig<SkuCarConfig>(resName);
            return CarConfigList.Items;
        }

        /// <summary>
        /// 获取成品每一步拼装步骤SKU配置文件路径名。
        /// </summary>
        public List<string> GetSkuAssembleConfigs(int skuId)
        {
            List<string> configNames=new List<string>();
            var skuConfig = RalviTor.Framework.PTSingleton<ConfigManager>.Instance.GetConfig<SkuConfig>();
            var resName = skuConfig.GetItemBySkuId(skuId).ConfigFile;
            var CarConfigList = GetConfig<SkuCarConfig>(resName);
            for (int i = 0; i < CarConfigList.Items.Count; i++)
            {
                configNames.Add(CarConfigList.Items[i].ConfigFile);
            }
            return configNames;
        }

        public T GetConfig<T>(string fileName) where T : class
        {
            object Config = null;
            configList.TryGetValue(fileName, out Config);
            if (Config == null)
                Load<T>(fileName);
            return configList[fileName] as T;
        }


        public void Load<T>(string fileName)
        {
            // The asset name is the file name with every "Config" removed, e.g. "CarConfig" loads
            // the asset "Car". The cache key stays the full name.
            var config = mResLoader.LoadSync<TextAsset>(fileName.Replace("Config",string.Empty));
            T conf = (T)Activator.CreateInstance(typeof(T));
            Type t = typeof(T);
            MethodInfo[] methodinfos = t.GetMethods();
            foreach (var methodinfo in methodinfos)
            {
                // T needs a public parameterless constructor and a public method named Load that
                // takes the text. The first method with that name found by reflection is invoked.
                if (methodinfo.Name == "Load")
                {
                    methodinfo.Invoke(conf, new object[] { config.text });
                    break;
                }
            }
            // Add throws if the name is already cached. GetConfig avoids this by calling Load only
            // on a miss.
            configList.Add(fileName, conf);
        }

    }
}
