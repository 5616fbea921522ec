using Privonex.MainSDK.Models;

namespace Pro.ReportShenmaClient.Manager
{
    public class LoginResult
    {
        public long Code { get; set; }
        public string Message { get; set; }
        public bool Result { get; set; }
    }

    /// <summary>
    /// 登录检查结果
    /// </summary>
    public enum LoginResultType
    {
        Error,
        Success,
        /// <summary>
        /// 登录的账户与要检查的账户不同
        /// </summary>
        InconsistentID,
        TokenRefreshed
    }

    public class CheckLoginResult
    {
        public LoginResultType ResultType { get; set; }
        public ResGetAccList Data { get; set; }
    }
}
