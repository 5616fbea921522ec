/*
 * Code-behind for a WPF user control that adds no logic of its own and only loads the visual tree
 * declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Editor.BLL;
using Editor.Domain;
using Editor.Application.CustomControls.CustomDataGrid;
using System.Windows.Controls.Primitives;
using Editor.Application;
using System.Windows.Threading;
using Prilarix.Common;
using Pro.Common;
using Editor.Application.CustomControls.JwBusySign;

namespace Editor.Application.Operate.GridPanel
{
    /// <summary>
    /// WindowsGrid.xaml 的交互逻辑
    /// </summary>
    public partial class WindowsGrid : System.Windows.Controls.UserControl
    {
        public WindowsGrid()
        {
            // Keep this first in the constructor so that any code added after it can use the
            // loaded elements.
            InitializeComponent();
        }
    }
}
