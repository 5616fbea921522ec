using Editor.Application.CustomControls.CustomControlsGoodsCardSlogan;
using Editor.Application.CustomControls.JwColorPicker;
using Editor.Application.CustomControls.JwColorPicker.Models;
using Editor.Application.CustomControls.JwColorPickerHEX;
using Editor.Application.CustomControls.JwImageItem;
using Editor.Application.CustomControls.JwInputPanel;
using Editor.Application.CustomControls.JwMsgBox;
using Editor.Application.CustomControls.JwPathHelper;
using Editor.Application.CustomControls.JwTextBox;
using Editor.BLL.Payment;
using Editor.DalInterface;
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
    /// 高级 双商品+slogan编辑
    /// </summary>
    public partial class SeniorGoodsCardSloganEdit : UserControl
    {
        public SeniorGoodsCardSloganEdit()
        {
            IndependentEditHandle.LoadDynamicAssembly();
            InitializeComponent();
        }
    }
}
