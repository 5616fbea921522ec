/*
 * Code-behind for a WPF user control; its constructor only builds the layout declared in the
 * matching XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.ActionPanel
{
    /// <summary>
    /// SeniorIosMultiAction.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorIosMultiAction : System.Windows.Controls.UserControl
    {
        public SeniorIosMultiAction()
        {

            // Elements named in the XAML stay null until this call loads the markup.
            InitializeComponent();
        }
    }
}
