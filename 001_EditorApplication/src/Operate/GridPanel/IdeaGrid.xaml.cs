/*
 * Code-behind for a WPF user control whose layout is defined in its paired XAML.
 */
using System.Windows.Controls;

namespace Editor.Application.Operate.GridPanel
{
    /// <summary>
    /// IdeaGrid.xaml 的交互逻辑
    /// </summary>
    public partial class IdeaGrid : System.Windows.Controls.UserControl
    {
        public IdeaGrid()
        {
            // Builds the XAML-declared elements, which must exist before any code touches them.
            InitializeComponent();
        }
    }
}
