/*
 * WPF user control code-behind whose content comes entirely from its XAML markup.
 */
using System.Windows.Controls;

namespace Editor.Application.Operate.ActionPanel
{
    /// <summary>
    /// 高级热区引导
    /// </summary>
    public partial class SeniorHotspotGuideAction : UserControl
    {
        public SeniorHotspotGuideAction()
        {
            // Builds the XAML-defined content; without this call the control stays empty.
            InitializeComponent();
        }
    }
}
