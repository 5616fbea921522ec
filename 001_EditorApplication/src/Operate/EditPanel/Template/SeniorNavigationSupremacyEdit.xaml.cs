/*
 * WPF editing-panel user control whose code-behind only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Editor.Application.Operate.EditPanel.Template
{
    /// <summary>
    /// 导航至尊编辑界面
    /// </summary>
    public partial class SeniorNavigationSupremacyEdit :UserControl
    {
        public SeniorNavigationSupremacyEdit( )
        {
            // Builds the XAML-defined children; without it the control shows nothing.
            InitializeComponent();
        }
    }
}
