/*
 * Code-behind for another WPF user control whose constructor likewise only builds the control from
 * its paired XAML markup.
 */
using System.Windows.Controls;

namespace Editor.Application.Operate.EditPanel
{
    /// <summary>
    /// SeniorIndustryAdvancedStyleEdit.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorIndustryAdvancedStyleEdit : UserControl
    {
        public SeniorIndustryAdvancedStyleEdit()
        {
            InitializeComponent();
        }
    }
}
