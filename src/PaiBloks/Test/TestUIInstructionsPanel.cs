/*
 * Test bootstrap for UIInstructionsPanel that opens it as if from UISKUMenu. The id shown comes
 * from SelectedID, which defaults to 28 and can be changed in the inspector.
 */
using UnityEngine;
using System.Collections;
using RalviTor.Framework;
using UnityEngine.EventSystems;
using RalviTor.Localize;
using Mirenor.PaiBloks;

namespace PaiBloks.Test
{
		public class TestUIInstructionsPanel : MonoBehaviour
		{
				public int SelectedID = 28;

				IEnumerator Start ()
				{
						PTMonoSingleton<ResMgr>.Instance.InitResMgr ();
						PTSingleton<ConfigManager>.Instance.Load ();
						yield return new WaitForEndOfFrame ();
						PTUIManager.Instance.SetResolution (1280, 720);
						PTUIManager.Instance.SetMatchOnWidthOrHeight (0f);
						PTUIManager.Instance.OpenUI<UIInstructionsPanel> (0, new UIInstructionsPanelData (SelectedID, UIFrom.UISKUMenu));
				}
		}
}
