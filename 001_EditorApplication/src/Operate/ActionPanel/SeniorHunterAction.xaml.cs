/*
 * A WPF user control whose code-behind adds nothing beyond loading its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.ActionPanel
{
    /// <summary>
    /// SeniorHunterAction.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorHunterAction : UserControl
    {
        public SeniorHunterAction()
        {
            // Must run in the constructor so the XAML-defined elements exist before the control is
            // shown.
            InitializeComponent();
        }
    }
}
