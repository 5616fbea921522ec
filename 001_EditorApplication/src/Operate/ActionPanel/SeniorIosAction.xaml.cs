/*
 * WPF user control whose code-behind only loads its XAML-defined layout when constructed.
 */
using System.Windows.Controls;
using Editor.Domain;


namespace Editor.Application.Operate.ActionPanel
{
    /// <summary>
    /// SeniorIosAction.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorIosAction : UserControl
    {
        public SeniorIosAction()
        {
            // Builds the controls declared in the XAML; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
