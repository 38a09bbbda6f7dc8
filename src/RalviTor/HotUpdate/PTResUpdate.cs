/*
 * Checks whether a remote server offers newer asset bundles than the local copy, and downloads
 * them. StartResUdate fetches the remote resconfig.json and then the local one. GetUpdateItemList
 * compares the two and reports ReadyToDown with the total count and size. The caller must then
 * call StartDownLoadRes, which downloads the listed bundles one at a time into a temporary
 * directory, each completion starting the next. After the last one, the files are copied into the
 * persistent bundle directory and the server config is saved there as the new local config.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System.IO;
using System;
using RalviTor.Core;
using RalviTor.Framework;

namespace RalviTor.HotUpdate
{
    /// <summary>
    /// Progress data passed to the update callback. One instance is reused and changed for every
    /// report, so a listener that keeps it sees later values.
    /// </summary>
    public class ResUpdateData
    {
        public UpdateStatus status;
        public float totalSize = 0; //M
        public int totalCount = 0;
        /// <summary>
        /// Running total of downloaded bytes, unlike totalSize, which is in megabytes.
        /// </summary>
        public int finishedSize = 0;
        public int finishedCount = 0;
        public string msg;
    }

    /// <summary>
    /// assetbundle的配置文件
    /// </summary>
    public class ABConfig
    {
        /// <summary>
        /// 服务端更新版本
        /// </summary>
        public string resversion;

        public List<ResItem> items;

        /// <summary>
        /// Linear search that returns the first item whose name matches exactly, or null when the
        /// list is missing, empty or has no match.
        /// </summary>
        public ResItem FindItemWithName(string name)
        {
            if (items == null || items.Count == 0)
            {
                return null;
            }

            return items.FirstOrDefault(s => s.name == name);
        }
    }

    [Serializable]
    public class ResItem
    {
        public int size = 0;
        public string name = string.Empty;
        public string path = string.Empty;
        public string hash = string.Empty;



        /// <summary>
        /// Returns true when the hashes differ, meaning this item must be downloaded; size and path
        /// play no part.
        /// </summary>
        public bool CompareVersion(ResItem item)
        {
            if (item.hash.Equals(this.hash))
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 更新资源
    /// </summary>
    public class PTResUpdate : MonoBehaviour
    {
        Action<ResUpdateData> onUpdateResCallback;

        /// <summary>
        /// Count of items done so far; DownLoadAssetBundles also uses it as the index of the next
        /// item.
        /// </summary>
        int mFinishedCount = 0;
        int mFinishedSize = 0;

        internal PTServerInfo ServerInfo;
        string mRemoteUrl = string.Empty;

        ResUpdateData mResUpdateData;

        //服务器的配置信息
        ABConfig mServerConfig;

        //本地配置信息
        ABConfig mLocalConfig;

        //需要下载的列表
        List<ResItem> mUndateItems;

        /// <summary>
        /// Keeps the base URL and callback, resets the progress data and requests resconfig.json
        /// under that URL with a three-second timeout. Nothing downloads until ReadyToDown is
        /// reported and StartDownLoadRes is called.
        /// </summary>
        public void StartResUdate(string resUrl, Action<ResUpdateData> callback)
        {

            mRemoteUrl = resUrl;
            onUpdateResCallback = callback;
            mResUpdateData = new ResUpdateData();

            //远程的配置文件
            StartCoroutine(Util.GetTextWWW(mRemoteUrl + "/resconfig.json", 3f, OnGetServerConfigCallback));


        }


        /// <summary>
        /// A null response fails the update. Otherwise the parsed server config is kept and the
        /// local config is requested next, so both are loaded before any comparison.
        /// </summary>
        void OnGetServerConfigCallback(string content)
        {
            if (content != null)
            {
                mServerConfig = JsonUtility.FromJson<ABConfig>(content);

                //本地的配置文件
                string path = Util.GetLocalConfigPath();
                StartCoroutine(Util.GetTextWWW(path, 3f, OnGetLocalConfigCallback));
            }
            else
            {
                ResUpdateCallback(UpdateStatus.Failed, "远程配置文件为空");
            }

        }

        /// <summary>
        /// Unlike the server response check, an empty string here also counts as failure.
        /// </summary>
        void OnGetLocalConfigCallback(string content)
        {
            if (!string.IsNullOrEmpty(content))
            {
                mLocalConfig = JsonUtility.FromJson<ABConfig>(content);
                GetUpdateItemList();
            }
            else
            {
                ResUpdateCallback(UpdateStatus.Failed, "本地配置文件为空");
            }
        }


        void GetUpdateItemList()
        {
            if (mUndateItems == null)
            {
                mUndateItems = new List<ResItem>();
            }
            mUndateItems.Clear();
            // resversion strings are compared as integers. Local 12 against server 13 goes on to
            // item comparison, while 13 against 13 or 14 against 13 stops with NoNewRes.
            if (int.Parse(mLocalConfig.resversion) >= int.Parse(mServerConfig.resversion))
            {
                ResUpdateCallback(UpdateStatus.NoNewRes, "没有新资源:RES_VERSOIN 一致");
                return;
            }
            // An item is queued when the local config has no entry with its name or its hash
            // differs; items found only locally are left alone.
            foreach (var item in mServerConfig.items)
            {
                var existedItem = mLocalConfig.FindItemWithName(item.name);

                if (existedItem == null)
                {
                    mUndateItems.Add(item);
                }
                else
                {
                    if (item.CompareVersion(existedItem))
                    {
                        mUndateItems.Add(item);
                    }
                }

            }

            int count = mUndateItems.Count;
            if (count == 0)
            {
                ResUpdateCallback(UpdateStatus.NoNewRes, "没有新资源");
            }
            else
            {
                int totalSize = 0;
                for (int i = 0; i < count; i++)
                {
                    totalSize += mUndateItems[i].size;
                }

                //刷新界面
                float fSize = totalSize / 1024f / 1024f;
                mResUpdateData.totalSize = fSize;
                mResUpdateData.totalCount = count;
                ResUpdateCallback(UpdateStatus.ReadyToDown, "准备更新");
            }


        }

        /// <summary>
        /// Must follow ReadyToDown, since it relies on mUndateItems being filled. Any leftover
        /// temporary directory is deleted and recreated, so files from an earlier run are not
        /// copied in.
        /// </summary>
        public void StartDownLoadRes()
        {
            string tempDataPath = Util.TempABDownloadDir;
            if (Directory.Exists(tempDataPath))
            {
                Directory.Delete(tempDataPath, true);
            }
            Directory.CreateDirectory(tempDataPath);

            ResUpdateCallback(UpdateStatus.StartDownloadRes, "StartDownloadRes");
            mFinishedCount = 0;
            mFinishedSize = 0;
            DownLoadAssetBundles();

        }


        /// <summary>
        /// 请求ab包
        /// </summary>
        void DownLoadAssetBundles()
        {

            // Downloads run in sequence: the finished count is the index of the next item, and
            // UpdateCallback calls back here until the count reaches the list size.
            int index = mFinishedCount;
            string url = mRemoteUrl + "/" + mUndateItems[index].path;

            Debug.Log("***********下载服务器上的新资源 ：" + mUndateItems[index].path + "by:" + url);
            StartCoroutine(GetAssetBundle(url, 300f, mUndateItems[index].path, UpdateCallback));
        }

        /// <summary>
        /// 更新包更新情况
        /// </summary>
        /// <param name="assetbundleName"></param>
        /// <param name="content"></param>
        void UpdateCallback(string assetbundleName, byte[] content)
        {
            string tempDataPath = Util.TempABDownloadDir;
            // The counters advance before the file is written, so the finishedCount that listeners
            // receive includes this item.
            mFinishedCount++;
            mFinishedSize += content.Length;
            if (content != null)
            {
                string tempFilePath = tempDataPath + "/" + assetbundleName;
                // An item path that resolves outside the temporary directory, e.g. through '..'
                // segments, stops the run with Failed.
                if (!IsInsideDir(tempDataPath, tempFilePath))
                {
                    ResUpdateCallback(UpdateStatus.Failed, "资源路径错误");
                    return;
                }
                if (File.Exists(tempFilePath)) File.Delete(tempFilePath);
                Directory.CreateDirectory(Path.GetDirectoryName(tempFilePath));
                File.WriteAllBytes(tempFilePath, content);

                mResUpdateData.finishedCount = mFinishedCount;
                mResUpdateData.finishedSize = mFinishedSize;
                ResUpdateCallback(UpdateStatus.FinishOneItem, tempFilePath);
            }

            if (mFinishedCount >= mUndateItems.Count)
            {
                // Order on completion: copy into the persistent directory with overwrite, remove
                // the temporary directory, then save the server config as the local resconfig.json
                // so the next comparison treats these bundles as current.
                string path = Util.PersistenceABDir;
                //先复制到数据目录
                DirectoryCopy(tempDataPath, path, true, true);

                if (Directory.Exists(tempDataPath))
                {
                    Directory.Delete(tempDataPath, true);
                }
                //进度为100%的时候，跟新配置文件
                string strData = JsonUtility.ToJson(mServerConfig);
                File.WriteAllText(path + "/resconfig.json", strData);

                ResUpdateCallback(UpdateStatus.FinishDownloadRes, "FinishDownloadRes");
                ResUpdateCallback(UpdateStatus.Success, "yeah,更新成功了");

            }
            else
            {
                DownLoadAssetBundles();
            }

        }

        /// <summary>
        /// Both paths are made absolute, and the base gets exactly one trailing separator. With
        /// base /tmp/ab, the file /tmp/ab/x passes, /tmp/ab/../x resolves to /tmp/x and fails, and
        /// /tmp/abc/x also fails.
        /// </summary>
        private static bool IsInsideDir(string baseDir, string filePath)
        {
            string basePath = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(filePath);
            return fullPath.StartsWith(basePath, StringComparison.Ordinal);
        }

        /// <summary>
        /// Copies the source directory's files into the destination, creating it if needed, then
        /// recurses into each subdirectory by name when copySubDirs is set. Existing files are
        /// replaced only when enableOverWrite is true.
        /// </summary>
        static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs, bool enableOverWrite)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }


            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                file.CopyTo(temppath, enableOverWrite);
            }


            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs, enableOverWrite);
                }
            }
        }

        /// <summary>
        /// 请求AB包
        /// </summary>
        /// <param name="from">完整的url</param>
        /// <param name="timeout">超时时间</param>
        /// <param name="assetBundleName">文件名字</param>
        /// <param name="callback"></param>
        IEnumerator GetAssetBundle(string from, float timeout, string assetBundleName, Action<string, byte[]> callback)
        {
            WWW loader = new WWW(from);
            float duration = 0f;
            while (!loader.isDone && duration < timeout)
            {
                duration += Time.deltaTime;
                yield return 0;
            }

            if (loader.error != null)
            {
                Debug.LogWarning(loader.error);
                ResUpdateCallback(UpdateStatus.Failed, "下载出错");
            }
            else if (duration >= timeout)
            {
                ResUpdateCallback(UpdateStatus.TimeOut, "请求超时");
            }
            else
            {
                if (loader.text != null && callback != null)
                {
                    callback(assetBundleName, loader.bytes);

                }
            }

            if (loader != null)
            {
                loader.Dispose();
                loader = null;
            }
        }

        /// <summary>
        /// Writes the status and message into the shared data object before invoking the listener,
        /// so each report overwrites the one before it.
        /// </summary>
        void ResUpdateCallback(UpdateStatus status, string msg)
        {
            mResUpdateData.status = status;
            mResUpdateData.msg = msg;
            onUpdateResCallback.InvokeGracefully(mResUpdateData);
        }
    }
}
