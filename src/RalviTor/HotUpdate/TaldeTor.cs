/*
 * Drives the whole hot update. It clears cached bundles after an app version change, loads server
 * settings for the chosen runtime type and asks PTServerInfo for the server state. It offers an
 * app store update when a newer app exists, and otherwise hands the resource URL to PTResUpdate.
 * Results reach the caller through the four callbacks given to StartHotUpdate, and the download
 * waits until the caller calls StartDownloadRes after readyToDownload fires.
 */
using UnityEngine;
using RalviTor.Core;
using RalviTor.Framework;
using System.IO;
using System.Text;

namespace RalviTor.HotUpdate
{
    [RequireComponent(typeof(PTServerInfo))]
    [RequireComponent(typeof(PTResUpdate))]
    public class TaldeTor : PTMonoSingleton<TaldeTor>
    {
        /// <summary>
        /// PlayerPrefs key that holds the app version seen at the last start.
        /// </summary>
        const string KEY_HOTUPDATE_APPVERSION = "KEY_HOTUPDATE_APPVERSION";

        PTServerInfo mServerInfo;
        PTResUpdate mResUpdate;

        System.Action<int, float> mOnReadyToDownload;
        System.Action<int, int> mOnFinishedOneItem;
        System.Action<string> mOnHasNewAppVersion;
        System.Action<UpdateStatus, string> mOnUpdateFinish;

        ConfigInfo mConfigInfo;
        InstructionTxt mInstructionTxt;
        /// <summary>
        /// The stored version is replaced before the comparison. When it differs, including on a
        /// first run where the default 0.0.0 is compared, the platform's cached bundle directory
        /// under persistentDataPath is deleted.
        /// </summary>
        void CheckAppVersion()
        {
            string lastAppVersion = PlayerPrefs.GetString(KEY_HOTUPDATE_APPVERSION, "0.0.0");
            string appVersion = Application.version;
            PlayerPrefs.SetString(KEY_HOTUPDATE_APPVERSION, appVersion);
            if (lastAppVersion != appVersion)
            {
                string path = Application.persistentDataPath + "/AssetBundles/" + PTUtils.GetPlatformName();
                if (Directory.Exists(path))
                {
                    Directory.Delete(path, true);
                }
            }
        }

        public void StartHotUpdate(RuntimeType runType, System.Action<int, float> readyToDownload, 
            System.Action<int, int> finishedOneItem,
            System.Action<UpdateStatus, string> updateFinish,
            System.Action<string> onHasNewAppVersion,
            SystemLanguage language = SystemLanguage.English)
        {
            mOnReadyToDownload = readyToDownload;
            mOnFinishedOneItem = finishedOneItem;
            mOnUpdateFinish = updateFinish;
            mOnHasNewAppVersion = onHasNewAppVersion;
            CheckAppVersion();
            mServerInfo = GetComponent<PTServerInfo>();
            mResUpdate = GetComponent<PTResUpdate>();

            mConfigInfo = TaldeTorConfig.LoadConfig(runType);

            mInstructionTxt = TaldeTorConfig.GetInstructionTxt(language);

            // Without a network connection the update ends at once with NONET, and no server
            // request is made.
            if(Application.internetReachability == NetworkReachability.NotReachable)
            {
                mOnUpdateFinish.InvokeGracefully(UpdateStatus.NONET, "没有网络");
                return;
            }
            mServerInfo.CheckServerInfo(mConfigInfo.serverUrl, mConfigInfo.gameId, mConfigInfo.key, OnCheckServerInfo);
        }

        void OnCheckServerInfo(ServerConfigData serverConfigData)
        {


            if(serverConfigData.status == InfoResultStatus.Error)
            {
                mOnUpdateFinish.InvokeGracefully(UpdateStatus.Failed, "获取配置信息失败");
                return;
            }

            // There is nothing to do when no resource entry matches this version and no new app
            // exists.
            if(serverConfigData.curResConfig == null && !serverConfigData.hasNewAppVerson)
            {
                mOnUpdateFinish.InvokeGracefully(UpdateStatus.NoNewRes, "没有新资源");
                return;
            }

            // A new app version takes priority. Resources are checked only afterwards, when the
            // user declines or no store URL is set.
            if (serverConfigData.hasNewAppVerson)
            {
                mOnHasNewAppVersion.InvokeGracefully(serverConfigData.latestAppVersion);
                GotoUpdateAppVersion(mConfigInfo.appStoreUrl, serverConfigData);
            }
            else
            {
                GotoUpdateRes(serverConfigData);
            }
        }

        /// <summary>
        /// With a store URL, a forced update offers only one button, wired to Application.Quit.
        /// Otherwise, choosing update quits and cancelling continues with the resource update.
        /// </summary>
        void GotoUpdateAppVersion(string appStoreUrl, ServerConfigData serverConfigData)
        {
            if (!string.IsNullOrEmpty(appStoreUrl))
            {
                if (serverConfigData.forceUpdate)
                {
                    PTUniInterface.ShowNewAppVersionInAppStoreForeceUpdate(appStoreUrl, mInstructionTxt.strHasNewVersion, mInstructionTxt.strUpdate, Application.Quit);
                }
                else
                {
                    PTUniInterface.ShowNewAppVersionInAppStore(appStoreUrl, mInstructionTxt.strHasNewVersion, mInstructionTxt.strUpdate, mInstructionTxt.strCancle, OnSelectUpdateApp, () =>
                    {
                        GotoUpdateRes(serverConfigData);
                    });
                }
            }
            else
            {
                GotoUpdateRes(serverConfigData);
            }
        }

        void GotoUpdateRes(ServerConfigData serverConfigData)
        {
            if (serverConfigData.curResConfig == null)
            {
                mOnUpdateFinish.InvokeGracefully(UpdateStatus.NoNewRes, "没有新资源");
                return;
            }
            mResUpdate.StartResUdate(serverConfigData.resUrl, OnResUpdateCallback);
        }

        public void StartDownloadRes()
        {
            mResUpdate.StartDownLoadRes();
        }

        /// <summary>
        /// Routes PTResUpdate reports. ReadyToDown gives the count and size in megabytes, and
        /// FinishOneItem gives the count and bytes. Every other status, including StartDownloadRes
        /// and FinishDownloadRes before Success, goes to updateFinish, so that callback can fire
        /// more than once per run.
        /// </summary>
        void OnResUpdateCallback(ResUpdateData resUpdateData)
        {
            switch (resUpdateData.status)
            {
                case UpdateStatus.FinishOneItem:
                    mOnFinishedOneItem.InvokeGracefully(resUpdateData.finishedCount, resUpdateData.finishedSize);
                    break;

                case UpdateStatus.ReadyToDown:
                    mOnReadyToDownload.InvokeGracefully(resUpdateData.totalCount, resUpdateData.totalSize);
                    break;

                default:
                    mOnUpdateFinish.InvokeGracefully(resUpdateData.status, resUpdateData.msg);
                    break;
            }
        }

        void OnSelectUpdateApp()
        {
            Application.Quit();
        }

        /// <summary>
        /// Reads resversion from the local resconfig.json, running the coroutine on
        /// PTUGame.Instance rather than on this component. When the content is null, the callback
        /// is never called.
        /// </summary>
        public void GetLocalResVersion(System.Action<string> callback)
        {
            string url = Util.GetLocalConfigPath();

            PTUGame.Instance.StartCoroutine(Util.GetTextWWW(url, 3.0f, (string content) =>
            {
                if (content != null)
                {
                    ABConfig localConfig = JsonUtility.FromJson<ABConfig>(content);
                    if (callback != null)
                    {
                        callback(localConfig.resversion);
                    }
                }
            }));
        }
    }
}
