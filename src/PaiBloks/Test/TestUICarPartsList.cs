/*
 * Test bootstrap for UICarPartsList that loads resources only, with no config, then opens the list
 * with no level or data.
 */
using System.Collections;
using RalviTor.Framework;
using UnityEngine;
using Mirenor.PaiBloks;

namespace PaiBloks.Test
{
		public class TestUICarPartsList : MonoBehaviour
		{
				IEnumerator Start ()
				{
						PTMonoSingleton<ResMgr>.Instance.InitResMgr ();
						yield return new WaitForEndOfFrame ();
						PTUIManager.Instance.SetResolution (1280, 720);
						PTUIManager.Instance.SetMatchOnWidthOrHeight (0f);
						PTUIManager.Instance.OpenUI<UICarPartsList> ();
				}
		}
}
