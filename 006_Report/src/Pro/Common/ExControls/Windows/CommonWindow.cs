using System.Windows;
using System.Windows.Controls;
using Pro.Common.Log;

namespace Pro.Common.ExControls.Windows
{
    /// <summary>
    /// 自定义模板窗体的基类：模板中的窗体层（WindowLayer）由派生类取得
    /// </summary>
    public abstract class CommonWindow : Window
    {
        /// <summary>
        /// 窗体日志
        /// </summary>
        protected static readonly MyLogParent Log = new MyLogParent(MyLogParent.DefaultLogLevel, "CommonWindow");

        /// <summary>
        /// 模板中的窗体层
        /// </summary>
        public abstract Grid WindowLayer { get; }
    }
}
