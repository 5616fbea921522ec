using System.Windows.Controls;

namespace Pro.EditorQH360Enterprise.ProSystem
{
    /// <summary>
    /// 意见反馈: the suggestion popup of the main window.
    /// </summary>
    public class SuggestSupport : UserControl
    {
        public TextBox TextBox_Suggest { get; } = new TextBox() { AcceptsReturn = true, MinHeight = 60 };

        public SuggestSupport()
        {
            var panel = new StackPanel();
            panel.Children.Add(TextBox_Suggest);
            Content = panel;
        }
    }
}
