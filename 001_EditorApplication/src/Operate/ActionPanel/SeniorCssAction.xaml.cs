/*
 * A WPF user control whose code-behind does nothing but build the visual tree declared in its
 * paired XAML markup.
 */
using Editor.Application.CustomControls.JwButton;
using Editor.BLL;
using Editor.Domain;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.ActionPanel
{
    /// <summary>
    /// SeniorCssAction.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorCssAction : UserControl
    {
        public SeniorCssAction()
        {
            // Loads that markup; without this call the control shows none of its declared content.
            InitializeComponent();
        }
    }
}
