/*
 * Test bootstrap for UIMoreSKUDetail: loads resources and config, then opens the detail view with
 * the fixed scene type "City" and series "BlokSeries".
 */
using UnityEngine;
using RalviTor.Framework;
using System.Collections;
using Mirenor.PaiBloks;

namespace PaiBloks.Test
{
		public class TestUIMoreSKUDetail : MonoBehaviour
		{
				IEnumerator Start ()
				{
						PTMonoSingleton<ResMgr>.Instance.InitResMgr ();
						PTSingleton<Mirenor.PaiBloks.ConfigManager>.Instance.Load ();
						yield return new WaitForEndOfFrame ();
						PTUIManager.Instance.SetResolution (1280, 720);
						PTUIManager.Instance.SetMatchOnWidthOrHeight (0f);
						PTUIManager.Instance.OpenUI<UIMoreSKUDetail> (0, new UIMoreSKUDetailData  () { SKUSceneType = "City", SeriesName = "BlokSeries" });
				}
		}
}
