/*
 * Test bootstrap: loads resources and config, waits for the end of a frame, sets a 1280x720
 * resolution with a match value of 0, then opens UICarUnlock for sku 0.
 */
using System.Collections;
using RalviTor.Framework;
using UnityEngine;

namespace Mirenor.PaiBloks.Test
{
	public class TestUICarUnlock : MonoBehaviour
	{

		IEnumerator Start ()
		{
			PTMonoSingleton<ResMgr>.Instance.InitResMgr ();
			PTSingleton<ConfigManager>.Instance.Load ();
			yield return new WaitForEndOfFrame ();
			PTUIManager.Instance.SetResolution (1280, 720);
			PTUIManager.Instance.SetMatchOnWidthOrHeight (0f);
			PTUIManager.Instance.OpenUI<UICarUnlock> (0, new UICarUnlockData{ skuId = 0 });
		}
	
	}
}
