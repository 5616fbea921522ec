/*
 * WPF user control code-behind whose constructor only builds the layout declared in its XAML.
 */
using Editor.Application.CustomControls.JwButton;
using Editor.BLL;
using Editor.Domain;
using Newtonsoft.Json;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.ActionPanel
{
    /// <summary>
    /// SeniorDetailAction.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorDetailAction : UserControl
    {
        public SeniorDetailAction()
        {
            // Loads the compiled XAML markup; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
