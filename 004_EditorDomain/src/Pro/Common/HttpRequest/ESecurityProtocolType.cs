namespace Pro.Common.HttpRequest.Enum
{
    /// <summary>
    /// 安全协议: the TLS versions that the program's option offers (AppSetting.SecurityProtocolType).
    /// </summary>
    public enum ESecurityProtocolType
    {
        Default = 0,
        Tls = 1,
        Tls11 = 2,
        Tls12 = 3,
        Tls13 = 4,
    }
}
