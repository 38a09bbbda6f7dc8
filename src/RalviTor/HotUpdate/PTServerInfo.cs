/*
 * Asks the update server which resource version matches this app build and whether a newer app
 * version exists, and sums up the reply in a ServerConfigData. The request is signed and sent
 * through a coroutine. The JSON response is read into the ServerResponse, ServerData and
 * ServerResConfig tree, whose field names follow the server's keys.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using RalviTor.Core;
using RalviTor.Framework;
using System.Security.Cryptography;

namespace RalviTor.HotUpdate
{
    /// <summary>
    /// Result handed to the caller. curResConfig and resUrl stay null when no resource entry
    /// matches the running app version.
    /// </summary>
    public class ServerConfigData
    {
        public InfoResultStatus status;
        public ServerResConfig curResConfig;
        public string latestAppVersion;
        public bool hasNewAppVerson;
        public bool forceUpdate;
        public string resUrl;
    }

    public class ServerResponse
    {
        public string http_code = string.Empty;
        public ServerData data;
    }
    [Serializable]
    public class ServerData
    {
        public ConfigMsg messages;
        public List<ServerResConfig> resource;
        public string name = string.Empty;
        public string game_appid = string.Empty;
        public string wd_secret_key = string.Empty;
        public string version_latest = string.Empty;
        public string ver_res_latest = string.Empty;
        public string server_resource_online = string.Empty;
        public string server_resource_online_ip = string.Empty;
        public string server_resource_local_ip = string.Empty; //未使用
    }
    [Serializable]
    public class ConfigMsg
    {
        public string start_msg = string.Empty;
        public string calculate_msg = string.Empty;
        public string qrcode_msg = string.Empty; //未使用
    }
    [Serializable]
    public class ServerResConfig
    {
        public bool force_updata = false;
        public string version_res_current = string.Empty;
        public string version_res_next = string.Empty;
        public string path_resource = string.Empty;
        public string data_custom = string.Empty;
        public string status = string.Empty;
    }

    public class PTServerInfo : MonoBehaviour
    {
        public void CheckServerInfo(string url, string gameid, string appKey, System.Action<ServerConfigData> callback)
        {
            // Dots are removed from the app version, so 1.2.3 becomes 123. This form goes into the
            // query, the signature and the match against version_res_current.
            string appVerWithoutDot = Application.version.Replace(".", string.Empty);
            // The signature is an MD5 of the query text with the key appended directly, e.g.
            // gameid=7&version_res=123 followed by the key. The key itself is not part of the
            // request URL.
            string reqSign = Util.CreateMD5Hash(string.Format("gameid={0}&version_res={1}{2}", gameid, appVerWithoutDot, appKey));
            string reqUrl = string.Format("{0}?gameid={1}&version_res={2}&sign={3}", url, gameid, appVerWithoutDot, reqSign);

            StartCoroutine(Util.GetTextWWW(reqUrl, 3.0f, (string response) =>
            {
                if (string.IsNullOrEmpty(response))
                {
                    callback.InvokeGracefully(new ServerConfigData() { status = InfoResultStatus.Error });
                }
                else
                {
                    // Status starts as Success and stays that way even when no resource entry
                    // matches.
                    ServerConfigData serverConfigData = new ServerConfigData() { status = InfoResultStatus.Success };
                    ServerResponse resResult = null;
                    try
                    {
                        resResult = JsonUtility.FromJson<ServerResponse>(response);
                    }
                    catch (ArgumentException)
                    {
                    }
                    // A body that is not the expected JSON fails like an empty one.
                    if (resResult == null || resResult.data == null || resResult.data.resource == null)
                    {
                        callback.InvokeGracefully(new ServerConfigData() { status = InfoResultStatus.Error });
                        return;
                    }
                    // The loop does not break, so if several entries match the version, the last
                    // one wins.
                    foreach (var resConfig in resResult.data.resource)
                    {
                        if (resConfig.version_res_current == appVerWithoutDot)
                        {
                            serverConfigData.curResConfig = resConfig;
                            serverConfigData.forceUpdate = resConfig.force_updata;

                            // For example, base server_resource_online, path res and version 123
                            // give base/res/version_123.
                            serverConfigData.resUrl = resResult.data.server_resource_online + "/" + resConfig.path_resource + "/version_" + resConfig.version_res_current;
                        }
                    }

                    // Only a result of 1 marks a newer app version; any other result leaves
                    // hasNewAppVerson false.
                    int compare = PTUtils.CompareVersion(Application.version, resResult.data.version_latest);
                    if (compare == 1)
                    {
                        serverConfigData.hasNewAppVerson = true;
                        serverConfigData.latestAppVersion = resResult.data.version_latest;
                    }

                    callback.InvokeGracefully(serverConfigData);

                }
            }));



        }

    }

}
