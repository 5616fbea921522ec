/*
 * Code-behind for a WPF user control whose only logic is loading its XAML-defined layout.
 */
using System.Windows.Controls;

namespace Editor.Application.Operate.EditPanel.Template
{
    public partial class SeniorAndroidMultiSupremacyEdit : UserControl
    {
        /// <summary>
        /// 构造
        /// </summary>
        public SeniorAndroidMultiSupremacyEdit()
        {
            // Builds the element tree from the paired XAML file; it must run before any element is
            // used.
            InitializeComponent();
        }
    }
}
