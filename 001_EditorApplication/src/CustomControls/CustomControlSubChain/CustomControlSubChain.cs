using System.Windows.Controls;

namespace Editor.Application.CustomControls.CustomControlSubChain
{
    /// <summary>
    /// 子链预览: the preview pane of its edit panel (nothing fills it yet).
    /// </summary>
    public class CustomControlSubChain : UserControl
    {
    }
}
