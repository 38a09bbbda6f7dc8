/*
 * Test bootstrap for UIAccount that loads resources but not config, then opens the account UI at
 * the Normal level.
 */
using UnityEngine;
using System.Collections;
using RalviTor.Framework;
using UnityEngine.UI;

namespace PaiBloks.Test
{
	
	public class TestUIAccount : MonoBehaviour
	{
		#region methods
		
		IEnumerator Start()
		{
			PTMonoSingleton<ResMgr>.Instance.InitResMgr();
			yield return new WaitForEndOfFrame();
			PTUIManager.Instance.SetResolution(1280, 720);
			PTUIManager.Instance.SetMatchOnWidthOrHeight(0f);
			PTUIManager.Instance.OpenUI<Mirenor.PaiBloks.UIAccount>((int)Mirenor.PaiBloks.UILevel.Normal);
		}
		#endregion
	}
}
