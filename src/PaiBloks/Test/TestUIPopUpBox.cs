/*
 * Loads resources and configuration and waits for the end of the frame. It then opens UIPopUpBox
 * with a fixed network-warning title and hint, and wires its No, Yes and OK callbacks to handlers
 * that only log which button was pressed.
 */
using RalviTor.Framework;
using UnityEngine;

namespace PaiBloks.Test
{
    using Mirenor.PaiBloks;
    using System.Collections;

    public class TestUIPopUpBox : MonoBehaviour
    {
        [SerializeField]
        private SystemLanguage mSystemLanguage = SystemLanguage.ChineseSimplified;

        private IEnumerator Start()
        {
            PTMonoSingleton<ResMgr>.Instance.InitResMgr();
            PTSingleton<ConfigManager>.Instance.Load();
            yield return new WaitForEndOfFrame();

            PTUIManager.Instance.SetResolution(1280, 720);
            PTUIManager.Instance.SetMatchOnWidthOrHeight(0f);
            // Each handler below writes one info log line, so a click can be checked in the
            // console.
            PTUIManager.Instance.OpenUI<UIPopUpBox>(0, new UIPopUpBoxData() {
                BtnTexts = new string[] { "OK", "NO" },
                TitleText = "网络提醒",
                HintText = "网络连接失败，请稍后再试",
                OnBtnNoClick = OnBtnNo,
                OnBtnYesClick = OnBtnYes,
                OnBtnOKClick = OnBtnOK
            });
        }
        private void OnBtnOK()
        {
            Log.I("ok click");
        }

        private void OnBtnYes()
        {
            Log.I("yes click");
        }

        private void OnBtnNo()
        {
            Log.I("no click");
        }
    }
}
