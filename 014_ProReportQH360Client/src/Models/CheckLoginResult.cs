using Privonex.MainSDK.Models;

namespace Pro.ReportQH360Client.Models
{
    /// <summary>
    /// 登录检查结果
    /// </summary>
    public enum LoginResultType
    {
        Fail,
        Success,
        /// <summary>
        /// 登录的账户与要检查的账户不同
        /// </summary>
        Failed_Not_Current,
        /// <summary>
        /// 已换新的AccessToken
        /// </summary>
        Success_NewAccessToken
    }

    public class CheckLoginResult
    {
        public LoginResultType ResultType { get; set; }
        public ResGetAccList Data { get; set; }
    }
}
