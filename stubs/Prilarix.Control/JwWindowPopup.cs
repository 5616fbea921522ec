// Stand-in for Prilarix.Control.JwWindowPopup (outside control library): the popup window that
// the editor's dialogs derive from in XAML. A plain WPF window with no chrome of its own.
using System.Windows;

namespace Prilarix.Control
{
    public class JwWindowPopup : Window
    {
        public JwWindowPopup()
        {
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowInTaskbar = false;
            ResizeMode = ResizeMode.NoResize;
        }
    }
}
