/*
 * A WPF user control with no logic of its own; its content comes from its XAML markup.
 */
using Editor.Application.CustomControls.JwButton;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.ActionPanel
{
    /// <summary>
    /// SeniorAndroidMultiAction
    /// </summary>
    public partial class SeniorAndroidMultiAction : UserControl
    {
        public SeniorAndroidMultiAction()
        {
            // Loads the XAML-defined content; without this call, the control and its named
            // elements stay empty.
            InitializeComponent();
        }
    }
}
