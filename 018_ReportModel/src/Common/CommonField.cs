namespace Report.Model.Common
{
    /// <summary>
    /// 报告表的公共列名
    /// </summary>
    public static class CommonField
    {
        /// <summary>报告日期</summary>
        public const string RDATE = "RDate";
    }
}
