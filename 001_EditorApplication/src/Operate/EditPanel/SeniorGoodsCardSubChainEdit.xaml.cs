using Editor.Application.CustomControls.JwInputPanel;
using Pro.ExControls.UserControls;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.IndexModel;
using Newtonsoft.Json;
using System.Windows.Threading;
using Editor.Application.CustomControls.JwMsgBox;
using Jw.Control;
using Editor.Domain;
using Jw.Common;
using Editor.Application.CustomControls.JwTextBox;
using Editor.Application.CustomControls.JwImageItem;
using Editor.Application.CustomControls.JwColorPicker.Models;
using Editor.Application.CustomControls.JwColorPickerHEX;
using Editor.Application.CustomControls.JwColorPicker;
using Editor.Application.CustomControls.JwColorHEX;
using Editor.Application.CustomControls.CustomControlsGoodsCardSubChain;
using Editor.BLL.Payment;
using Editor.Application.CustomControls.JwPathHelper;

namespace Editor.Application.Operate.EditPanel
{
    /// <summary>
    /// 高级 商品卡片-带子系列 独立编辑界面
    /// </summary>
    public partial class SeniorGoodsCardSubChainEdit : UserControl
    {
        public SeniorGoodsCardSubChainEdit()
        {
            IndependentEditHandle.LoadDynamicAssembly();
            InitializeComponent();
        }

    }
}
