using System.Windows.Controls;

namespace Editor.Application.CustomControls.JwButton
{
    /// <summary>
    /// 按钮列表: the action panel's buttons, held as the items of a list.
    /// </summary>
    public class ListBoxButton : ListBox
    {
    }
}
