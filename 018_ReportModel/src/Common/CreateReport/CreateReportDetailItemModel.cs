using System.Windows.Media;

namespace Report.Model.Common.CreateReport
{
    /// <summary>
    /// One detail line shown while the report is built, with Title, Content and Desc, and Content
    /// drawn in TextColor.
    /// </summary>
    public class CreateReportDetailItemModel
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Desc { get; set; }

        /// <summary>
        /// 内容颜色
        /// </summary>
        public SolidColorBrush TextColor { get; set; }
    }
}
