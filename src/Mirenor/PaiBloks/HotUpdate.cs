/*
 * Runs the resource-update stage of startup as a component. Awake records the local resource
 * version. Unless a first launch has no network, it then starts the update with five callbacks.
 * OnReadToDownlaod downloads at once on Wi-Fi or asks first on mobile data, OnFinishedOneItem
 * reports progress to the loading canvas, and OnUpdateFinish settles the outcome. Every path that
 * lets startup continue ends by setting mFinished, which the owning startup step polls through
 * Finished. On a first launch that cannot update, the code instead shows a window whose only
 * button quits the app.
 */
using RalviTor;
using UnityEngine;
using RalviTor.Core;
using RalviTor.HotUpdate;
using Pt.CsQueue;
using RalviTor.Framework;
using LuaInterface;
using UnityEngine.UI;
using System;

namespace Mirenor.PaiBloks
{
    public class HotUpdate : MonoBehaviour
    {
        /// <summary>
        /// Found by object name in Awake; it supplies the progress bar, the prompt box and the
        /// error window that every callback uses.
        /// </summary>
        private LoadingCanvas mLoadingCanvas;
        private bool mFinished;
        /// <summary>
        /// Totals from OnReadToDownlaod, kept so each progress callback can show done against
        /// total; mTotalSize is shown as megabytes.
        /// </summary>
        private int mTotalCount;
        private float mTotalSize;
        /// <summary>
        /// Seconds between the network re-checks in Update.
        /// </summary>
        private float mTimeInterval = 1f;
        private float timer;
        public bool Finished
        {
            get { return mFinished; }
        }

        void Awake()
        {
            // A scene object named LoadingCanvas must already exist, or this throws before any
            // update starts.
            mLoadingCanvas = GameObject.Find("LoadingCanvas").gameObject.GetComponent<LoadingCanvas>();
            // The local version is read before the network check, so res_version is filled even
            // when the update never starts.
            TaldeTor.Instance.GetLocalResVersion(OnGetResVersion);
            // Only a first launch is blocked without network; later launches go on to the update
            // and let its result decide.
            if (NetWorkUtil.IsNoNet && RalviTor.Framework.PTSingleton<CommonDataManager>.Instance.IsFirstEnterGame)
            {
                PopSystemTipWindow(UpdateStatus.NONET);
            }
            else
            {
                TaldeTor.Instance.StartHotUpdate(RuntimeType.ONLINE, OnReadToDownlaod, OnFinishedOneItem, OnUpdateFinish, OnHasNewAppVersion, LanguageUtil.SystemLanguage);
            }

        }

        void Update()
        {
            // Once finished, the network re-check stops for good, since nothing resets mFinished.
            if (mFinished)
            {
                return;
            }

            timer += Time.deltaTime;
            // With the one-second interval, a first launch that loses its network gets the quit
            // window shown again about once a second while it waits.
            if (timer >= mTimeInterval)
            {
                timer = 0;
                if (NetWorkUtil.IsNoNet && RalviTor.Framework.PTSingleton<CommonDataManager>.Instance.IsFirstEnterGame)
                {
                    PopSystemTipWindow(UpdateStatus.NONET);
                }

            }
        }
        /// <summary>
        /// Called when new resources are found, and marks resources as new before choosing how to
        /// download. With neither Wi-Fi nor mobile data nothing starts here and mFinished stays
        /// false.
        /// </summary>
        private void OnReadToDownlaod(int totalCount, float totalSize)
        {
            mTotalCount = totalCount;
            mTotalSize = totalSize;

            GameDataModule.ResHasNew = true;
            if (NetWorkUtil.IsFlow)
            {
                Debug.Log("NetWorkUtil.IsFlow");
                InitPromptBox();
                mLoadingCanvas.PromptBox.Show();
            }
            else if (NetWorkUtil.IsWifi)
            {
                Debug.Log("NetWorkUtil.IsWifi");
                TaldeTor.Instance.StartDownloadRes();
            }
            else
            {
                Debug.Log("NetWorkUtil.NoNet");
            }

        }


        /// <summary>
        /// Updates the status text and the bar after each finished item. finishedSize is in bytes
        /// and is turned into megabytes: 3145728 bytes shows as 3.00M.
        /// </summary>
        private void OnFinishedOneItem(int finisedCount, int finishedSize)
        {
            Debug.Log(StringHelper.ColorFormat("已完成个数:"+finisedCount+ "  已完成字节数："+ finishedSize, Color.red));
            var currentSize = (finishedSize * 1f / 1024f / 1024f);
            if (LanguageUtil.IsChinese)
            {
                mLoadingCanvas.UIDownloadProgress.SetResultText(string.Format("正在更新资源{0}/{1}\t大小 {2:F2}M/{3:F2}M", finisedCount, mTotalCount, currentSize, mTotalSize)); 
            }
            else
            {
                mLoadingCanvas.UIDownloadProgress.SetResultText(string.Format("Updating resources{0}/{1}\tSize {2:F2}M/{3:F2}M", finisedCount, mTotalCount, currentSize, mTotalSize));
            }

            // Download progress fills the upper 70% of the bar above a 30% base: 5 of 10 items
            // gives 0.5 * 0.7 + 0.3 = 0.65. Multiplying by 1f keeps the division from being
            // integer division.
            mLoadingCanvas.UIDownloadProgress.SetProgressTargetValue(finisedCount * 1f / mTotalCount * 0.7f + 0.3f);

        }

        /// <summary>
        /// Settles the update result. Any status not handled below leaves mFinished false, so the
        /// startup step keeps waiting.
        /// </summary>
        private void OnUpdateFinish(UpdateStatus status, string msg)
        {
            Debug.Log(status + ">>>>>>>>>>>>" + msg);
            // On a later launch a failed update does not stop the game: startup carries on with
            // the resources already present.
            if (status == UpdateStatus.Failed || status == UpdateStatus.NONET || status == UpdateStatus.TimeOut || status == UpdateStatus.NotAvalibaleSpace)
            {
                //如果是处于第一次进入游戏，弹窗强制刷新
                if (RalviTor.Framework.PTSingleton<CommonDataManager>.Instance.IsFirstEnterGame)
                {
                    PopSystemTipWindow(status);
                    return;
                }
                else
                {
                    mFinished = true;
                    return;
                }

            }        
            if (status == UpdateStatus.NoNewRes)
            {
                mFinished = true;
                return;
            }
            // After a download the version is read again, so res_version matches the new local
            // resources; then the app's current version is recorded.
            if (status == UpdateStatus.Success)
            {
                GameDataModule.ResHasNew = false;
                TaldeTor.Instance.GetLocalResVersion(OnGetResVersion);
                RalviTor.Framework.PTSingleton<CommonDataManager>.Instance.SetAPPCurVersion();
                mFinished = true;
            }

        }

   

        /// <summary>
        /// Stores in AppStoreHasNew whether the server's latest version differs from the running
        /// app version.
        /// </summary>
        private void OnHasNewAppVersion(string serverLatestVersion)
        {
            Debug.Log(Application.version + " " + serverLatestVersion);
            GameDataModule.AppStoreHasNew = !Application.version.Equals(serverLatestVersion);

        }

        /// <summary>
        /// Fills the mobile-data prompt in Chinese or English. On a first launch the text says the
        /// download is needed to continue, and the second button becomes a quit button.
        /// </summary>
        private void InitPromptBox()
        {
            string title = "建议使用Wifi环境更新";
            int titleFontSize = 38;
            string content = "资源包更新啦{0}本次需要下载<color=#ff0000ff>{1}MB</color>的数据";
            int contentFontSize = 25;
            string BtnUpdateText = "继续更新";
            string BtnAfterText = "暂不更新";

            if (LanguageUtil.IsChinese)
            {
                if (RalviTor.Framework.PTSingleton<CommonDataManager>.Instance.IsFirstEnterGame)
                {
                    content = content + "才可继续游戏";
                    BtnAfterText = "退出游戏";
                }
            }
            else
            {
                title = "Update recommended under Wi-Fi";
                titleFontSize = 25;
                content = "This update package{0}is approximately<color=#ff0000ff>{1}MB</color>.";
                contentFontSize = 22;
                BtnUpdateText = "Update";
                BtnAfterText = "Later";
                if (RalviTor.Framework.PTSingleton<CommonDataManager>.Instance.IsFirstEnterGame)
                {
                    content = content + " to continue game.";
                    BtnAfterText = "Exit";
                }
            }
            mLoadingCanvas.PromptBox.TitleText.text = title;
            mLoadingCanvas.PromptBox.TitleText.fontSize = titleFontSize;
            // {0} becomes a line break and {1} the size in whole megabytes: 12.3 becomes
            // Convert.ToInt32(12.8) = 13.
            mLoadingCanvas.PromptBox.PromptText.text = string.Format(content, Environment.NewLine, Convert.ToInt32(mTotalSize + 0.5f));
            mLoadingCanvas.PromptBox.PromptText.fontSize = contentFontSize;
            mLoadingCanvas.PromptBox.BtnUpdateText.text = BtnUpdateText;
            mLoadingCanvas.PromptBox.BtnAfterText.text = BtnAfterText;


            // The download starts only from this button, so nothing is fetched on mobile data
            // until the player agrees.
            mLoadingCanvas.PromptBox.BtnUpdate.onClick.AddListener(delegate () {
                mLoadingCanvas.PromptBox.Hide();
                TaldeTor.Instance.StartDownloadRes();
            });
            // Declining on a later launch skips the update and lets startup continue with the
            // current resources.
            mLoadingCanvas.PromptBox.BtnAfter.onClick.AddListener(delegate () {
                mLoadingCanvas.PromptBox.Hide();
                //在第一次进入游戏的状况下，如果用户选择取消，则退出游戏
                if (RalviTor.Framework.PTSingleton<CommonDataManager>.Instance.IsFirstEnterGame)
                {
                    Application.Quit();
                }
                else
                {
                    mFinished = true;
                }
            });
        }

        #region 强制提示窗
        /// <summary>
        /// Picks a Chinese message for the status, with a generic message for any other status.
        /// Outside Chinese, one English text replaces every status-specific message.
        /// </summary>
        private void PopSystemTipWindow(UpdateStatus status)
        {
            string title = "下载失败";
            string content = "必须联网啊，兄dei！";
            string btnName = "确定";
            switch (status)
            {
                case UpdateStatus.Failed:
                case UpdateStatus.TimeOut:
                    content = "服务器竟然出错了，请稍后重试";
                    break;
                case UpdateStatus.NONET:
                    content = "资源下载失败，请检查网络设置";
                    break;
                case UpdateStatus.NotAvalibaleSpace:
                    content = "本地内存空间不足，请清理后重试";
                    break;
            }

            if (!LanguageUtil.IsChinese)
            {
                title = "Network Error";
                content = " It is recommended to update in a wi-fi environment";
                btnName = "OK";
            }

            // The window's only action quits the app, which is what makes these cases block
            // startup.
            mLoadingCanvas.DonwloadPopBox.Show(title, content, btnName, delegate () {
                Application.Quit();

            });
        }
        #endregion

        /// <summary>
        /// Stores the version string for the rest of the game to read.
        /// </summary>
        private void OnGetResVersion(string version)
        {
            GameDataModule.res_version = version;
        }

    }
}
