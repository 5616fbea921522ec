/*
 * Code-behind for a WPF user control that adds no logic beyond loading its XAML markup.
 */
using System.Windows.Controls;

namespace Editor.Application.Operate.EditPanel
{
    /// <summary>
    /// 高级实时流量编辑界面
    /// </summary>
    public partial class SeniorHunterEdit : UserControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public SeniorHunterEdit()
        {
            // Loads the elements declared in the markup, and any named elements stay null until
            // this runs.
            InitializeComponent();
        }
    }
}
