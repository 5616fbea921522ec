using System.Windows.Controls;

namespace Editor.Application.CustomControls.JwButton
{
    /// <summary>
    /// 列表操作按钮 (add / remove / move items of the list boxes in the action panels).
    /// </summary>
    public class ListBoxButton : Button
    {
    }
}
