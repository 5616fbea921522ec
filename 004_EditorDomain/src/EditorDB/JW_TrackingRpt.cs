namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_TrackingRpt 表（报告数据）：the same table as Editor.Domain.EditorReport.JW_TrackingRpt, under the EditorDB name
    /// that the editor's callers use.
    /// </summary>
    public class JW_TrackingRpt : Editor.Domain.EditorReport.JW_TrackingRpt
    {
        /// <summary>
        /// 按计划、单元、关键词、创意读取（GetSelectFullCommand）所得的 ID 列：所读级别的表（JW_Plan ...）的 ID
        /// </summary>
        public const string FieldID = "ID";
    }
}
