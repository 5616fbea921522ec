namespace Pro.Common
{
    /// <summary>
    /// 系统字符串: the fixed strings the Android pieces compare and strip (BAndroid.BatchEdit).
    /// </summary>
    public static class SysString
    {
        /// <summary>空的GUID: an app-library relation that names no app</summary>
        public const string ZeroGUID = "00000000-0000-0000-0000-000000000000";

        /// <summary>输入参数分隔符: the mark a parameter name carries in a column name</summary>
        public const string InputParameterSpacer = "@";
    }
}
