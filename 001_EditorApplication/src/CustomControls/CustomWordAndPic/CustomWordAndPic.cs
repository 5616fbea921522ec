using System.Windows.Controls;

namespace Editor.Application.CustomControls.CustomWordAndPic
{
    /// <summary>
    /// 文字与图片预览: the preview pane of its edit panel (nothing fills it yet).
    /// </summary>
    public class CustomWordAndPic : UserControl
    {
    }
}
