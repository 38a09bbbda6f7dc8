// The first screen: once shown, waits for the start process to finish, hides the loading canvas and opens the main menu.
using System.Collections;
using RalviTor.Framework;
using UnityEngine;

namespace Mirenor.PaiBloks
{
    public class UICtrl : MonoBehaviour
    {
        // AppMgr adds the start process in its Start, so it may not be there yet.
        private IEnumerator Start()
        {
            AbstractStartProcess process;
            while ((process = AppMgr.Instance.GetComponent<AbstractStartProcess>()) == null)
            {
                yield return null;
            }
            if (process.IsFinished)
            {
                OpenMainMenu();
            }
            else
            {
                process.OnFinished += OpenMainMenu;
            }
        }

        private void OpenMainMenu()
        {
            var loadingCanvas = GameObject.Find("LoadingCanvas");
            if (loadingCanvas != null)
            {
                loadingCanvas.Hide();
            }
            PTUIManager.Instance.SetResolution(1280, 720);
            PTUIManager.Instance.SetMatchOnWidthOrHeight(0f);
            PTUIManager.Instance.OpenUI<UIMainMenu>();
        }
    }
}
