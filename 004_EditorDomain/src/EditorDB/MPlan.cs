namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 推广计划（JW_Plan 表的一行）
    /// </summary>
    public class MPlan : JW_Plan
    {
    }
}
