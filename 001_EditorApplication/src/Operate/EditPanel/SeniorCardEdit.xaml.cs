/*
 * Code-behind for a WPF user control whose only behavior is loading its XAML-defined layout on
 * construction.
 */
using Editor.Domain;
using Prilarix.Common;
using System.Windows;

using UserControl = System.Windows.Controls.UserControl;

namespace Editor.Application.Operate.EditPanel
{
    /// <summary>
    /// SeniorCardEdit.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorCardEdit : UserControl
    {
        public SeniorCardEdit()
        {
            // Named XAML elements stay null until this call builds the markup.
            InitializeComponent();
        }
    }
}
