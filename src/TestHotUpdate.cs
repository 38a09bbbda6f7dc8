/*
 * Start hands four callbacks to the TaldeTor singleton; only the ready callback acts, by
 * starting the download, while the others just log or do nothing.
 */
using RalviTor.Core;
using RalviTor.HotUpdate;
using UnityEngine;
public class TestHotUpdate : MonoBehaviour
{
    private void Start()
    {
        TaldeTor.Instance.StartHotUpdate(RuntimeType.TEST, OnReadToDownlaod, OnFinishedOneItem, OnUpdateFinish, OnHasNewAppVersion, SystemLanguage.English);
    }

    private void OnUpdateFinish(UpdateStatus obj, string msg)
    {
        Debug.Log(obj + ">>>>>>>>>>>>" + msg);
    }

    private void OnFinishedOneItem(int arg1, int arg2)
    {
        Debug.LogError("已完成个数:" + arg1 + "  已完成字节数：" + arg2);
    }

    /// <summary>
    /// Both arguments are ignored, so the download starts whenever this fires.
    /// </summary>
    private void OnReadToDownlaod(int arg1, float arg2)
    {
        TaldeTor.Instance.StartDownloadRes();
    }

    private void OnHasNewAppVersion(string serverAppVersion)
    {

    }
}
