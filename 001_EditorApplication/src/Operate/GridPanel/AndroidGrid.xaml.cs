/*
 * Code-behind for a WPF user control that builds its layout from the XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.GridPanel
{
    /// <summary>
    /// AndroidGrid.xaml 的交互逻辑
    /// </summary>
    public partial class AndroidGrid : UserControl
    {
        public AndroidGrid()
        {
            // Creates the XAML-declared elements; without this call the control would show
            // nothing.
            InitializeComponent();
        }
    }
}
