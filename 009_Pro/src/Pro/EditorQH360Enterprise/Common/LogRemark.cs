namespace Pro.EditorQH360Enterprise.Common
{
    /// <summary>
    /// 日志说明: what the main window was doing when it logged an error.
    /// </summary>
    public static class LogRemark
    {
        public const string Login = "登录";
        public const string Api = "API";
        public const string VersionUpdate = "版本更新";
        public const string AppStorePop = "应用商店";
        public const string MainWindowClosingEvent = "主窗口关闭";
        public const string PermissionCompare = "版本对比";
        public const string SwitchAccount = "切换账户";
        public const string BiddingHot = "竞价热点";
    }
}
