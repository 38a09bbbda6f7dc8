/*
 * Boots the resource manager, configuration, localisation, guide and save singletons, then waits
 * for the end of the frame. It then opens UIPlay with a fixed test SKU car item, whose config file
 * and thumb come from the inspector field.
 */
using RalviTor.Framework;
using System.Collections;
using UnityEngine;

namespace Mirenor.PaiBloks
{
    public class TestUIPlayPanel : MonoBehaviour
    {
        [SerializeField]
        private int mSelectedSKUID = 0;
        /// <summary>
        /// 文件名，优先级高
        /// </summary>
        [SerializeField]
        private string mConfigFileName = string.Empty;
        [SerializeField]
        private SystemLanguage mSystemLanguage = SystemLanguage.ChineseSimplified;
        private IEnumerator Start()
        {
            RalviTor.Framework.PTMonoSingleton<ResMgr>.Instance.InitResMgr();
            // Configuration has to load before the language manager init below, because that init
            // reads I18nConfig from it.
            PTSingleton<ConfigManager>.Instance.Load();
            PTMonoSingleton<RalviTor.Localize.PTLanguageManager>.Instance.Init(PTSingleton<ConfigManager>.Instance.GetConfig<I18nConfig>());
            GuideMgr.Instance.Init();
            PTMonoSingleton<GameSaveMgr>.Instance.OnSingletonInit();
            // Waits until the end of this frame before any UI calls are made.
            yield return new WaitForEndOfFrame();

            PTUIManager.Instance.SetResolution(1280, 720);
            PTUIManager.Instance.SetMatchOnWidthOrHeight(0f);
            // An empty mConfigFileName falls back to config_cwzs_01, but Thumb takes the field as
            // it is, so in that case Thumb stays empty.
            PTUIManager.Instance.OpenUI<UIPlay>(0, new UIPlayData() { SkuCarItem = new SkuCarItem() { NameTextKey = "ArmorHammer"
                , ConfigFile = string.IsNullOrEmpty(mConfigFileName)? "config_cwzs_01": mConfigFileName
                , Thumb = mConfigFileName
                , IsVariety = false
                , SpriteAnimName = "redwanou01"
                , FinishedFilmName = "Tech_ArmorHammer.mp4"}, SelectedSKUID = mSelectedSKUID});
        }
    }
}
