/*
 * WPF user control whose code-behind only loads the layout declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.ActionPanel
{
    /// <summary>
    /// 超级展位模板编辑操作
    /// </summary>
    public partial class SeniorBoothAction : UserControl
    {
        public SeniorBoothAction()
        {
            // Loads the XAML markup; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
