using System.Windows.Controls;

namespace Pro.ExControls.UserControls
{
    /// <summary>
    /// 记录数: how many rows a list holds and how many of them are selected.
    /// </summary>
    public class RecordCount : UserControl
    {
        private readonly TextBlock TextBlock_Selected = new TextBlock();

        private readonly TextBlock TextBlock_Total = new TextBlock();

        public RecordCount()
        {
            StackPanel panel = new StackPanel() { Orientation = Orientation.Horizontal };
            panel.Children.Add(new TextBlock() { Text = "已选 " });
            panel.Children.Add(TextBlock_Selected);
            panel.Children.Add(new TextBlock() { Text = " / 共 " });
            panel.Children.Add(TextBlock_Total);
            Content = panel;
        }

        public string RecordCountTextStr
        {
            get { return TextBlock_Total.Text; }
            set { TextBlock_Total.Text = value; }
        }

        public string SelectedCountTextStr
        {
            get { return TextBlock_Selected.Text; }
            set { TextBlock_Selected.Text = value; }
        }
    }
}
