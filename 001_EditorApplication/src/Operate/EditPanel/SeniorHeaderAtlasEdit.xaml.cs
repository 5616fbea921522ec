/*
 * WPF user control whose code-behind only constructs it: a dynamic assembly is loaded first, then
 * InitializeComponent builds the elements from XAML.
 */
using Editor.Application.CustomControls.CustomControlsHeaderAtlas;
using Editor.Application.CustomControls.JwImageItem;
using Editor.Application.CustomControls.JwTextBox;
using Editor.Domain;
using Jw.Common;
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
            // Runs before InitializeComponent, so the load is finished before the markup is parsed
            // and its elements are created.
            IndependentEditHandle.LoadDynamicAssembly();
            InitializeComponent();
        }
    }
}
