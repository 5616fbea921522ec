// Stand-in for Jw.Control.JwWindowPopup (outside control library): the popup window that dialogs
// derive from in XAML. A plain WPF window; SetStyle records which of the library's looks it asks for.
using System.Windows;

namespace Jw.Control
{
    public enum JwWindowPopupStyleTag
    {
        useTitleBack,
        useContentControl,
    }

    public class JwWindowPopup : Window
    {
        public JwWindowPopupStyleTag SetStyle { get; set; }

        /// <summary>Whether the library's title bar is shown (a record only: the stand-in draws none).</summary>
        public bool ShowTitleBar { get; set; } = true;

        public JwWindowPopup()
        {
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowInTaskbar = false;
            ResizeMode = ResizeMode.NoResize;
        }
    }
}
