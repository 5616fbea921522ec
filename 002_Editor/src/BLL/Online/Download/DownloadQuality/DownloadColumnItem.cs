namespace Editor.BLL.Online.Download.DownloadQuality
{
    /// <summary>
    /// 下载列项，每次读取这个列表并根据列名取对应值即可
    /// 1.Title: 每一列的标题
    /// 2.Column: 将要填充的对应列名，但实际上列名是可自定义的/
    /// </summary>
    public class DownloadColumnItem
    {
        /// <summary>
        /// Header text shown for this column; it can differ from Column, since several entries pair
        /// distinct titles with the same Column string.
        /// </summary>
        public string Title { get; set; }
        public string Column { get; set; }
    }
}
