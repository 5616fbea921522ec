namespace Pro.ReportShenmaClient
{
    /// <summary>
    /// 登录方式
    /// </summary>
    public enum ELogonWayType
    {
        /// <summary>
        /// 本地启动
        /// </summary>
        Native,
        /// <summary>
        /// 外壳启动（会话由启动参数传入）
        /// </summary>
        Shell,
        /// <summary>
        /// 管理员登录
        /// </summary>
        WithMgr,
        /// <summary>
        /// 平台登录
        /// </summary>
        WithPlat
    }
}
