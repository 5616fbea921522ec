using System.Windows.Controls;
using System.Windows.Documents;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 预览帮助: puts a creative's texts into the preview panes. An empty text leaves the element
    /// empty.
    /// </summary>
    public static partial class PreviewHelper
    {
        /// <summary>
        /// 标题
        /// </summary>
        public static void SetTitle(string aTitle, TextBlock aTarget)
        {
            aTarget.Text = aTitle ?? string.Empty;
        }

        /// <summary>
        /// 描述
        /// </summary>
        public static void SetDesc(string aDesc, TextBlock aTarget)
        {
            aTarget.Text = aDesc ?? string.Empty;
        }

        /// <summary>
        /// 名称和描述: the name in bold, then the description.
        /// </summary>
        public static void SetDescRun(string aName, string aDesc, TextBlock aTarget)
        {
            aTarget.Inlines.Clear();
            aTarget.Inlines.Add(new Bold(new Run(aName ?? string.Empty)));
            aTarget.Inlines.Add(new Run(" " + (aDesc ?? string.Empty)));
        }

        /// <summary>
        /// 显示网址: the display URL, else the target URL; the target URL is kept as tooltip.
        /// </summary>
        public static void SetUrl(string aShowUrl, string aTargetUrl, TextBlock aTarget)
        {
            aTarget.Text = string.IsNullOrEmpty(aShowUrl) ? (aTargetUrl ?? string.Empty) : aShowUrl;
            aTarget.ToolTip = string.IsNullOrEmpty(aTargetUrl) ? null : aTargetUrl;
        }

        /// <summary>
        /// 标题按钮
        /// </summary>
        public static void PreviewTitle(string aTitle, Button aTarget)
        {
            aTarget.Content = aTitle ?? string.Empty;
        }

        /// <summary>
        /// 两段创意文字, separated by a space.
        /// </summary>
        public static void PreviewIdea(string aFirst, string aSecond, TextBlock aTarget)
        {
            aTarget.Text = ((aFirst ?? string.Empty) + " " + (aSecond ?? string.Empty)).Trim();
        }
    }
}
