/*
 * Code-behind for a WPF user control whose content comes entirely from its XAML markup.
 */
namespace Editor.Application.Operate.EditPanel
{
    using System.Windows.Controls;

    /// <summary>
    /// 高级金矿编辑界面
    /// </summary>
    public partial class SeniorGoldenEdit : UserControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public SeniorGoldenEdit()
        {
            // Builds the child elements declared in the markup, so they must not be touched before
            // this call.
            InitializeComponent();
        }
    }
}
