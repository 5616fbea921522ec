namespace Editor.BLL.ImportExport.Import
{
    /// <summary>
    /// 导入列：the heading of a source file's column that an import reads.
    /// </summary>
    public class ImportColumnItem
    {
        public ImportColumnItem()
        {
        }

        public ImportColumnItem(string aTitle)
        {
            Title = aTitle;
        }

        /// <summary>
        /// 列标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 列所属的数据类型
        /// </summary>
        public Editor.Domain.CommEnum.EDataType DataType { get; set; }

        /// <summary>
        /// 列对应的表字段
        /// </summary>
        public string Column { get; set; }
    }
}
