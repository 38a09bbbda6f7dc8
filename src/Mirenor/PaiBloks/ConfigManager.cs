// Loads the game's CSV config tables (TextAssets named by each table's GetCsvFile(), found in any bundle) and
// hands them out by type.
using System;
using System.Collections.Generic;
using RalviTor.Framework;
using RalviTor.Utils.CVS;
using UnityEngine;

namespace Mirenor.PaiBloks
{
    /// <summary>
    /// Holds one instance of each CSV table, keyed by its concrete type.
    /// </summary>
    public class ConfigManager : PTSingleton<ConfigManager>
    {
        private readonly Dictionary<Type, object> mConfigs = new Dictionary<Type, object>();
        /// <summary>
        /// The loader is allocated once and reused for every table.
        /// </summary>
        private readonly ResLoader mResLoader = ResLoader.Allocate();

        private ConfigManager()
        {
        }

        /// <summary>
        /// Calling Load again rebuilds every table and replaces the stored entries.
        /// </summary>
        public void Load()
        {
            Load<I18nConfig>();
            Load<SkuConfig>();
            Load<SkuSeriesConfig>();
            Load<SkuMoreInfoConfig>();
            Load<SkuMoreSeriesInfoConfig>();
            Load<SkuSceneInfoConfig>();
            Load<SkuCtrlTypeInfoConfig>();
            Load<SkuStoryThemeConfig>();
            Load<GameMediaUrlConfig>();
            Load<QRCodeUrlConfig>();
        }

        public T GetConfig<T>() where T : class
        {
            object config;
            // For a type that was never loaded, TryGetValue leaves config null, so null is
            // returned.
            mConfigs.TryGetValue(typeof(T), out config);
            // The as cast also yields null if T does not match the stored object's type.
            return config as T;
        }

        private void Load<T>() where T : DataConfigBase<T>
        {
            // Passing true lets Activator call the tables' non-public constructors.
            T config = (T)Activator.CreateInstance(typeof(T), true);
            // The TextAsset is loaded synchronously by the name the table itself reports, then
            // parsed from its text.
            config.Load(mResLoader.LoadSync<TextAsset>(config.GetCsvFile()).text);
            mConfigs[typeof(T)] = config;
        }
    }
}
