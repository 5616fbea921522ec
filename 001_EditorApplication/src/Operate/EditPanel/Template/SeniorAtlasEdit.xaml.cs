/*
 * A WPF user control whose code-behind does nothing beyond loading the layout defined in its XAML
 * markup.
 */
namespace Editor.Application.Operate.EditPanel.Template
{
    using System.Windows;
    using Pro.ExControls;
    using Pro.ExControls.UserControls;

    using Prilarix.Control;
    using Editor.BLL;
    using Editor.Application.CustomControls;
    using Editor.Application.CustomControls.JwImageItem;
    using Editor.Application.CustomControls.JwTextBox;
    using Editor.Application.CustomControls.CustomControlAtlas;

    public partial class SeniorAtlasEdit : System.Windows.Controls.UserControl
    {
        public SeniorAtlasEdit()
        {
            // InitializeComponent is generated from the XAML and creates and wires the child
            // elements, so it must run before any named element is used.
            this.InitializeComponent();
            
        }
    }
}
