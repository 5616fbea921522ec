namespace Pro.EditorQH360Enterprise.Common
{
    /// <summary>
    /// 日志标记: what the hub (MianManager) was doing when it logged an error.
    /// </summary>
    public static class LogTag
    {
        public const string AccountShowAdd = "AccountShowAdd";
        public const string AccountShowControl = "AccountShowControl";
        public const string AddAgentAccountButtonShow = "AddAgentAccountButtonShow";
        public const string AddCustomerAccountButtonShow = "AddCustomerAccountButtonShow";
        public const string BindPhoneShow = "BindPhoneShow";
        public const string GuestImport = "GuestImport";
        public const string NewGuidedShow = "NewGuidedShow";
        public const string OpenADShow = "OpenADShow";
        public const string QH360ServiceNotify = "QH360ServiceNotify";
        public const string RightADShow = "RightADShow";
        public const string VIPTipShow = "VIPTipShow";
    }
}
