/*
 * WPF user control code-behind that only builds its XAML-defined layout when constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.EditPanel.Template
{
    /// <summary>
    /// SeniorTagTextEdit.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorTagTextEdit : UserControl
    {

        public SeniorTagTextEdit()
        {
            // Loads the XAML markup, so named child elements stay null until this call finishes.
            InitializeComponent();
        }
    }
}
