/*
 * Both behaviours start the same way: they init resources, load configuration, wait for the frame
 * end and set a 1280 x 720 resolution. TestUIScanMenu then opens UIScanMenu, while
 * TestUIScanNotice stops after setting the resolution.
 */
using System.Collections;
using RalviTor.Framework;
using UnityEngine;

namespace PaiBloks.Test
{
    using Mirenor.PaiBloks;

    public class TestUIScanMenu : MonoBehaviour
    {
        [SerializeField]
        private SystemLanguage mSystemLanguage = SystemLanguage.ChineseSimplified;
        private IEnumerator Start()
        {
            RalviTor.Framework.PTMonoSingleton<ResMgr>.Instance.InitResMgr();
            PTSingleton<ConfigManager>.Instance.Load();
            yield return new WaitForEndOfFrame();
            PTUIManager.Instance.SetResolution(1280, 720);
            PTUIManager.Instance.SetMatchOnWidthOrHeight(0f);
            // Opened with no data argument, unlike the play and popup tests.
            PTUIManager.Instance.OpenUI<UIScanMenu>();
        }
    }
    
    public class TestUIScanNotice : MonoBehaviour
    {
        private IEnumerator Start()
        {
            RalviTor.Framework.PTMonoSingleton<ResMgr>.Instance.InitResMgr();
            PTSingleton<ConfigManager>.Instance.Load();
            yield return new WaitForEndOfFrame();
            PTUIManager.Instance.SetResolution(1280, 720);
            PTUIManager.Instance.SetMatchOnWidthOrHeight(0f);
        }
    }
}
