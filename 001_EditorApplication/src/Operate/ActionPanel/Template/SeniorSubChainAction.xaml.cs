/*
 * Code-behind for a WPF user control whose constructor just loads the layout defined in its XAML.
 */
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.ActionPanel.Template
{
    /// <summary>
    /// SeniorSubChainAction.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorSubChainAction : UserControl
    {
        public SeniorSubChainAction()
        {
            // Builds the XAML-defined element tree; named child elements stay null until this call
            // returns.
            InitializeComponent();
        }
    }
}
