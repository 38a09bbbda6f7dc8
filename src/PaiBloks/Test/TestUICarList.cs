/*
 * Test bootstrap for UICarList: loads resources and config, then opens the list as if reached from
 * UIPlay.
 */
using System.Collections;
using RalviTor.Framework;
using UnityEngine;
using Mirenor.PaiBloks;

namespace PaiBloks.Test
{
		public class TestUICarList : MonoBehaviour
		{
				[SerializeField]
				int mSKUIndex = 0;

				IEnumerator Start ()
				{
						PTMonoSingleton<ResMgr>.Instance.InitResMgr ();
						PTSingleton<Mirenor.PaiBloks.ConfigManager>.Instance.Load ();
						yield return new WaitForEndOfFrame ();
						PTUIManager.Instance.SetResolution (1280, 720);
						PTUIManager.Instance.SetMatchOnWidthOrHeight (0f);
						// The selected sku comes from the inspector field mSKUIndex, which
						// defaults to 0.
						PTUIManager.Instance.OpenUI<UICarList> (0, new UICarListData {
								FromUI = UIFrom.UIPlay,
								SelectedSKUID = mSKUIndex  
						});
				}
		}
}
