/*
 * Download outcomes for HttpDownloadResultInfo.Result; Success is zero, so a default struct reads
 * Success.
 */
namespace RenbeRio.Helper
{
    public enum HttpDownloadResult
    {
        Success,
        NotStartHttp,
        NoNetwork,
        TimeOut,
        ConnectionTimeOut,
        Exception,
        MD5Fail,
        WebException,
        WebNotFound,
    }
}
