namespace Privonex.BaiduBosSdk.Util
{
    /// <summary>
    /// Settings of the object storage service that the SDK talks to.
    /// </summary>
    public static class AuthUtil
    {
        /// <summary>Content-type prefix; the file's extension completes it.</summary>
        public const string ContentTypeText = "application/";

        public const string REGION_BJ = "bj";

        /// <summary>Endpoint of the ReportClient service: a setting, pointing at this machine.</summary>
        public static string TEST_SERVER = "http://localhost/bos";
    }
}
