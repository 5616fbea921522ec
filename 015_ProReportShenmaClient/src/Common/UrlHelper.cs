namespace Pro.ReportShenmaClient.Common
{
    /// <summary>
    /// 网址
    /// </summary>
    public class UrlHelper
    {
        /// <summary>
        /// 服务协议地址 (a setting: it points at this machine)
        /// </summary>
        public static string ServicAgreementUrl = "http://127.0.0.1:5080/agreement";

        /// <summary>
        /// 服务协议
        /// </summary>
        public static string GetServicAgreementUrl()
        {
            return ServicAgreementUrl;
        }
    }
}
