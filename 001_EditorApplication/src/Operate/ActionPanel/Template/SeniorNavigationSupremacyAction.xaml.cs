/*
 * Code-behind for a WPF user control that only loads its layout from XAML and adds no behavior of
 * its own.
 */
using System.Windows.Controls;
using Editor.Application.CustomControls;
using Prilarix.Common;

namespace  Editor.Application.Operate.ActionPanel.Template
{
    /// <summary>
    /// SeniorNavigationSupremacyAction.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorNavigationSupremacyAction :  UserControl
    {
        #region 操作方法

        public SeniorNavigationSupremacyAction()
        {
            // Builds the XAML content, so named child elements stay null until this runs.
            InitializeComponent();
        }
        #endregion
    }
}
