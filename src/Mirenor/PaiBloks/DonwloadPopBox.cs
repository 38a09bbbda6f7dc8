/*
 * Confirm dialog that activates itself, fills its title, tip and button texts, and runs a callback
 * when confirmed.
 */
using RalviTor.Core;
using RalviTor.Framework;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class DonwloadPopBox : MonoBehaviour
    {
        public Text Title;
        public Text Tip;
        public Button BtnSure;

        public void Show(string title, string tip, string confirm, Action onClickBtnSure)
        {
            gameObject.SetActive(true);
            Title.text = title;
            Tip.text = tip;
            BtnSure.GetComponentInChildren<Text>().text = confirm;

            // Clearing first keeps repeated Show calls from stacking callbacks. The button does
            // not hide the box, so callers use HideWindow.
            BtnSure.onClick.RemoveAllListeners();
            BtnSure.onClick.AddListener(() =>
            {
                if (onClickBtnSure != null) onClickBtnSure();
            });
        }

        public void HideWindow()
        {
            gameObject.SetActive(false);
        }
    }
}
