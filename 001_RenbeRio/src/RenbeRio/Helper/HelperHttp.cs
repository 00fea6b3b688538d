/*
 * Downloads files over HTTP and sends simple GET and POST calls, reporting each outcome as a
 * result kind plus a numeric status code. StartDownloadFileByAysnc prepares the target file and
 * folder and fixes the URL scheme. It then hands off to StreamLargeFile, which streams the body
 * with BestHTTP and appends each fragment to disk; a given hash wraps the success callback in an
 * MD5 check. DownloadFile does the same job synchronously with HttpWebRequest and returns its
 * result. StartDownload and DownloadCallback chain 1 MB range requests, keeping a resume position
 * in PlayerPrefs.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using UnityEngine;
using Eldeto.Common;
using BestHTTP;

namespace RenbeRio.Helper {

    /// <summary>
    /// http请求
    /// </summary>
    public class HelperHttp : Singleton<HelperHttp>
    {

       /// <summary>
       /// Describes one download target. The download code here reads only ClearAllSubFiles,
       /// DownloadPathFullName and DownloadPathDirectory; Url and Size appear only in ToString, and
       /// the address actually fetched is always the separate url parameter.
       /// </summary>
       public struct HttpDownloadInfo
        {
            /// <summary>
            /// 是否删除下载文件夹下所有的文件
            /// </summary>
            public bool ClearAllSubFiles;
            /// <summary>
            /// 下载文件路径
            /// </summary>
            public string DownloadPathFullName;
            /// <summary>
            /// 下载文件夹路径
            /// </summary>
            public string DownloadPathDirectory;
            /// <summary>
            /// 下载资源大小，判断手机内存是否足够
            /// </summary>
            public long Size;
            /// <summary>
            /// 下载文件的资源存储位置
            /// </summary>
            public string Url;

            /// <summary>
            /// Used by the download log lines so every field of the target appears in one message.
            /// </summary>
            public override string ToString()
            {
                return string.Format("ClearAllSubFiles: {0}, DownloadPathFullName: {1}, DownloadPathDirectory: {2}, Size: {3}, Url: {4}",
                     ClearAllSubFiles, DownloadPathFullName, DownloadPathDirectory, Size, Url);
            }
        }

       /// <summary>
       /// Starts a non-blocking streamed download of url into info.DownloadPathFullName. failCB
       /// receives an HttpDownloadResultInfo boxed as object. progressCB receives the bytes
       /// downloaded so far and the total length from the request's progress events.
       /// </summary>
       public   void StartDownloadFileByAysnc(
            HttpDownloadInfo info, 
            string url,
            Action successCB, 
            Action<object> failCB,
            string hashCode = "", Action<long, long> progressCB = null 
            )
        {
           // With no network at all the call fails at once with NoNetwork and status 9, the same
           // pair DownloadFile uses for a short file, and no file is touched.
           if( Application.internetReachability==NetworkReachability.NotReachable)
           {
               HttpDownloadResultInfo r = new HttpDownloadResultInfo();
               r.Result = HttpDownloadResult.NoNetwork;
               r.StatusCode = 9;
               if (failCB != null)
                   failCB(r);
               return;
           }
            // Any exception while preparing the folder or the URL ends in NotStartHttp and no
            // request is sent; StatusCode stays at its default of 0.
            try
            {
                // Old data must be removed first because StreamLargeFile opens the file in append
                // mode; a leftover file would get the new bytes added after its stale ones.
                // ClearAllSubFiles wipes the whole download directory instead of just this one
                // file.
                if (info.ClearAllSubFiles)
                    HelperFile.DeleteAllFilesOfDirectory(info.DownloadPathDirectory);
                else
                    HelperFile.DeleteFile(info.DownloadPathFullName);

                // DirectoryInfo is used only to get the parent of the file path, e.g. a/b/c.zip
                // gives a/b, which is created if missing so the later append can open the file.
                DirectoryInfo dir = new DirectoryInfo(info.DownloadPathFullName);
                if (dir.Parent != null && !Directory.Exists(dir.Parent.FullName))
                    Directory.CreateDirectory(dir.Parent.FullName);

                if (!url.StartsWith("http://") && !url.StartsWith("https://"))
                    url = StringUtils.Contact("http://", url);
            }
            catch (Exception e)
            {
                DebugLog.LogException("{0} :Download failure NotStartHttp", e, url);
                if (failCB != null)
                {
                    HttpDownloadResultInfo r = new HttpDownloadResultInfo() { Result = HttpDownloadResult.NotStartHttp };
                    failCB(r);
                }
                return;
            }
            // With no hash the caller's success callback is passed straight through; otherwise a
            // wrapper runs once streaming has finished.
            Action onStreamed = successCB;
            if (!string.IsNullOrEmpty(hashCode))
            {
                // The wrapper hashes the finished file with MD5 and compares it to hashCode as an
                // exact string, so hashCode must be in the same form HashFile returns. A mismatch
                // reports MD5Fail with status 2 and successCB is not called.
                onStreamed = () =>
                {
                    //MD5校验
                    if (HelperFile.HashFile(info.DownloadPathFullName, HelperFile.HashAlgorithm.Md5) != hashCode)
                    {
                        DebugLog.LogErr("Md5 校验失败");
                        if (failCB != null)
                        {
                            HttpDownloadResultInfo r = new HttpDownloadResultInfo();
                            r.Result = HttpDownloadResult.MD5Fail;
                            r.StatusCode = 2;
                            failCB(r);
                        }
                        return;
                    }
                    if (successCB != null)
                        successCB();
                };
            }
            // Streaming always starts at offset 0 from here, because downloadProgress keeps its
            // default.
            StreamLargeFile(info, url, onStreamed, failCB,progressCB);
        }

        /// <summary>
        /// Sends a streaming BestHTTP GET and appends the received fragments to the target file
        /// from the request callback. The callback can run many times in the Processing state and
        /// then once in a final state. A non-zero downloadProgress asks the server to start at that
        /// byte offset.
        /// </summary>
        private void  StreamLargeFile(HttpDownloadInfo info, string url,
            Action successCB, Action<object> failCB, Action<long, long> progressCB,
            int downloadProgress=0)
        {
            var uri = new Uri(url);
             DebugLog.Log( "DownLoadFile : path:{0}, url:{1},Uri:{2},host:{3},", info.ToString(), url,uri,uri.Host ,uri.Port);
            HTTPRequest request = null;
            bool writeFailed = false;
            // This callback is the single place where results are reported. Processing writes the
            // fragments received so far, Finished writes the rest and reports success or an HTTP
            // error, and any other state goes to DownloadFail.
            request = new HTTPRequest(new Uri(url),  (req, resp) =>
                    {
                        // After a failed write has been reported, later callbacks for this
                        // request, including the one caused by the abort below, return here so
                        // failCB is not called a second time.
                        if (writeFailed)
                            return;
                        switch (req.State)
                        {
                            // The request is currently processed. With StreamFragments we can process the so far downloaded bytes.
                            case HTTPRequestStates.Processing:
                                // Takes the fragments not yet handed over, so each is appended
                                // once. A write error aborts the request and reports Exception
                                // with status 10001.
                                if (!TryProcessFragments(resp.GetStreamedFragments(),info.DownloadPathFullName))
                                {
                                    writeFailed = true;
                                    request =null;
                                    req.Abort();
                                    if (failCB != null)
                                        failCB(new HttpDownloadResultInfo() { Result = HttpDownloadResult.Exception, StatusCode = 10001 });
                                }
                                break;

                            // The request finished without any problem.
                            case HTTPRequestStates.Finished:
                                // Even a successful finish may still carry trailing fragments, so
                                // they are written before success is decided.
                                if (resp.IsSuccess)
                                {
                                    // Process the last fragments
                                    if (!TryProcessFragments(resp.GetStreamedFragments(),info.DownloadPathFullName))
                                    {
                                        writeFailed = true;
                                        request =null;
                                        if (failCB != null)
                                            failCB(new HttpDownloadResultInfo() { Result = HttpDownloadResult.Exception, StatusCode = 10001 });
                                        break;
                                    }

                                    // To be sure here is a check for it.
                                    if (resp.IsStreamingFinished)
                                    {
                                        DebugLog.Log("Streaming finished! {0}",url);
                                        request =null;
                                        if (successCB != null)
                                            successCB();
                                    }
                                    else
                                        DebugLog.LogWar("HTTPRequestStates is Finished,but resp.IsStreamingFinished is Processing");
                                }
                                else
                                {
                                    request =null;
                                    DownloadFail(req, resp, failCB);
                                }
                                break;

                            // Default case
                            default:
                                request =null;
                                DownloadFail(req, resp, failCB);
                                break;
                        }
                        
                    });

            try
            {
                // A non-zero offset sends a Range header from that byte onward so the server can
                // resume; 0 asks for the whole file.
                if(downloadProgress!=0)
                    request.SetRangeHeader(downloadProgress);
                // Caching is disabled so the bytes come from the server rather than from a stored
                // copy.
                request.DisableCache = true;
                // Streaming delivers the body in fragments of 1*1024*1024 = 1048576 bytes instead
                // of holding it whole in memory; each batch is written on the next Processing
                // callback.
                request.UseStreaming = true;

                // This is the default value, you can play with this to set a desired fragmentation level.
                request.StreamFragmentSize = 1*1024*1024; // 1 megabyte
                // The connection must open within 10 seconds and the whole transfer must finish
                // within 300 seconds. Past either limit the request ends in ConnectionTimedOut or
                // TimedOut, which DownloadFail reports.
                request.ConnectTimeout = TimeSpan.FromSeconds(10);
                request.Timeout = TimeSpan.FromSeconds(300);
                // Progress is forwarded as (downloaded bytes, total length), and only when a
                // progress callback was given.
                request.OnProgress = (requester, hasdownloaded, length) =>
                {
                    if(progressCB!=null)
                        progressCB(hasdownloaded, length);
                };
                request.Send();
            }
            catch (Exception e)
            {
                request =null;
                DebugLog.LogException("{0} :Download failure 2  ", e, url);
            }
        }


        /// <summary>
        /// Turns a failed request into an HttpDownloadResultInfo and passes it to failCB. A 404
        /// response takes precedence over the request state and gives WebNotFound/404. Otherwise
        /// Finished gives WebException with the server's status, and Error gives WebException with
        /// the response status, or the state number if there is no response. Aborted,
        /// ConnectionTimedOut and TimedOut store the state number as StatusCode. Any other state
        /// leaves the result null, and nothing is reported.
        /// </summary>
        private void DownloadFail(HTTPRequest req, HTTPResponse resp, Action<object> failCB)
        {
            // Kept nullable so that a state without a case is told apart from a filled result.
            HttpDownloadResultInfo? downloadResult=null;
            if(resp!=null&& resp.StatusCode == 404)
            {
                DebugLog.LogErr("Processing the request Timed Out!");
                HttpDownloadResultInfo r = new HttpDownloadResultInfo();
                r.Result = HttpDownloadResult.WebNotFound;
                r.StatusCode = 404;
                downloadResult = r;
            }else{

                switch (req.State)
                {
                    // The request finished without any problem.
                    case HTTPRequestStates.Finished:
                        {
                            DebugLog.LogErr("Request finished Successfully, but the server sent an error. Status Code: {0}-{1} Message: {2}", resp.StatusCode,  resp.Message, resp.DataAsText);
                            HttpDownloadResultInfo r = new HttpDownloadResultInfo();
                            r.Result = HttpDownloadResult.WebException;
                            r.StatusCode = resp.StatusCode;
                            downloadResult = r;
                        }
                        break;

                    // The request finished with an unexpected error. The request's Exception property may contain more info about the error.
                    case HTTPRequestStates.Error:
                        {
                            DebugLog.LogErr("Request Finished with Error! {0}",
                                req.Exception != null ?  (req.Exception.Message + "\n" + req.Exception.StackTrace) : "No Exception");
                            // With no response there is no HTTP code, so the numeric value of
                            // req.State is stored as the status code.
                            int statusCode = 0;
                            if (resp != null)
                                statusCode = resp.StatusCode;
                            else
                                statusCode = (int)req.State;
                            HttpDownloadResultInfo r = new HttpDownloadResultInfo();
                            r.Result = HttpDownloadResult.WebException;
                            r.StatusCode = (int)statusCode;
                            downloadResult = r;
                        }
                        break;
                        
                    // The request aborted, initiated by the user.
                    case HTTPRequestStates.Aborted:
                        {
                            DebugLog.LogErr("Request Aborted!");
                            HttpDownloadResultInfo r = new HttpDownloadResultInfo();
                            r.Result = HttpDownloadResult.WebException;
                            r.StatusCode = (int)req.State;
                            downloadResult = r;
                        }
                        break;

                    // Connecting to the server is timed out.
                    case HTTPRequestStates.ConnectionTimedOut:
                        {
                            DebugLog.LogErr("Connection Timed Out!");
                            HttpDownloadResultInfo r = new HttpDownloadResultInfo();
                            r.Result = HttpDownloadResult.ConnectionTimeOut;
                            r.StatusCode = (int)req.State;
                            downloadResult = r;
                        }
                        break;

                    // The request didn't finished in the given time.
                    case HTTPRequestStates.TimedOut:
                        {
                            DebugLog.LogErr("Processing the request Timed Out!");
                            HttpDownloadResultInfo r = new HttpDownloadResultInfo();
                            r.Result = HttpDownloadResult.TimeOut;
                            r.StatusCode = (int)req.State;
                            downloadResult = r;
                        }
                        break;
                }
            }
            // failCB is invoked only when one of the cases above filled a result.
            if (downloadResult != null && failCB!=null)
                failCB(downloadResult);
        }

        /// <summary>
        /// Appends every fragment, in list order, to the end of the file, creating the file if
        /// absent. A null or empty list writes nothing and does not open the file. Any I/O error is
        /// logged and rethrown so TryProcessFragments can report it.
        /// </summary>
        private void ProcessFragments(System.Collections.Generic.List<byte[]> fragments,string downloadPathFullName)
        {
            try
            {
                if (fragments != null && fragments.Count > 0)
                {
                    using (FileStream fs = new FileStream(downloadPathFullName, FileMode.Append))
                    {
                        for (int i = 0; i < fragments.Count; ++i)
                        {
                            fs.Write(fragments[i], 0, fragments[i].Length);
                        }

                        fs.Close();
                    }
                }
            }
            catch (System.Exception e)
            {
                DebugLog.LogException(" ProcessFragments exp  ", e);
                throw;
            }
        }

        /// <summary>
        /// Converts an exception from ProcessFragments into false, so the request callback can
        /// abort and report the failure without throwing.
        /// </summary>
        private bool TryProcessFragments(System.Collections.Generic.List<byte[]> fragments, string downloadPathFullName)
        {
            try
            {
                ProcessFragments(fragments, downloadPathFullName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 下载文件(同步下载)
        /// </summary>
        /// <param name="info"></param>
        /// <param name="url"></param>
        /// <param name="hashCode">文件的hash码</param>
        /// <returns></returns>
        public  HttpDownloadResultInfo DownloadFile(HttpDownloadInfo info, string url, Action<long, long> progressCB = null, string hashCode = "")
        {
            // Blocks the caller until the whole body is read and overwrites the target with
            // FileMode.Create instead of deleting it first. Outcomes: Success/0; NoNetwork/9 when
            // fewer bytes than Content-Length were written; WebNotFound, TimeOut or WebException
            // for a WebException; Exception/10001 for anything else; MD5Fail/2 when a given hash
            // does not match. progressCB is queued to the main thread through AsyncModel.
            DebugLog.Log( "DownLoadFile : path:{0}, url:{1}, hashcode:{2}", info.ToString(), url, hashCode);
            HttpDownloadResultInfo result = new HttpDownloadResultInfo();
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            Stream stream_reader = null;
            Stream stream_writer = null;
            // updateTime marks the last progress report; current is refreshed on each read to
            // measure the gap.
            DateTime updateTime = DateTime.Now;
            DateTime current = DateTime.Now;
            try
            {
                // Raises the process-wide limit on concurrent connections per endpoint to 200.
                // This affects every HttpWebRequest in the process, not only this one.
                ServicePointManager.DefaultConnectionLimit = 200;
                GC.Collect();

                request = WebRequest.Create(url) as HttpWebRequest;

                //超时
                request.Timeout = 30000; //<strong><span style="color:#FF3366">写上最大的等待时间</span></strong>
                // The wait for the response (Timeout, set above) and each stream read or write
                // (ReadWriteTimeout) are both limited to 30,000 ms, that is 30 seconds.
                request.ReadWriteTimeout = 30000;//写文件超时时间
                //不使用keep-alive特性
                request.KeepAlive = false;
                //代理
                request.Proxy = null;
                // Idle connections of this service point close after 5 seconds; with KeepAlive off
                // as well, the connection is not kept for reuse.
                request.ServicePoint.MaxIdleTime = 5000;
                // GetResponse throws a WebException for an error status such as 404 before
                // response is assigned, so the catch block then sees response as null.
                response = request.GetResponse() as HttpWebResponse;

                // ContentLength is -1 when the server sends no length; in that case the short-body
                // check below is never true.
                long totalLength = response.ContentLength;
                long totalDownloadLength = totalLength;
                result.TotalSize = totalLength;
                stream_reader = response.GetResponseStream();
                stream_writer = new FileStream(info.DownloadPathFullName, FileMode.Create);
                // Copies the body in 1024-byte chunks until Read returns 0, which marks its end.
                byte[] bytes = new byte[1024];
                int length = stream_reader.Read(bytes, 0, bytes.Length);
                //写入文件
                while (length > 0)
                {
                    stream_writer.Write(bytes, 0, length);
                    length = stream_reader.Read(bytes, 0, bytes.Length);

                    if (progressCB != null)
                    {
                        // Reports at most once per 100 ms. For example, with updateTime at t=0,
                        // reads at t=50 and t=90 report nothing, and a read at t=120 reports and
                        // moves updateTime to 120.
                        current = DateTime.Now;
                        //每隔100毫秒更新一次
                        if ((current - updateTime).TotalMilliseconds > 100)
                        {
                            updateTime = current;
                            // The length is captured now, so the queued callback reports the size
                            // at this moment and not the file's later size.
                            long downloadedLength = stream_writer.Length;
                            // SubmitTaskToMainThread queues progressCB to run on the main thread
                            // rather than on the thread running this loop.
                            Singleton<AsyncModel>.Instance.SubmitTaskToMainThread(() =>
                            {
                                progressCB(downloadedLength, totalDownloadLength);
                            }, 0);
                        }
                    }
                }

                // A body shorter than Content-Length, e.g. 700 of 1000 bytes, is returned as
                // NoNetwork/9 without the hash check.
                if (stream_writer.Length < totalLength)
                {
                    result.Result = HttpDownloadResult.NoNetwork;
                    result.StatusCode = 9;
                    DebugLog.Log("文件下载失败,已下载 ：{0}，总大小 ： {1}", stream_writer.Length, totalLength);
                    return result;
                }

                DebugLog.Log("文件下载完成,路径:{0}", info.DownloadPathFullName);
                

            }
            catch (Exception ex)
            {
                // WebExceptions are mapped to specific result kinds; every other exception falls
                // through to Exception/10001.
                if (ex is WebException)
                {
                    DebugLog.LogErr("WebException : {0},{1}", ex.Message, ex.ToString());
                    if (response != null)
                    {
                        switch (response.StatusCode)
                        {
                            case System.Net.HttpStatusCode.NotFound:
                                result.Result = HttpDownloadResult.WebNotFound;
                                result.StatusCode = 404;
                                return result;
                            case System.Net.HttpStatusCode.RequestTimeout:
                                result.Result = HttpDownloadResult.TimeOut;
                                result.StatusCode = 408;
                                return result;
                        }

                        result.Result = HttpDownloadResult.WebException;
                        result.StatusCode = (int)response.StatusCode;
                        return result;
                    }
                    else
                    {
                        //自定义错误码
                        if (ex.Message.Contains("timed out"))
                        {
                            // Without a response, the kind is read from the exception text. A
                            // message containing "timed out" gives TimeOut/10004, "(404) Not
                            // Found" gives WebNotFound/10003, and anything else gives
                            // WebException/10002. These 1000x codes mark results that carry no
                            // HTTP status.
                            result.Result = HttpDownloadResult.TimeOut;
                            result.StatusCode = 10004;
                            return result;
                        }
                        if (ex.Message.Contains("(404) Not Found"))
                        {
                            result.Result = HttpDownloadResult.WebNotFound;
                            result.StatusCode = 10003;
                            return result;
                        }
                  
                        result.Result = HttpDownloadResult.WebException;
                        result.StatusCode = 10002;
                        return result;
                      
                    }
                }

                DebugLog.LogException("{0} :Download failure ",ex, url);
                result.Result = HttpDownloadResult.Exception;
                result.StatusCode = 10001;
                return result;
            }
            finally
            {
                // Runs on every path, including the early returns. The writer is closed here,
                // before the MD5 check below reads the file.
                if (stream_writer != null)
                    stream_writer.Close();
                if (stream_reader != null)
                    stream_reader.Close();
                if (response != null)
                    response.Close();
                if (request != null)
                    request.Abort();
                request = null;
                stream_reader = null;
                GC.Collect();
            }

            //MD5校验
            if (!string.IsNullOrEmpty(hashCode))
            {
                // The hash is taken only after the finally block has closed the file, so it covers
                // the full written content.
                if (HelperFile.HashFile(info.DownloadPathFullName, HelperFile.HashAlgorithm.Md5) != hashCode)
                {
                    DebugLog.LogErr("Md5 校验失败");
                    result.Result = HttpDownloadResult.MD5Fail;
                    result.StatusCode = 2;
                    return result;
                }
            }

            result.Result = HttpDownloadResult.Success;
            result.StatusCode = 0;
            return result;
        }

        /// <summary>
        /// Posts jsonArgs as a UTF-8 body and returns the response body on success. On a
        /// WebException the returned string is a number instead: the HTTP status if the server
        /// answered, e.g. "500", otherwise the WebExceptionStatus value. head chooses the
        /// Content-Type while Accept is always JSON. Exceptions other than WebException reach the
        /// caller.
        /// </summary>
        public string HttpPostService(String serviceUrl, String jsonArgs, out EM_HttpResult result, EM_HttpPostHead head = EM_HttpPostHead.Json)
        {
            result = EM_HttpResult.None;
            // A null or empty URL returns an empty string with UrlIsNull before any request is
            // created.
            if (string.IsNullOrEmpty(serviceUrl))
            {
                result = EM_HttpResult.UrlIsNull;
                return string.Empty;
            }
            string output= string.Empty;
            try
            {
                HttpWebRequest request = WebRequest.Create(serviceUrl) as HttpWebRequest;
                // WebRequest.Create returns a non-HTTP request type for other schemes such as
                // file:, and the as-cast turns that into null.
                if (request == null)
                {
                    result = EM_HttpResult.RequestNull;
                    return string.Empty;
                }
                request.Method = "POST";

                if (head == EM_HttpPostHead.Json)
                {
                    request.ContentType = "application/json";
                    request.Accept = "application/json";
                }
                else
                {
                    request.ContentType = "application/x-www-form-urlencoded";
                    request.Accept = "application/json";
                }
           
                request.Timeout = 10000;//<strong><span style="color:#FF3366">写上最大的等待时间</span></strong>
                request.ReadWriteTimeout = 10000;//写文件超时时间

                request.KeepAlive = false;

                byte[] data = Encoding.UTF8.GetBytes(jsonArgs);
                // ContentLength must be set to the byte count before the request stream is opened.
                // For "é" that is 2 UTF-8 bytes, not 1 character.
                request.ContentLength = data.Length;
                using (Stream str = request.GetRequestStream())
                {

                    str.Write(data, 0, data.Length);
                    str.Flush();
                    str.Close();
                }
                using (HttpWebResponse mResponse = request.GetResponse() as HttpWebResponse)
                {
                    if (mResponse == null)
                    {
                        result = EM_HttpResult.ResponseNull;
                        return string.Empty;
                    }
                    // output holds the status code as text until the body is read, so a missing
                    // stream returns e.g. "200" with ResponseStreamNull.
                    output = ((int)mResponse.StatusCode).ToString();

                    Stream mStream = mResponse.GetResponseStream();
                    if (mStream == null)
                    {
                        result = EM_HttpResult.ResponseStreamNull;
                        return output;
                    }
                    StreamReader responseReader = new StreamReader(mStream, Encoding.UTF8);
                    output = responseReader.ReadToEnd();
                    responseReader.Close();
                    mResponse.Close();
                }

                result = EM_HttpResult.Success;
                return output;
            }
            catch (WebException ex)
            {
                result = EM_HttpResult.Exception;
                // An HTTP error status raises a WebException that carries the response. Its status
                // code, e.g. "404", replaces the WebExceptionStatus number in the returned string,
                // and the error body is read only for the log.
                HttpWebResponse ExResponse = ex.Response as HttpWebResponse;
                output = ((int)ex.Status).ToString();
                if (ExResponse != null)
                {
                    StreamReader reader = new StreamReader(ExResponse.GetResponseStream(), Encoding.UTF8);
                    DebugLog.LogException("HTTPPostService Fail:Status = {0}, message = {1}", ex,
                        ex.Status, reader.ReadToEnd());
                    output = ((int)ExResponse.StatusCode).ToString();
                }
                else
                    DebugLog.LogException("HTTPPostService Fail:Status = {0}, message = {1}", ex,
                        ex.Status, ex.Message);
                return output;
            }
        }

        /// <summary>
        /// Follows the same flow and result rules as HttpPostService, but sends a GET with form
        /// Content-Type and 20-second timeouts.
        /// </summary>
        public string HttpGetService(String serviceUrl, String jsonArgs, out EM_HttpResult result)
        {
            result = EM_HttpResult.None;
            if (string.IsNullOrEmpty(serviceUrl))
            {
                result = EM_HttpResult.UrlIsNull;
                return string.Empty;
            }

            string output = string.Empty;
            try
            {
                HttpWebRequest request = WebRequest.Create(serviceUrl) as HttpWebRequest;
                if (request == null)
                {
                    result = EM_HttpResult.RequestNull;
                    return string.Empty;
                }
                request.Method = "GET";
                request.ContentType = "application/x-www-form-urlencoded";
                request.Accept = "application/json";
                request.Timeout = 20000;//<strong><span style="color:#FF3366">写上最大的等待时间</span></strong>
                request.ReadWriteTimeout = 20000;//写文件超时时间

                request.KeepAlive = false;

                byte[] data = Encoding.UTF8.GetBytes(jsonArgs);
                if (request.Method != "GET")
                {
                    request.ContentLength = data.Length;
                    using (Stream str = request.GetRequestStream())
                    {

                        str.Write(data, 0, data.Length);
                        str.Flush();
                        str.Close();
                    }
                }
                using (HttpWebResponse mResponse = request.GetResponse() as HttpWebResponse)
                {
                    if (mResponse == null)
                    {
                        result = EM_HttpResult.ResponseNull;
                        return string.Empty;
                    }
                    output = ((int)mResponse.StatusCode).ToString();

                    Stream mStream = mResponse.GetResponseStream();
                    if (mStream == null)
                    {
                        result = EM_HttpResult.ResponseStreamNull;
                        return output;
                    }
                    StreamReader responseReader = new StreamReader(mStream, Encoding.UTF8);
                    output = responseReader.ReadToEnd();
                    responseReader.Close();
                    mResponse.Close();
                }

                result = EM_HttpResult.Success;
                return output;
            }
            catch (WebException ex)
            {
                result = EM_HttpResult.Exception;
                HttpWebResponse ExResponse = ex.Response as HttpWebResponse;
                output = ((int)ex.Status).ToString();
                if (ExResponse != null)
                {
                    StreamReader reader = new StreamReader(ExResponse.GetResponseStream(), Encoding.UTF8);
                    DebugLog.LogException("HTTPGetService Fail:Status = {0}, message = {1}", ex,
                        ex.Status, reader.ReadToEnd());
                    output = ((int)ExResponse.StatusCode).ToString();
                }
                else
                    DebugLog.LogException("HTTPGetService Fail:Status = {0}, message = {1}", ex,
                        ex.Status, ex.Message);
                return output;
            }
        }

        /// <summary>
        /// Begins a resumable chunked download with a HEAD request. Its Range runs from the saved
        /// position to 1048576 past it, e.g. bytes=0-1048576 when nothing was saved. A 416, a plain
        /// 200 or accept-ranges: none only logs and stops, as does a null response. Any other
        /// answer starts the chain in DownloadCallback.
        /// </summary>
        private void StartDownload(string url)
        {
            HTTPRequest request = new HTTPRequest(new Uri(url),HTTPMethods.Head, (req,resp)=>
            {
                if (resp == null)
                    {
                        DebugLog.LogErr("Response null. Server unreachable? Try again later.");
                    }
                    else if (resp.StatusCode == 416 /*Requested Range Not Satisfiable*/)
                    {
                        DebugLog.LogErr("Requested range not satisfiable");
                    }
                    else if (resp.StatusCode == 200 /*OK*/)
                    {
                        DebugLog.LogErr("Partial content doesn't supported by the server, content can be downloaded as a whole.");
                    }
                    else if (resp.HasHeaderWithValue("accept-ranges", "none"))
                    {
                        DebugLog.LogErr("Server doesn't supports the 'Range' header! The file can't be downloaded in parts.");
                    }
                    else
                    {
                        DownloadCallback(req, resp);
                    }
            } );

            // Load last downloaded position from PlayerPrefs when the game is restarted(or reentered on mobiles)
            int lastPos = PlayerPrefs.GetInt("LastDownloadPosition", 0);

            // This chunk will put the "Range: bytes=lastPos-lastPos+1048576" header to the request. So the download will start at the last
            //  downloaded position, till we won't reach the end of the file or the chunk reaches its length (1 MB)
            request.SetRangeHeader(lastPos, lastPos + 1048576);

            // If we already have a valid cache file, we don't need the server to return 304 - Not Modified
            request.DisableCache = true;

            request.Send();
        }
        /// <summary>
        /// Handles both the HEAD answer and every chunk answer, then sends the next chunk request.
        /// The download therefore continues as a chain of callbacks until the final byte arrives. A
        /// response without a valid Content-Range stops the chain after logging.
        /// </summary>
        private void DownloadCallback(HTTPRequest request, HTTPResponse response)
        {
            if (response == null)
            {
                DebugLog.LogErr(  "Response null. Server unreachable, or connection lost? Try again later.");
                return;
            }


            // Extract our range header value from the response
            var range = response.GetRange();
            if (range == null)
            {
                DebugLog.LogErr(  "No 'Content-Range' header returned from the server!");

                return;
            }

            if (!range.IsValid)
            {
                DebugLog.LogErr(   "No valid 'Content-Range' header returned from the server!");
                return;
            }

            // If we get a partial response, we'll append the the data to our file.
            // Be sure to send an HEAD request to the server first to download the content-length of the file!
            // The method is not fail-safe, and won't download our whole file if the same file was modified on the server.
            if (request.MethodType != HTTPMethods.Head)
            {
                // Chunks are appended to downloaded.bin in the temporary cache folder. Each
                // request is sent only after the previous one is handled, so arrival order matches
                // byte order.
                string pathToFile = Path.Combine(Application.temporaryCachePath, "downloaded.bin");
                using (var fs = new FileStream(pathToFile, FileMode.Append))
                {
                    fs.Write(response.Data, 0, response.Data.Length);
                }

                // Save the last position. Next start, we will download from this position
                PlayerPrefs.SetInt("LastDownloadPosition", range.LastBytePos);

                // The position just stored is range.LastBytePos, and StartDownload reads it back
                // as the start of its range on a later run.
                DebugLog.LogWar("Download Status: {0}-{1}/{2}", range.FirstBytePos, range.LastBytePos, range.ContentLength);

                // LastBytePos == ContentLength - 1 -> we're done
                if (range.LastBytePos == range.ContentLength - 1)
                {
                    // Done when the chunk ends at the file's final byte, e.g. a ContentLength of
                    // 3000000 ends at byte 2999999.
                    DebugLog.Log("Download finished!");
                    return;
                }
            }

            // Create a new request with the next chunk
            HTTPRequest newReq = new HTTPRequest(request.Uri, HTTPMethods.Get, true, DownloadCallback);

            // After a data chunk, the next one starts one byte past its end, so a chunk 0-1048576
            // is followed by 1048577-2097153. After the HEAD answer, the first chunk starts at the
            // saved position.
            int newRangeBegin = 0;
            if( request.MethodType!= HTTPMethods.Head)
            { 
                // We will move the 'bookmark' to 1 byte past where we already downloaded.
                newRangeBegin = range.LastBytePos + 1;
            }else
            {
                newRangeBegin = PlayerPrefs.GetInt("LastDownloadPosition", 0);
            }

            // Setup its range
            newReq.SetRangeHeader(newRangeBegin, newRangeBegin + 1048576);

            newReq.DisableCache = true;
            newReq.Send();
        }
    }
}
