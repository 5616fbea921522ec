// Stand-in for Jw.Control.JwWindowMain (outside control library): the main window that the
// programs' main windows derive from in XAML. A plain WPF window.
using System.Windows;

namespace Jw.Control
{
    public class JwWindowMain : Window
    {
        public JwWindowMain()
        {
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
