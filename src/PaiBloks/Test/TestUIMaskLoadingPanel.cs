/*
 * Test bootstrap for UIMaskLoadingPanel: loads resources and config, waits for the end of a frame,
 * then opens the panel at the Loading level.
 */
using UnityEngine;
using System.Collections;
using RalviTor.Framework;
using UnityEngine.UI;
using Mirenor.PaiBloks;

namespace PaiBloks.Test
{

		public class TestUIMaskLoadingPanel : MonoBehaviour
		{

				IEnumerator Start ()
				{
						PTMonoSingleton<ResMgr>.Instance.InitResMgr ();
						PTSingleton<Mirenor.PaiBloks.ConfigManager>.Instance.Load ();
						yield return new WaitForEndOfFrame ();
						PTUIManager.Instance.SetResolution (1280, 720);
						PTUIManager.Instance.SetMatchOnWidthOrHeight (0f);
						PTUIManager.Instance.OpenUI<UIMaskLoadingPanel> ((int)UILevel.Loading);
				}
		}
}
