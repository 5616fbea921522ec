using System.Windows;

namespace Pro.ExControls.AttachedProperty
{
    /// <summary>
    /// 列附加属性: Visible tells whether a grid column is offered in the column settings
    /// (true unless a column sets it false).
    /// </summary>
    public static class ExColumn
    {
        public static readonly DependencyProperty VisibleProperty =
            DependencyProperty.RegisterAttached("Visible", typeof(bool), typeof(ExColumn), new PropertyMetadata(true));

        public static bool GetVisible(DependencyObject obj)
        {
            return (bool)obj.GetValue(VisibleProperty);
        }

        public static void SetVisible(DependencyObject obj, bool value)
        {
            obj.SetValue(VisibleProperty, value);
        }
    }
}
