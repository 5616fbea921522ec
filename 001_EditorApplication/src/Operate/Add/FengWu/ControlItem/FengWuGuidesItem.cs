using System.Windows;
using System.Windows.Controls;
using Editor.Application.CustomControls.JwTextBox;
using Editor.Domain.Common;

namespace Editor.Application.Operate.Add.FengWu.ControlItem
{
    /// <summary>
    /// 凤舞指引的一条链接：标题、链接文字、链接网址，可删除时显示删除按钮。
    /// </summary>
    public class FengWuGuidesItem : UserControl
    {
        public DBKey mKey = new DBKey();

        public Window mOwner;

        /// <summary>
        /// 标题（链接1、链接2…）
        /// </summary>
        public readonly Label Label_Title = new Label();

        /// <summary>
        /// 链接文字
        /// </summary>
        public readonly EditorTextBox TextBox_Text = new EditorTextBox();

        /// <summary>
        /// 链接网址
        /// </summary>
        public readonly EditorTextBox TextBox_Url = new EditorTextBox();

        private readonly Button mDelete = new Button { Content = "删除" };

        /// <summary>
        /// 点击删除按钮；sender 为本项
        /// </summary>
        public event RoutedEventHandler DeleteEvent;

        public FengWuGuidesItem()
        {
            TextBox_Text.GetDBKey = () => { return mKey; };
            TextBox_Text.GetOwner = () => { return mOwner; };
            TextBox_Url.GetDBKey = () => { return mKey; };
            TextBox_Url.GetOwner = () => { return mOwner; };
            mDelete.Click += (s, e) => { DeleteEvent?.Invoke(this, e); };

            StackPanel panel = new StackPanel();
            panel.Children.Add(Label_Title);
            panel.Children.Add(TextBox_Text);
            panel.Children.Add(TextBox_Url);
            panel.Children.Add(mDelete);
            Content = panel;
        }

        /// <summary>
        /// 是否可删除（显示删除按钮）。默认可删除：按“添加链接”加入的项不设置它；
        /// 由数据载入的前三项设为不可删除。
        /// </summary>
        public bool CanDelete
        {
            get { return mDelete.Visibility == Visibility.Visible; }
            set { mDelete.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }
    }
}
