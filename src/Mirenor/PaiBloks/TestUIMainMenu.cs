/*
 * Test bootstrap for the main menu: loads resources and config, then initializes the language
 * manager from I18nConfig. It copies the inspector Language into the editor default and opens
 * UIMainMenu in the same Start, with no frame wait.
 */
using UnityEngine;
using Mirenor.PaiBloks;
using RalviTor.Localize;
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
		//代码测试场景
		public class TestUIMainMenu : MonoBehaviour
		{
				public SystemLanguage Language;

				void Start ()
				{
						PTMonoSingleton<ResMgr>.Instance.InitResMgr ();
						PTSingleton<ConfigManager>.Instance.Load ();
						PTMonoSingleton<PTLanguageManager>.Instance.Init (PTSingleton<ConfigManager>.Instance.GetConfig<I18nConfig> ());

						LanguageUtil.EditorDefaultLanguageType = Language;

						PTUIManager.Instance.SetResolution (1280, 720);
						PTUIManager.Instance.SetMatchOnWidthOrHeight (0f);
						PTUIManager.Instance.OpenUI<UIMainMenu> ();
				}
		}
}
