namespace Editor.Domain.Common
{
    /// <summary>
    /// iOS下载手动填写: the download link and icon typed in by hand instead of picked from the app library.
    /// </summary>
    public class MSeniorIosManual
    {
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
