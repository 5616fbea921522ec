namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 引导词报告（JW_GuidesRpt 表的一行）
    /// </summary>
    public class MGuidesRpt : JW_GuidesRpt
    {
    }
}
