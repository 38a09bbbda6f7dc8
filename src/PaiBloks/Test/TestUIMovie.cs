/*
 * Test bootstrap for UIMovie: loads resources and config and initializes AudioManager before the
 * frame wait. It then opens the movie UI as if reached from UIMoreSkuPanel.
 */
using UnityEngine;
using System.Collections;
using RalviTor.Framework;
using UnityEngine.UI;

namespace PaiBloks.Test
{

		public class TestUIMovie : MonoBehaviour
		{
				[SerializeField]
				SystemLanguage mSystemLanguage = SystemLanguage.ChineseSimplified;

				IEnumerator Start ()
				{
						PTMonoSingleton<ResMgr>.Instance.InitResMgr ();
						PTSingleton<Mirenor.PaiBloks.ConfigManager>.Instance.Load ();
						AudioManager.Instance.Init ();
						yield return new WaitForEndOfFrame ();
						PTUIManager.Instance.SetResolution (1280, 720);
						PTUIManager.Instance.SetMatchOnWidthOrHeight (0f);
						PTUIManager.Instance.OpenUI<Mirenor.PaiBloks.UIMovie> (0, new Mirenor.PaiBloks.UIMovieData {
								FromUI = Mirenor.PaiBloks.UIFrom.UIMoreSkuPanel
						});
				}

		}
}
