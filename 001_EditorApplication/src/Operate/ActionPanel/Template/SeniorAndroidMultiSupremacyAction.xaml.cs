using System.Windows.Controls;

namespace Editor.Application.Operate.ActionPanel.Template
{
    /// <summary>
    /// SeniorAndroidMultiSupremacyAction.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorAndroidMultiSupremacyAction : UserControl
    {
        public SeniorAndroidMultiSupremacyAction()
        {
            // Loads the XAML markup; named child controls stay null until then.
            InitializeComponent();
        }
    }
}
