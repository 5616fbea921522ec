/*
 * Code-behind for a WPF user control whose only logic loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.ActionPanel.Template
{
    /// <summary>
    /// 交互逻辑
    /// </summary>
    public partial class SeniorAtlasAction : UserControl
    {
        public SeniorAtlasAction()
        {
            // Builds the XAML content; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
