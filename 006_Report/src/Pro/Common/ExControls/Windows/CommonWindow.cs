using System.Windows;
using System.Windows.Controls;

namespace Pro.Common.ExControls.Windows
{
    /// <summary>
    /// 自定义模板窗体的基类：模板中的窗体层（WindowLayer）由派生类取得
    /// </summary>
    public abstract class CommonWindow : Window
    {
        /// <summary>
        /// 模板中的窗体层
        /// </summary>
        public abstract Grid WindowLayer { get; }
    }
}
