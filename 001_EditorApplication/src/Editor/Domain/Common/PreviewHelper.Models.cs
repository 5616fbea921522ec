using System.Windows.Controls;

namespace Editor.Domain.Common
{
    public static partial class PreviewHelper
    {
        /// <summary>
        /// 导航的描述
        /// </summary>
        public static void GuidesEditDesc(GuidesPreviewModle aModel, TextBlock aTarget)
        {
            aTarget.Text = aModel == null ? string.Empty : (aModel.Desc ?? string.Empty);
        }

        /// <summary>
        /// 图文创意的描述: both description lines.
        /// </summary>
        public static void WindowEditDesc(PicIdeaPreviewModel aModel, TextBlock aTarget)
        {
            aTarget.Text = aModel == null ? string.Empty : ((aModel.Desc1 ?? string.Empty) + (aModel.Desc2 ?? string.Empty));
        }
    }
}
