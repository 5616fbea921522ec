/*
 * WPF user control whose constructor only loads the layout declared in its paired XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using Editor.Application.CustomControls;
using Editor.Application.CustomControls.JwButton;
using Editor.BLL;
using Editor.Domain;

namespace Editor.Application.Operate.ActionPanel.Template
{
    public partial class SeniorAndroidDetailAction : UserControl
    {
        public SeniorAndroidDetailAction()
        {
            // Builds the XAML element tree, so named elements stay null until this call.
            InitializeComponent();
        }
    }
}
