/*
 * Test bootstrap for UIMoreSkuPanel: loads resources and config, and starts the language manager
 * before the frame wait. It then sets 1280x720 and opens the panel with empty data.
 */
using UnityEngine;
using System.Collections;
using RalviTor.Framework;
using UnityEngine.UI;
using RalviTor.Localize;

namespace Mirenor.PaiBloks
{

		public class TestUIMoreSkuPanel : MonoBehaviour
		{
				[SerializeField]
				SystemLanguage mSystemLanguage = SystemLanguage.ChineseSimplified;

				IEnumerator Start ()
				{
						PTMonoSingleton<ResMgr>.Instance.InitResMgr ();
						PTSingleton<ConfigManager>.Instance.Load ();
						// Init takes its I18nConfig from ConfigManager, so it runs after Load.
						PTMonoSingleton<PTLanguageManager>.Instance.Init (PTSingleton<ConfigManager>.Instance.GetConfig<I18nConfig> ());
						yield return new WaitForEndOfFrame ();
						PTUIManager.Instance.SetResolution (1280, 720);
						PTUIManager.Instance.SetMatchOnWidthOrHeight (0f);
						PTUIManager.Instance.OpenUI<UIMoreSkuPanel> (0, new UIMoreSkuPanelData ());
				}
		}
}
