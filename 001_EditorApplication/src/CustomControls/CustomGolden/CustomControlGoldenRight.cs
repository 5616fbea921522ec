using System.Windows.Controls;

namespace Editor.Application.CustomControls.CustomGolden
{
    /// <summary>
    /// 黄金展位预览(右): the preview pane of its edit panel (nothing fills it yet).
    /// </summary>
    public class CustomControlGoldenRight : UserControl
    {
    }
}
