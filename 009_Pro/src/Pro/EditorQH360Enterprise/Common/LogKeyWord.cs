namespace Pro.EditorQH360Enterprise.Common
{
    /// <summary>
    /// 日志名: the names of the program's log4net loggers.
    /// </summary>
    public static class LogKeyWord
    {
        public const string Exception = "Exception";
    }
}
