using System;

namespace Pro.EditorShenmaEnterprise.Config
{
    /// <summary>
    /// 服务地址; the host is a setting (environment PRIVONEX_API_HOST), this machine by default.
    /// </summary>
    public class HttpUrlConfig
    {
        public static string ApiHost = Environment.GetEnvironmentVariable("PRIVONEX_API_HOST") ?? "http://127.0.0.1:5080";

        /// <summary>
        /// 任务状态回调
        /// </summary>
        public static string MsgTopicCallback = ApiHost + "/v1/MqServer/MsgTopicCallback";
    }
}
