/*
 * WPF user control code-behind whose constructor only loads the control's markup-defined layout.
 */
using System.Windows;
using System.Windows.Controls;
using Editor.Domain;

namespace Editor.Application.Operate.ActionPanel;

/// <summary>
///     SeniorBookingAction.xaml 的交互逻辑
/// </summary>
public partial class SeniorBookingAction : UserControl
{
    public SeniorBookingAction()
    {
        // Builds the child elements from the markup; skipping it leaves the control empty.
        InitializeComponent();
    }
}
