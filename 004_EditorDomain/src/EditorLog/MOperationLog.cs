namespace Editor.Domain.EditorLog
{
    /// <summary>
    /// 操作日志（JW_OperationLog 表的一行）
    /// </summary>
    public class MOperationLog : JW_OperationLog
    {
    }
}
