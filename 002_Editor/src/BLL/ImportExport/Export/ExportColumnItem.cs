namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// 导出列：the heading that an exported column is written under.
    /// </summary>
    public class ExportColumnItem
    {
        public ExportColumnItem()
        {
        }

        public ExportColumnItem(string aTitle)
        {
            Title = aTitle;
        }

        /// <summary>
        /// 列标题
        /// </summary>
        public string Title { get; set; }
    }
}
