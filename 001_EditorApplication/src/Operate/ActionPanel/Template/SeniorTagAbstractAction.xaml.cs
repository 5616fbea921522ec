/*
 * A WPF user control whose constructor only loads the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace Editor.Application.Operate.ActionPanel.Template
{
    public partial class SeniorTagAbstractAction:UserControl
    {
        public SeniorTagAbstractAction()
        {
            InitializeComponent();
        }
    }
}
