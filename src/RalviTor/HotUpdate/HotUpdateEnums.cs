// The hot update's enums: which server settings to use, how an update step ended, and whether the server info
// was fetched. RuntimeType also keeps the name from meaning the BCL's internal System.RuntimeType.
namespace RalviTor.HotUpdate
{
    public enum RuntimeType
    {
        DEV,
        TEST,
        ONLINE
    }

    public enum UpdateStatus
    {
        Failed,
        NONET,
        TimeOut,
        NotAvalibaleSpace,
        NoNewRes,
        DownloadSucceed,
        ReadyToDown,
        StartDownloadRes,
        FinishOneItem,
        FinishDownloadRes,
        Success
    }

    public enum InfoResultStatus
    {
        Success,
        Error
    }
}
