using System.Windows;
using System.Windows.Media;

namespace Editor.Application.ExControls.Windows
{
    /// <summary>
    /// 透明弹窗：a borderless window with a transparent background, so only the content shows
    /// (the guide windows place it with Left/Top over the main window).
    /// </summary>
    public class ShellPopupTransparentWindow : Window
    {
        public ShellPopupTransparentWindow()
        {
            WindowStyle = WindowStyle.None;
            AllowsTransparency = true;
            Background = Brushes.Transparent;
        }
    }
}
