/*
 * Code-behind for a WPF user control; its constructor only builds the control from the paired XAML
 * markup.
 */
using System.Windows.Controls;

namespace Editor.Application.Operate.EditPanel
{
    /// <summary>
    /// SeniorCssEdit.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorCssEdit : UserControl
    {
        public SeniorCssEdit()
        {
            InitializeComponent();
        }
    }
}
