/*
 * Code-behind for a WPF user control that only builds its layout from the matching XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.ActionPanel
{
    /// <summary>
    /// SeniorPanoramaAction.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorPanoramaAction : UserControl
    {
        public SeniorPanoramaAction()
        {
            // Loads the XAML-defined content, so named child elements exist only after this call
            // returns.
            InitializeComponent();
        }
    }
}
