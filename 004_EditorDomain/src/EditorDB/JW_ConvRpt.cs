namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_ConvRpt 表（报告数据）：the same table as Editor.Domain.EditorReport.JW_ConvRpt, under the EditorDB name
    /// that the editor's callers use.
    /// </summary>
    public class JW_ConvRpt : Editor.Domain.EditorReport.JW_ConvRpt
    {
    }
}
