/*
 * WPF user control with no logic of its own beyond construction, which first loads a dynamic
 * assembly and then builds the control from its XAML markup.
 */
using Pro.ExControls.UserControls;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using System.Windows.Threading;
using Editor.Domain;
using Jw.Common;
using Editor.Application.CustomControls.JwTextBox;
using Editor.Application.CustomControls.JwImageItem;
using Editor.Application.CustomControls.CustomControlsGoodsCardSubChain;

namespace Editor.Application.Operate.EditPanel
{
    /// <summary>
    /// 高级 商品卡片-带子系列 独立编辑界面
    /// </summary>
    public partial class SeniorGoodsCardSubChainEdit : UserControl
    {
        public SeniorGoodsCardSubChainEdit()
        {
            // Placed ahead of InitializeComponent, so the assembly load has already run when the
            // XAML is parsed and its controls are instantiated.
            IndependentEditHandle.LoadDynamicAssembly();
            InitializeComponent();
        }

    }
}
