/*
 * Code-behind for a WPF user control whose constructor does nothing but load the content declared
 * in its XAML markup.
 */
#region Using Directives
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using Editor.Application;
#endregion

namespace Editor.Application.Operate.GridPanel
{
    /// <summary>
    /// GuidesGrid.xaml 的交互逻辑
    /// </summary>
    public partial class GuidesGrid : UserControl
    {
        #region 构造

        public GuidesGrid()
        {
            // Builds the visual tree and named elements from the paired XAML, so any code touching
            // those elements must come after this call.
            InitializeComponent();
        }

        #endregion
    }
}
