using System.Windows.Controls;

namespace Editor.Application.CustomControls.CustomControlTagText
{
    /// <summary>
    /// 标签文字预览: the preview pane of its edit panel (nothing fills it yet).
    /// </summary>
    public class CustomControlTagText : UserControl
    {
    }
}
