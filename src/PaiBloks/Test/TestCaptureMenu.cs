/*
 * Test bootstrap for the capture menu: loads resources and config, waits for the end of a frame,
 * sets 1280x720, then opens UICaptureMenu.
 */
using UnityEngine;
using System.Collections;
using RalviTor.Framework;
using UnityEngine.UI;

namespace PaiBloks.Test
{

	public class TestCaptureMenu : MonoBehaviour
	{
		#region fields

		[SerializeField]
		SystemLanguage mSystemLanguage = SystemLanguage.ChineseSimplified;

		#endregion

		#region methods

		IEnumerator Start()
		{
			PTMonoSingleton<ResMgr>.Instance.InitResMgr();
			PTSingleton<Mirenor.PaiBloks.ConfigManager>.Instance.Load();
			yield return new WaitForEndOfFrame();
			PTUIManager.Instance.SetResolution(1280, 720);
			PTUIManager.Instance.SetMatchOnWidthOrHeight(0f);
			// The UILevel.Normal enum is passed as its int value.
			PTUIManager.Instance.OpenUI<Mirenor.PaiBloks.UICaptureMenu>((int)Mirenor.PaiBloks.UILevel.Normal);
		}
		#endregion
	}
}
