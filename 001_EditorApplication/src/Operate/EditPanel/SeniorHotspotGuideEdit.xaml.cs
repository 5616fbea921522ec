/*
 * Code-behind for a WPF user control whose constructor only loads its layout from the matching
 * XAML, which forms the other part of this partial class.
 */
using Editor.Application.CustomControls.JwImageItem;
using Pro.ExControls.UserControls;
using Editor.Application.CustomControls;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.EditPanel
{
    /// <summary>
    /// 高级热点指引编辑面板
    /// </summary>
    public partial class SeniorHotspotGuideEdit:UserControl
    {
        #region 构造方法
        /// <summary>
        /// 高级热点指引编辑面板构造方法
        /// </summary>
        public SeniorHotspotGuideEdit()
        {
            // Builds the element tree from the XAML markup; named elements declared there stay
            // null until this returns, so any constructor code using them must come after.
            InitializeComponent();
        }
        #endregion
    }
}
