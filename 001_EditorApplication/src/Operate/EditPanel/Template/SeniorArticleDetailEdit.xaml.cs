/*
 * Code-behind for a WPF user control whose content is defined entirely in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.EditPanel.Template
{
    /// <summary>
    /// SeniorArticleDetailEdit.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorArticleDetailEdit : UserControl
    {
        public SeniorArticleDetailEdit()
        {
            // Builds the XAML-defined elements; named elements stay null until this call.
            InitializeComponent();
        }
    }
}
