/*
 * Downloads a URL to a local file with HttpWebRequest, copying the response in 1024-byte reads and
 * checking the cancel flag on the passed TaskCommand before and during the copy. The first
 * overload upgrades http to https, reports progress through a callback and checks the saved file's
 * MD5 against the expected one. On an exception it sleeps two seconds and calls itself again,
 * falling back to plain http once its retry count runs out. The second overload does a single
 * plain copy, optionally asking for gzip or deflate, and turns any exception into a failed
 * APIResult with result code 3.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Privonex.qh360api.Common;
using Newtonsoft.Json;
using System.Net;
using Pro.Common;

namespace Editor.Domain.Common
{
    /// <summary>
    /// Describes the file to fetch: filePath is the URL and fileMd5 the expected hash that the
    /// first DownloadFile compares with the saved file.
    /// </summary>
    public class DownloadFileInfo
    {
        public string fileMd5;
        public string filePath;
        public string fileSize;
    }
    /// <summary>
    /// Progress handed to the callback: the file being fetched and the bytes written so far.
    /// </summary>
    public class DownloadCallbackInfo
    {
        public DownloadFileInfo FileInfo;
        public long DownloadByteSize;
    }
    public class DownloadFileHelper
    {
        /// <summary>
        /// 下载状态为强制执行
        /// </summary>
        public  static APIResult DownloadFile(TaskCommand aCommand,string aTitle, DownloadFileInfo aFileInfo,
            string aSavePath, bool aUseGzip, Action<string, DownloadCallbackInfo> aCallBack = null,bool IsFirst = true,int trytime = 0)
        {
            // IsFirst and trytime drive the retries: while IsFirst is true an http URL is moved to
            // https, and each caught exception lowers trytime; once that reaches zero or below,
            // IsFirst turns false, so the next call uses filePath unchanged and its failure is
            // returned instead of retried. With trytime 3 that is up to three https attempts, then
            // one on the original URL; with the default 0 it is one https attempt, then one on the
            // original URL.
            var aDownFile = aFileInfo.filePath;
            var fileMd5 = aFileInfo.fileMd5;

            // aTitleTip only labels the log message on an MD5 mismatch with the scheme that was
            // tried.
            var aTitleTip = "http://";
            if (IsFirst && aDownFile.StartsWith("http://"))
            {
                aDownFile = aDownFile.Replace("http://", "https://");
                aTitleTip = "https://";
            }

            var rsTwo = new APIResult();
            HttpWebRequest request = null;
            try
            {

                // A null command counts as cancelled here, so callers must pass one for the
                // download to start; the second overload treats null as never cancelled.
                if (aCommand == null || aCommand.IsCancel)
                {
                    rsTwo.status = ResultStatus.failure;
                    return rsTwo;
                }

                long totalDownloadedByte = 0;

                request = (HttpWebRequest)WebRequest.Create(aDownFile);
                request.Method = "GET";
                request.KeepAlive = true;
                request.UserAgent = "JQK_PC_V3.11.0.5";
                request.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,image/webp,image/apng,*/*;q=0.8";

                request.Headers.Set(HttpRequestHeader.AcceptEncoding, "zh-CN,en-US;q=0.8");
                request.IfModifiedSince = new DateTime(2018, 8, 29, 11, 48, 22, DateTimeKind.Utc);
                

                // GetResponse throws on network errors and failure status codes, which sends
                // control to the catch block and its retry path.
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    var iTotalBytes = response.ContentLength;
                    using (var inputStream = response.GetResponseStream())
                    {
                        // FileMode.Create truncates any existing file at aSavePath, so each retry
                        // starts the file from empty.
                        using (var outPutStream = new System.IO.FileStream(aSavePath, System.IO.FileMode.Create))
                        {
                            Byte[] buffer = new byte[1024];
                            int len = 0;
                            len = inputStream.Read(buffer, 0, buffer.Length);
                            var i = 0;
                            // Each pass writes the bytes already read and then reads the next
                            // block, so the loop ends when Read returns 0 at the end of the
                            // stream.
                            while (len > 0)
                            {
                                if (aCommand == null || aCommand.IsCancel)
                                {
                                    rsTwo.status = ResultStatus.failure;
                                    break;
                                }

                                outPutStream.Write(buffer, 0, len);
                                totalDownloadedByte = totalDownloadedByte + len;
                                len = inputStream.Read(buffer, 0, buffer.Length);

                                i++;
                                // Progress fires every 100 reads, so with full 1024-byte reads
                                // that is about every 102400 bytes; i counts reads, not bytes.
                                if (i % 100 == 0 && aCallBack != null)
                                {
                                    DownloadCallbackInfo info = new DownloadCallbackInfo();
                                    info.FileInfo = aFileInfo;
                                    info.DownloadByteSize = totalDownloadedByte;
                                    aCallBack.Invoke(aTitle, info);
                                }
                            }

                            // A cancel seen inside the loop breaks out and becomes a failure here,
                            // before any final callback or hash check.
                            if (aCommand == null || aCommand.IsCancel)
                            {
                                rsTwo.status = ResultStatus.failure;
                                return rsTwo;
                            }
                            else
                            {
                                // The final callback reports the full byte count, so listeners see
                                // the end even when the read count is not a multiple of 100.
                                if (aCallBack != null)
                                {
                                    DownloadCallbackInfo info = new DownloadCallbackInfo();
                                    info.FileInfo = aFileInfo;
                                    info.DownloadByteSize = totalDownloadedByte;
                                    aCallBack.Invoke(aTitle, info);
                                }
                            }
                        }

                    }
                    response.Close();
                    // The hash is computed only after the using blocks have closed the file
                    // stream, so the finished file is what gets read.
                    var fileMd5New = MyTools.GetMD5HashFromFile(aSavePath);
                    // A mismatch fails with result code 3 but is not retried; only exceptions
                    // reach the retry path.
                    if (!fileMd5.Equals(fileMd5New))
                    {
                        Pro.Custom.Log.MyLog.Log.Print.Error(aTitleTip + "文件内容验证不通过，下载失败！");
                        rsTwo.status = ResultStatus.failure;
                        rsTwo.resultCode = 3;
                        rsTwo.failures = APIFailureHelper.GetSysFailures("没有获取到文件，请稍候重试！");
                    }
                    else
                    {
                        rsTwo.status = ResultStatus.success;
                    }
                }
                
            }
            catch (Exception ee)
            {
                // After the fallback attempt, or when IsFirst was passed as false, the exception
                // ends the download as a failure with code 3 and the request is aborted.
                if (!IsFirst)
                {

                    rsTwo.status = ResultStatus.failure;
                    rsTwo.resultCode = 3;
                    rsTwo.failures = APIFailureHelper.GetSysFailures(ee.Message);

                    if (request != null) { request.Abort();request = null; }
                    Pro.Custom.Log.MyLog.Log.Print.Error(ee);
                    return rsTwo;
                }

                trytime--;//重试3次
                if (trytime <= 0)
                {
                    IsFirst = false;
                }
                // Wait two seconds before the recursive attempt; its result replaces rsTwo and
                // becomes this call's result.
                System.Threading.Thread.Sleep(2000);
                rsTwo = DownloadFile(aCommand, aTitle, aFileInfo,
                        aSavePath, aUseGzip, aCallBack, IsFirst, trytime);
            }



            return rsTwo;
        }
        /// <summary>
        /// 下载状态为强制执行
        /// </summary>
        public static APIResult DownloadFile(TaskCommand aCommand, string aDownFile, string aSavePath, bool aUseGzip)
        {
            var rsTwo = new APIResult();
            HttpWebRequest request = null;
            try
            {
                // Here a null command is allowed and simply never cancels.
                if (aCommand != null && aCommand.IsCancel)
                {
                    rsTwo.status = ResultStatus.failure;
                    return rsTwo;
                }

                long totalDownloadedByte = 0;
                request = (HttpWebRequest)WebRequest.Create(aDownFile);
                // Setting Proxy to null sends the request directly and skips any system proxy.
                request.Proxy = null;
                if (aUseGzip)
                {
                    // With aUseGzip the server may send a gzip or deflate body;
                    // AutomaticDecompression is not set, so the saved file holds the bytes exactly
                    // as received.
                    request.Headers.Set(HttpRequestHeader.AcceptEncoding, "gzip, deflate"); 
                }

                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    var iTotalBytes = response.ContentLength;
                    using (var inputStream = response.GetResponseStream())
                    {
                        using (var outPutStream = new System.IO.FileStream(aSavePath, System.IO.FileMode.Create))
                        {
                            Byte[] buffer = new byte[1024];
                            int len = 0;
                            len = inputStream.Read(buffer, 0, buffer.Length);
                            while (len > 0)
                            {
                                if (aCommand != null && aCommand.IsCancel)
                                {
                                    rsTwo.status = ResultStatus.failure;
                                    break;
                                }
                                outPutStream.Write(buffer, 0, len);
                                len = inputStream.Read(buffer, 0, buffer.Length);
                                totalDownloadedByte = totalDownloadedByte + len;
                            }
                            // A cancel returns failure with no result code, and the partly written
                            // file stays at aSavePath.
                            if (aCommand != null && aCommand.IsCancel)
                            {
                                rsTwo.status = ResultStatus.failure;
                                return rsTwo;
                            }
                        }
                    }
                    response.Close();
                    // There is no hash check here: any copy that finishes without an exception
                    // counts as success.
                    rsTwo.status = ResultStatus.success;
                }
            }
            catch (Exception ee)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error("下载文件服务器没有返回正确的文件数据，下载失败！", ee);
                rsTwo.status = ResultStatus.failure;
                rsTwo.resultCode = 3;
                rsTwo.failures = APIFailureHelper.GetSysFailures(ee.Message);
                if (request != null) { request.Abort(); request = null; }
                Pro.Custom.Log.MyLog.Log.Print.Error(ee);
                return rsTwo;
            }
            return rsTwo;
        }

    }
}
