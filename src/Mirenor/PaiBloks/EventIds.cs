// Message ids of the app's managers and panels (SkuEvent has its own file); each set lies in the range of its owner (the manager's MgrId, or PTUIManager's ModuleId.UI).
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
    // DataCollectionManager (MgrId 27000).
    public enum DataCollectionEvent
    {
        StartLevel = 27000,
        FinishLevel,
        BeginPage,
        EndPage
    }

    // MovieInfoMgr (MgrId 30000).
    public enum MovieInfoEvent
    {
        StartGetData = 30000,
        GetAnimationData,
        GetUnBoxData,
        GetSeriesDisplayData
    }

    // GuideMgr (MgrId 36000).
    public enum GuideEvent
    {
        StartUIPlayGuide = 36000
    }

    public enum UIMaskLoadingPanelEvent
    {
        BeginCircleLoading = ModuleId.UI,
        CloseCircleLoading,
        BeginCircleCloseAmi
    }

    public enum UISKUMenuEvent
    {
        CarLoadFinish = ModuleId.UI + 10,
        OpenCarList
    }

    public enum UIPlayEvent
    {
        RefreshSku = ModuleId.UI + 20,
        RefreshSkuThemeList
    }

    // UIRefreshSkuMsg is sent with RefreshSkuData; UIPlay registers RefreshSku.
    public enum MsgId
    {
        RefreshSkuData = (int)UIPlayEvent.RefreshSku
    }

    public enum UIPlayStoryThemeEvent
    {
        HideSkuList = ModuleId.UI + 30,
        ShowSkuList,
        CompletePlay
    }

    public enum UIScanMenuEvent
    {
        OpenScan = ModuleId.UI + 40
    }

    public enum MsgDefine
    {
        Umeng_ClickImgPicker = ModuleId.UI + 50
    }
}
