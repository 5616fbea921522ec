namespace Editor.Application.Operate.EditPanel.Template
{
    using System.Windows;
    using Pro.ExControls;
    using Pro.ExControls.UserControls;

    using Prilarix.Service;
    using Prilarix.Control;
    using Prilarix.Event;
    using Prilarix.UI.Common;
    using Editor.BLL;
    using Editor.Application.Operate.Factory;
    using Editor.Application.Function;
    using Editor.Application.CustomControls;
    using Editor.Application.CustomControls.JwImageItem;
    using Editor.Application.CustomControls.JwTextBox;
    using Editor.Application.CustomControls.ButtonCheckBox;
    using Editor.Application.Operate.EditPanel.ToolsPanel.Face;
    using Editor.Application.CustomControls.CustomControlAtlas;

    public partial class SeniorAtlasEdit : System.Windows.Controls.UserControl
    {
        public SeniorAtlasEdit()
        {
            this.InitializeComponent();
            
        }
    }
}
