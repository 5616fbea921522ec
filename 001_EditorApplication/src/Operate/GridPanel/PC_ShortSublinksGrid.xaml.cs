/*
 * WPF user control whose code-behind only builds the content declared in its paired XAML file when
 * constructed.
 */
using System.Windows;
using System.Windows.Controls;
using Editor.Application.CustomControls.CustomDataGrid;
using Editor.BLL;
using Editor.Domain;
using Prilarix.Common;
using Editor.Application.CustomControls.JwBusySign;
using System.Windows.Threading;
using Prilarix.Control;

namespace Editor.Application.Operate.GridPanel
{
    /// <summary>
    /// PC_ShortSublinksGrid.xaml 的交互逻辑
    /// </summary>
    public partial class PCShortSublinksGrid : UserControl
    {
        public PCShortSublinksGrid()
        {
            // InitializeComponent loads the XAML markup, so the control stays empty and its named
            // elements stay null until this call.
            InitializeComponent();
        }
    }
}
