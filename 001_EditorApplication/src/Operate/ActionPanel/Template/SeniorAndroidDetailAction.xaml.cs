using System.Windows;
using System.Windows.Controls;
using Editor.Application.Class.Community.ReadSql;
using Editor.Application.Controls;
using Editor.Application.CustomControls;
using Editor.Application.CustomControls.JwButton;
using Editor.Application.Operate.Action;
using Editor.Application.Operate.ActionPanel.Image;
using Editor.Application.Operate.ActionPanel.Link;
using Editor.Application.Operate.ActionPanel.Tool;
using Editor.BLL;
using Editor.Domain;
using Prilarix.Common.Extensions;

namespace Editor.Application.Operate.ActionPanel.Template
{
    public partial class SeniorAndroidDetailAction : UserControl
    {
        public SeniorAndroidDetailAction()
        {
            InitializeComponent();
        }
    }
}
