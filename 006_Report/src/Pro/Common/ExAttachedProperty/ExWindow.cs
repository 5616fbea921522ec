using System.Windows;

namespace Pro.Common.ExAttachedProperty
{
    /// <summary>
    /// 窗体附加属性：IsBackground 表示窗体正处于弹出窗口之后（背景变灰）
    /// </summary>
    public class ExWindow
    {
        public static readonly DependencyProperty IsBackgroundProperty =
            DependencyProperty.RegisterAttached("IsBackground", typeof(bool), typeof(ExWindow), new PropertyMetadata(false));

        public static bool GetIsBackground(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsBackgroundProperty);
        }

        public static void SetIsBackground(DependencyObject obj, bool value)
        {
            obj.SetValue(IsBackgroundProperty, value);
        }
    }
}
