/*
 * Code-behind for a WPF user control whose layout and content come entirely from its XAML markup.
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
    /// ShortGuidesGrid.xaml 的交互逻辑
    /// </summary>
    public partial class ShortGuidesGrid : System.Windows.Controls.UserControl
    {
        public ShortGuidesGrid()
        {
            // Builds the element tree from the XAML; named elements exist only after this call
            // returns.
            InitializeComponent();
        }
    }
}
