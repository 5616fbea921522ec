/*
 * WPF user control that only loads its XAML layout and adds no behavior.
 */
using System.Windows.Controls;
using UserControl = System.Windows.Controls.UserControl;

namespace Editor.Application.Operate.EditPanel
{
    /// <summary>
    /// SeniorIosEdit.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorIosEdit : UserControl
    {
        public SeniorIosEdit()
        {
            // Loads the XAML markup; named child elements are null before this call.
            this.InitializeComponent();
        }
    }
}
