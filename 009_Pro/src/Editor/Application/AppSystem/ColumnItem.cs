using System.Windows.Controls;

namespace Editor.Application.AppSystem
{
    /// <summary>
    /// 列设置项: a grid column as the column settings window edits it.
    /// </summary>
    public class ColumnItem
    {
        /// <summary>
        /// 显示
        /// </summary>
        public bool IsShow { get; set; }

        /// <summary>
        /// 可设置
        /// </summary>
        public bool CanEdit { get; set; }

        public string ColumnName { get; set; }

        public string DisplayName { get; set; }

        public double ColumnWidth { get; set; }

        public DataGridColumn Column { get; set; }

        /// <summary>
        /// 显示顺序
        /// </summary>
        public int Index { get; set; }
    }
}
