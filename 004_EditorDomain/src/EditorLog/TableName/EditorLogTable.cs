namespace Editor.Domain.EditorLog.TableName
{
    /// <summary>
    /// 表名
    /// </summary>
    class EditorLogTable
    {
        /// <summary>
        /// Instances carry nothing; callers use the const through the type name.
        /// </summary>
        public EditorLogTable()
        { }
        /// <summary>
        /// 日志表名
        /// </summary>
        public const string JW_OperationLog = "JW_OperationLog";
    }
}
