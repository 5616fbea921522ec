/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace Editor.Application.Operate.EditPanel
{
    /// <summary>
    /// SeniorAndroidEdit.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorAndroidEdit : UserControl
    {
        public SeniorAndroidEdit()
        {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent();
        }
    }
}
