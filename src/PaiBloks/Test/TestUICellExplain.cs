/*
 * Test bootstrap for UICellExplain: loads resources and config, waits for the end of a frame, sets
 * 1280x720, then opens it at the Normal level.
 */
using RalviTor.Framework;
using System.Collections;
using UnityEngine;

namespace PaiBloks.Test
{
	public class TestUICellExplain : MonoBehaviour
	{
		[SerializeField]
		SystemLanguage mSystemLanguage = SystemLanguage.ChineseSimplified;

		IEnumerator Start() {
			PTMonoSingleton<ResMgr>.Instance.InitResMgr();
			PTSingleton<Mirenor.PaiBloks.ConfigManager>.Instance.Load();
			yield return new WaitForEndOfFrame();
			PTUIManager.Instance.SetResolution(1280, 720);
			PTUIManager.Instance.SetMatchOnWidthOrHeight(0f);
			PTUIManager.Instance.OpenUI<Mirenor.PaiBloks.UICellExplain>((int)Mirenor.PaiBloks.UILevel.Normal);
		}
	}
}
