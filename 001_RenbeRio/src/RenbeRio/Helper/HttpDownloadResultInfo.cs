namespace RenbeRio.Helper
{
    /// <summary>
    /// The outcome of a download: the result, a message to show, the status code and the size the
    /// server announced.
    /// </summary>
    public struct HttpDownloadResultInfo
    {
        public HttpDownloadResult Result;
        public string Info;
        public int StatusCode;
        public long TotalSize;
    }
}
