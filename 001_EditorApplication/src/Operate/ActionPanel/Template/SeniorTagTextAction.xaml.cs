/*
 * WPF user control whose code-behind only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace Editor.Application.Operate.ActionPanel.Template;

public partial class SeniorTagTextAction : UserControl
{
    public SeniorTagTextAction()
    {
        // Builds the child controls declared in the markup.
        InitializeComponent();
    }
}
