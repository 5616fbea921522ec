
/*
 * Code-behind for a WPF user control that adds no behaviour beyond loading its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;


namespace Editor.Application.Operate.EditPanel
{
    /// <summary>
    /// LinksEdit.xaml 的交互逻辑
    /// </summary>
    public partial class LinksEdit : UserControl
    {
        public LinksEdit()
        {
            // Builds the XAML-declared elements; code using them must run after this call.
            InitializeComponent();
        }
    }
}
