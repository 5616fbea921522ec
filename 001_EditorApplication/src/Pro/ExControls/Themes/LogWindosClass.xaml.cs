using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.CodeDom.Compiler;

namespace Pro.ExControls.Themes
{
    /// <summary>
    /// LogWindosClass.xaml 的交互逻辑
    /// </summary>
    public class LogWindosClass : ResourceDictionary
    {
    }

}
