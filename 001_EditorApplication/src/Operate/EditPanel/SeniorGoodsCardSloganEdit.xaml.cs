/*
 * WPF user control whose code-behind holds only a constructor, which loads a dynamic assembly and
 * then builds the control's elements from its XAML.
 */
using Editor.Application.CustomControls.CustomControlsGoodsCardSlogan;
using Editor.Application.CustomControls.JwImageItem;
using Editor.Application.CustomControls.JwTextBox;
using Editor.DalInterface;
using Editor.Domain;
using Jw.Common;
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
            // Called before InitializeComponent, so this load has run before the XAML markup is
            // parsed and its elements are created.
            IndependentEditHandle.LoadDynamicAssembly();
            InitializeComponent();
        }
    }
}
