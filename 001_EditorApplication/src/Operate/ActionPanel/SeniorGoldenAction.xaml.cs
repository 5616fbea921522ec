/*
 * A WPF user control with no behaviour of its own; its content comes only from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.ActionPanel
{
    /// <summary>
    /// SeniorGoldenAction.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorGoldenAction : UserControl
    {
        public SeniorGoldenAction()
        {
            // Builds the elements declared in XAML; named element fields stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
