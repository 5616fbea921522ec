namespace Editor.Domain.Common
{
    /// <summary>
    /// 上传前的修改记录：某一列修改前后的值
    /// </summary>
    public class ModfColumn
    {
        /// <summary>
        /// 列（显示名称）
        /// </summary>
        public string Column { get; set; }

        /// <summary>
        /// 修改前
        /// </summary>
        public string ColumnBefore { get; set; }

        /// <summary>
        /// 修改后
        /// </summary>
        public string ColumnAfter { get; set; }
    }
}
