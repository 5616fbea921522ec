// Stand-in for Jw.Control.JwWindowMain (outside control library): the main window that the
// programs' main windows derive from in XAML. A plain WPF window; ShowMask greys the window out
// (its opacity) while a dialog over it is open, and Invoke runs an action on its dispatcher.
using System;
using System.Windows;
using System.Windows.Threading;

namespace Jw.Control
{
    public class JwWindowMain : Window
    {
        public JwWindowMain()
        {
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        public bool ShowMask
        {
            get { return Opacity < 1; }
            set { Opacity = value ? 0.6 : 1; }
        }

        public void Invoke(Action action, DispatcherPriority priority)
        {
            Dispatcher.Invoke(action, priority);
        }
    }
}
