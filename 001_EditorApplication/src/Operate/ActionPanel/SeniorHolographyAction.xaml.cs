/*
 * WPF user control code-behind whose constructor just builds the control from its XAML markup.
 */
using Editor.Application.CustomControls.JwButton;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.ActionPanel
{
    /// <summary>
    /// SeniorHolographyAction.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorHolographyAction : UserControl
    {
        public SeniorHolographyAction()
        {
            // Named XAML elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
