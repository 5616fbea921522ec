using System.Windows.Media;

namespace Editor.Domain.Common.Download
{
    /// <summary>
    /// 下载报告明细：一行的标题、内容、说明与文字颜色
    /// </summary>
    public class DownloadReportDetailItemModel
    {
        public string Title { get; set; }

        public string Content { get; set; }

        public string Desc { get; set; }

        public SolidColorBrush TextColor { get; set; }
    }
}
