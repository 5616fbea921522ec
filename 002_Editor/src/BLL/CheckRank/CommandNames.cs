namespace Editor.BLL.CheckRank
{
    /// <summary>
    /// 查价任务的日志名：the task names that the price query's error log lines start with.
    /// </summary>
    public static class CommandNames
    {
        public const string CheckPriceTask = "CheckPriceTask";
        public const string RequestPlanKeywordInfo = "RequestPlanKeywordInfo";
        public const string ResponsedataInfo = "ResponsedataInfo";
    }
}
