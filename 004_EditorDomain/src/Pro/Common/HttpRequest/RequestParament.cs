using Pro.Common.HttpRequest.Enum;

namespace Pro.Common.HttpRequest
{
    /// <summary>
    /// 请求参数
    /// </summary>
    public class RequestParament
    {
        public RequestParament(string aUrl, RequestMethod aMethod)
        {
            Url = aUrl;
            Method = aMethod;
        }

        public string Url { get; set; }

        public RequestMethod Method { get; set; }

        /// <summary>
        /// 主机 (null when Url is not an absolute address)
        /// </summary>
        public string HostUrl
        {
            get
            {
                System.Uri uri;
                return System.Uri.TryCreate(Url, System.UriKind.Absolute, out uri) ? uri.Host : null;
            }
        }

        /// <summary>
        /// 取消 (set while a download runs: it stops after the current block)
        /// </summary>
        public bool IsCancle { get; set; }

        public bool KeepAlive { get; set; }

        /// <summary>
        /// HTTP 版本 (null: the client's default)
        /// </summary>
        public System.Version HttpwebVersion { get; set; }

        /// <summary>
        /// SecurityProtocol is applied only when this is set
        /// </summary>
        public bool OpenSecurityProtocol { get; set; }

        public System.Net.SecurityProtocolType SecurityProtocol { get; set; }

        public string ContentType { get; set; }

        /// <summary>
        /// True: no content type is sent (a file download); the requests here send one only with a body.
        /// </summary>
        public bool disContentType { get; set; }

        /// <summary>
        /// 请求体 (sent with POST)
        /// </summary>
        public byte[] Data { get; set; }
    }
}
