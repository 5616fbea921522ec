namespace Pro.PlatformShenma
{
    /// <summary>
    /// 神马账户登录结果
    /// </summary>
    public class LoginResultModel
    {
        public long AccountID { get; set; }
        public string AccountName { get; set; }
        public string LoginName { get; set; }
        public string AccountPassword { get; set; }
        public string Token { get; set; }
        public string AppKey { get; set; }
    }
}
