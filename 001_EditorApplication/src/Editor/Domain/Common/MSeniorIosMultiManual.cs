namespace Editor.Domain.Common
{
    /// <summary>
    /// iOS多应用手动填写: one slot's app name, download link and picture typed in by hand.
    /// </summary>
    public class MSeniorIosMultiManual
    {
        /// <summary>
        /// 应用名称
        /// </summary>
        public string AppName { get; set; }

        /// <summary>
        /// 下载链接
        /// </summary>
        public string DownloadUrl { get; set; }

        /// <summary>
        /// 图标图片路径
        /// </summary>
        public string ImagePath { get; set; }
    }
}
