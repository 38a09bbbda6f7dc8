/*
 * Loads resources and configuration, then opens UISeriesDisplayPanel for the series whose name
 * matches SeriesName. UIMoreSkuPanel is opened with empty data and hidden first. The series list
 * comes from SkuMoreSeriesInfoConfig, which is fetched lazily and cached.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RalviTor.Framework;
using UnityEngine;

namespace Mirenor.PaiBloks
{
    public class TestUISeriesDisplayPanel : MonoBehaviour
    {

        private SkuMoreSeriesInfoConfig mSeriesInfoConfig;

        [SerializeField]
        private SystemLanguage mSystemLanguage = SystemLanguage.ChineseSimplified;

        public string SeriesName = "Head_Blok";
        private SkuMoreSeriesInfoConfig SeriesInfoConfig
        {
            get
            {
                // Fetched on first access only; Start reads it after ConfigManager.Load, so by
                // then the config has been loaded.
                if (mSeriesInfoConfig == null)
                {
                    mSeriesInfoConfig = PTSingleton<ConfigManager>.Instance.GetConfig<SkuMoreSeriesInfoConfig>();
                }
                return mSeriesInfoConfig;
            }
        }

        public List<SkuMoreSeriesInfoItem> MoreSeriesInfoItems
        {
            get { return SeriesInfoConfig.Items; }
        }
        private IEnumerator Start()
        {
            RalviTor.Framework.PTMonoSingleton<ResMgr>.Instance.InitResMgr();
            PTSingleton<ConfigManager>.Instance.Load();
            yield return new WaitForEndOfFrame();
            PTUIManager.Instance.SetResolution(1280, 720);
            PTUIManager.Instance.SetMatchOnWidthOrHeight(0f);
            PTUIManager.Instance.OpenUI<UIMoreSkuPanel>(0, new UIMoreSkuPanelData());
            PTUIManager.Instance.HideUI<UIMoreSkuPanel>();
            // FirstOrDefault takes the first item whose Series equals SeriesName, "Head_Blok" by
            // default; with no match it gives null, which is still passed to the panel.
            SkuMoreSeriesInfoItem seriesInfo =
                    MoreSeriesInfoItems.Where(t => t.Series.Equals(SeriesName)).FirstOrDefault();
            PTUIManager.Instance.OpenUI<UISeriesDisplayPanel>(0, new UISeriesDisplayPanelData() { SeriesInfo = seriesInfo });
        }
    }
}
