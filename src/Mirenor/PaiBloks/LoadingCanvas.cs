/*
 * Holds the loading screen's progress bar, update prompt and error window for HotUpdate. On Awake
 * it fits the canvas scaling to the screen and sets the language and log defaults.
 */
using UnityEngine;
using UnityEngine.UI;
using RalviTor.Core;
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
    public class LoadingCanvas : MonoBehaviour
    {
        private AsyncOperation op;
        public UIUpdateProgress UIDownloadProgress;
        public UpdatePromptBox PromptBox;
        public DonwloadPopBox DonwloadPopBox;
        UnityEngine.UI.CanvasScaler mCanvasScaler;

        private void Awake()
        {
            mCanvasScaler = GetComponent<CanvasScaler>();
            // Screens that pass Phone217Resolution scale by height (1); all others scale by width
            // (0).
            if (PTDeviceUtil.Phone217Resolution())
            {
                mCanvasScaler.matchWidthOrHeight = 1;
            }
            else
            {
                mCanvasScaler.matchWidthOrHeight = 0;
            }
            //设置Log等级
            if (PlatformHelper.IsEditor)
            {
                LanguageUtil.EditorDefaultLanguageType = SystemLanguage.Chinese;
            }
            else
            {
                // Outside the editor only errors are logged; the editor keeps the current log
                // level but defaults to Chinese text.
                Log.Level = Log.LogLevel.Error;
            }
        }
    }

}
