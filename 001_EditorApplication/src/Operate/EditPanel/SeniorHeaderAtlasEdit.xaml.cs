using Editor.Application.CustomControls.CustomControlsHeaderAtlas;
using Editor.Application.CustomControls.JwImageItem;
using Editor.Application.CustomControls.JwInputPanel;
using Editor.Application.CustomControls.JwMsgBox;
using Editor.Application.CustomControls.JwPathHelper;
using Editor.Application.CustomControls.JwTextBox;
using Editor.BLL.Payment;
using Editor.Domain;
using Editor.Domain.IndexModel;
using Jw.Common;
using Jw.Control;
using Newtonsoft.Json;
using Pro.ExControls.UserControls;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.EditPanel
{
    /// <summary>
    /// 高级 图集编辑界面
    /// </summary>
    public partial class SeniorHeaderAtlasEdit : UserControl
    {
        public SeniorHeaderAtlasEdit()
        {
            IndependentEditHandle.LoadDynamicAssembly();
            InitializeComponent();
        }
    }
}
