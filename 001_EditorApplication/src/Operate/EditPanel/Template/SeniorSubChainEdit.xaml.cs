/*
 * Constructs a WPF user control whose content comes entirely from its XAML markup, with no added
 * logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.EditPanel.Template
{
    /// <summary>
    /// SeniorSubChainEdit.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorSubChainEdit : UserControl
    {
        public SeniorSubChainEdit()
        {
            // Builds the XAML element tree; named elements stay null until this call returns.
            InitializeComponent();
        }
    }
}
