namespace Editor.Application.AppSystem
{
    /// <summary>
    /// 表格列配置: whether a column (by its header text) is shown.
    /// </summary>
    public class GridColumnSetting
    {
        public string ColumnName { get; set; }

        public bool IsShow { get; set; }
    }
}
