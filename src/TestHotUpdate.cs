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

    private void OnUpdateFinish(UpdateStatus status, string msg)
    {
        Debug.Log(status + ">>>>>>>>>>>>" + msg);
    }

    private void OnFinishedOneItem(int finishedCount, int finishedSize)
    {
        Debug.LogError("已完成个数:" + finishedCount + "  已完成字节数：" + finishedSize);
    }

    /// <summary>
    /// Both arguments are ignored, so the download starts whenever this fires.
    /// </summary>
    private void OnReadToDownlaod(int totalCount, float totalSize)
    {
        TaldeTor.Instance.StartDownloadRes();
    }

    private void OnHasNewAppVersion(string serverAppVersion)
    {

    }
}
