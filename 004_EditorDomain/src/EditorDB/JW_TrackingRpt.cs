namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_TrackingRpt 表（报告数据）：the same table as Editor.Domain.EditorReport.JW_TrackingRpt, under the EditorDB name
    /// that the editor's callers use.
    /// </summary>
    public class JW_TrackingRpt : Editor.Domain.EditorReport.JW_TrackingRpt
    {
    }
}
