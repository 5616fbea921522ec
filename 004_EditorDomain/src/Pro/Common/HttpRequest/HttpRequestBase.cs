using System;
using System.Net.Http;
using Pro.Common.HttpRequest.Enum;

namespace Pro.Common.HttpRequest
{
    /// <summary>
    /// 请求结果：State EFinish with the bytes read, or EError
    /// </summary>
    public class WebFileResult
    {
        public EWebStatus State { get; set; }

        public byte[] Data { get; set; }

        /// <summary>Why the last try failed.</summary>
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// 请求结果：State EFinish with the response text, or EError
    /// </summary>
    public class WebHtmlResult
    {
        public EWebStatus State { get; set; }

        public string Html { get; set; }
    }

    /// <summary>
    /// HTTP 请求
    /// </summary>
    public static class HttpRequestBase
    {
        /// <summary>安全协议: the TLS version that requests use (the program's option, see AppSetting.SecurityProtocolType); Default leaves it to the system; aApply false changes nothing.</summary>
        public static void SetSecurityProtocol(Pro.Common.HttpRequest.Enum.ESecurityProtocolType aType, bool aApply)
        {
            if (!aApply) return;
            switch (aType)
            {
                case Pro.Common.HttpRequest.Enum.ESecurityProtocolType.Tls: System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls; break;
                case Pro.Common.HttpRequest.Enum.ESecurityProtocolType.Tls11: System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls11; break;
                case Pro.Common.HttpRequest.Enum.ESecurityProtocolType.Tls12: System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12; break;
                case Pro.Common.HttpRequest.Enum.ESecurityProtocolType.Tls13: System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls13; break;
                default: System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.SystemDefault; break;
            }
        }

        private static readonly HttpClient _Client = new HttpClient() { Timeout = TimeSpan.FromSeconds(30) };

        /// <summary>
        /// 下载文件：tries up to aRetryCount times (at least once)
        /// </summary>
        public static WebFileResult HttpWebRequestFile(RequestParament aParam, int aRetryCount)
        {
            WebFileResult result = new WebFileResult() { State = EWebStatus.EError };
            for (int i = 0; i < Math.Max(1, aRetryCount); i++)
            {
                try
                {
                    HttpMethod method = aParam.Method == RequestMethod.POST ? HttpMethod.Post : HttpMethod.Get;
                    using (HttpRequestMessage request = new HttpRequestMessage(method, aParam.Url))
                    using (HttpResponseMessage response = _Client.Send(request))
                    {
                        if (!response.IsSuccessStatusCode)
                        {
                            result.ErrorMessage = ((int)response.StatusCode).ToString() + " " + response.ReasonPhrase;
                            continue;
                        }
                        result.Data = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                        result.State = EWebStatus.EFinish;
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    result.ErrorMessage = ex.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// 下载文件并报告进度：WebResponse, then Output per block, then Success (EFinish) or
        /// IOError (error or aParam.IsCancle set)
        /// </summary>
        public static WebFileResult HttpWebRequestFile(RequestParament aParam, Action<RequestHandlerEvent> aHandler)
        {
            WebFileResult result = new WebFileResult() { State = EWebStatus.EError };
            bool responded = false;
            try
            {
                HttpMethod method = aParam.Method == RequestMethod.POST ? HttpMethod.Post : HttpMethod.Get;
                using (HttpRequestMessage request = new HttpRequestMessage(method, aParam.Url))
                using (HttpResponseMessage response = _Client.Send(request, HttpCompletionOption.ResponseHeadersRead))
                {
                    if (!response.IsSuccessStatusCode)
                        return result;
                    long total = response.Content.Headers.ContentLength ?? -1;
                    responded = true;
                    aHandler(new RequestHandlerEvent() { State = ERequestState.WebResponse, TotalBytes = total });
                    using (System.IO.Stream stream = response.Content.ReadAsStream())
                    {
                        byte[] buffer = new byte[8192];
                        long readed = 0;
                        int count;
                        while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            if (aParam.IsCancle)
                            {
                                aHandler(new RequestHandlerEvent() { State = ERequestState.IOError, ReadedBytes = readed, TotalBytes = total });
                                return result;
                            }
                            readed += count;
                            aHandler(new RequestHandlerEvent() { State = ERequestState.Output, CurData = buffer, Offset = count, ReadedBytes = readed, TotalBytes = total });
                        }
                        aHandler(new RequestHandlerEvent() { State = ERequestState.Success, ReadedBytes = readed, TotalBytes = total });
                        result.State = EWebStatus.Success;
                    }
                }
            }
            catch (Exception)
            {
                if (responded)
                    aHandler(new RequestHandlerEvent() { State = ERequestState.IOError });
            }
            return result;
        }

        /// <summary>
        /// 请求文本：sends Data as the body (POST) with ContentType, once. The client negotiates
        /// TLS itself, so SecurityProtocol is not applied per request.
        /// </summary>
        public static WebHtmlResult HttpWebRequestHtml(RequestParament aParam)
        {
            WebHtmlResult result = new WebHtmlResult() { State = EWebStatus.EError };
            try
            {
                HttpMethod method = aParam.Method == RequestMethod.POST ? HttpMethod.Post : HttpMethod.Get;
                using (HttpRequestMessage request = new HttpRequestMessage(method, aParam.Url))
                {
                    if (aParam.HttpwebVersion != null)
                        request.Version = aParam.HttpwebVersion;
                    request.Headers.ConnectionClose = !aParam.KeepAlive;
                    if (aParam.Data != null && method == HttpMethod.Post)
                    {
                        request.Content = new ByteArrayContent(aParam.Data);
                        if (!string.IsNullOrEmpty(aParam.ContentType))
                            request.Content.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(aParam.ContentType);
                    }
                    using (HttpResponseMessage response = _Client.Send(request))
                    {
                        result.Html = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        if (response.IsSuccessStatusCode)
                            result.State = EWebStatus.EFinish;
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }
    }
}
