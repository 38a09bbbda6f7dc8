/*
 * Test bootstrap for UIModelDone: loads resources, config and the language manager, then opens the
 * panel with a hand-built SkuCarItem.
 */
using UnityEngine;
using RalviTor.Framework;
using System.Collections;
using Mirenor.PaiBloks;

namespace PaiBloks.Test
{
		public class TestUIModelDone : MonoBehaviour
		{
				[SerializeField]
				string mConfigName= string.Empty;

				IEnumerator Start ()
				{
						PTMonoSingleton<ResMgr>.Instance.InitResMgr ();
						PTSingleton<Mirenor.PaiBloks.ConfigManager>.Instance.Load ();
						PTMonoSingleton<RalviTor.Localize.PTLanguageManager>.Instance.Init (PTSingleton<Mirenor.PaiBloks.ConfigManager>.Instance.GetConfig<I18nConfig> ());

						yield return new WaitForEndOfFrame ();
						PTUIManager.Instance.SetResolution (1280, 720);
						PTUIManager.Instance.SetMatchOnWidthOrHeight (0f);
						PTUIManager.Instance.OpenUI<UIModelDone> (0, new UIModelDoneData {
								SkuCarItem = new SkuCarItem {
										ConfigFile = string.IsNullOrEmpty (mConfigName) ? "config_cwzs_01" : mConfigName,
										FinishedFilmName = "AssetBundles/iOS/pf_block.mp4"
								}
						});
				}
		}
}
