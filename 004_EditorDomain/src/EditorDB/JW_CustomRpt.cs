namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_CustomRpt 表（报告数据）：the same table as Editor.Domain.EditorReport.JW_CustomRpt, under the EditorDB name
    /// that the editor's callers use.
    /// </summary>
    public class JW_CustomRpt : Editor.Domain.EditorReport.JW_CustomRpt
    {
    }
}
