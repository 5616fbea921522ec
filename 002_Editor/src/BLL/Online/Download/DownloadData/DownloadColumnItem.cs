namespace Editor.BLL.Online.Download.DownloadData
{
    /// <summary>
    /// Plain holder with no validation; either property may be null until assigned.
    /// </summary>
    class DownloadColumnItem
    {
        /// <summary>
        /// 字段名
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 字段内容
        /// </summary>
        public string Column { get; set; }
    }
}
