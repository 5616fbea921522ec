using System.Windows;

namespace Pro.ExControls.Windows
{
    /// <summary>
    /// 程序主窗体的基类
    /// </summary>
    public class ProWindow : Window
    {
    }
}
