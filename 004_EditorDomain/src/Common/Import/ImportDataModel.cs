namespace Editor.Domain.Common.Import
{
    /// <summary>
    /// 导入文件中一行的一个单元格：列、标题和值
    /// </summary>
    public class ImportDataModel
    {
        /// <summary>
        /// 列
        /// </summary>
        public string Column { get; set; }

        /// <summary>
        /// 列标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public string Data { get; set; }
    }
}
