/*
 * Code-behind for a WPF user control; its visual content is defined in XAML.
 */
using System.Windows.Controls;

namespace Editor.Application.Operate.GridPanel
{
    /// <summary>
    /// 单个LinksGrid，这是一个自定义panel包含了一个dataGrid
    /// </summary>
    public partial class LinksGrid : UserControl
    {
        public LinksGrid()
        {
            // Loads the XAML-defined child elements; without this call the control shows nothing.
            InitializeComponent();
        }
    }
}
