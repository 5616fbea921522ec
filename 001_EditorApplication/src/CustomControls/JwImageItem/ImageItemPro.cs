using System;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.Common;
using Microsoft.Win32;

namespace Editor.Application.CustomControls.JwImageItem
{
    /// <summary>
    /// 图片选择项: a path box with a browse button; the chosen file's path is what the panels read.
    /// </summary>
    public class ImageItemPro : UserControl
    {
        public static readonly DependencyProperty DialogTitleProperty =
            DependencyProperty.Register("DialogTitle", typeof(string), typeof(ImageItemPro), new PropertyMetadata(""));
        public static readonly DependencyProperty FilterProperty =
            DependencyProperty.Register("Filter", typeof(string), typeof(ImageItemPro), new PropertyMetadata(""));

        /// <summary>
        /// 获取当前记录的DBKey
        /// </summary>
        public Func<DBKey> GetDBKey;

        private readonly TextBox mPathBox = new TextBox();

        public ImageItemPro()
        {
            DockPanel panel = new DockPanel();
            Button browse = new Button { Content = "..." };
            DockPanel.SetDock(browse, Dock.Right);
            browse.Click += Browse_Click;
            panel.Children.Add(browse);
            panel.Children.Add(mPathBox);
            Content = panel;
        }

        /// <summary>
        /// 选择文件对话框标题
        /// </summary>
        public string DialogTitle
        {
            get { return (string)GetValue(DialogTitleProperty); }
            set { SetValue(DialogTitleProperty, value); }
        }

        /// <summary>
        /// 选择文件对话框过滤
        /// </summary>
        public string Filter
        {
            get { return (string)GetValue(FilterProperty); }
            set { SetValue(FilterProperty, value); }
        }

        /// <summary>
        /// 图片路径 (trimmed)
        /// </summary>
        public string GetImagePath()
        {
            return mPathBox.Text == null ? string.Empty : mPathBox.Text.Trim();
        }

        /// <summary>
        /// 设置图片路径
        /// </summary>
        public void SetImagePath(string aPath)
        {
            mPathBox.Text = aPath ?? string.Empty;
        }

        private void Browse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = DialogTitle;
            if (!string.IsNullOrEmpty(Filter))
            {
                dialog.Filter = Filter;
            }
            if (dialog.ShowDialog(Window.GetWindow(this)) == true)
            {
                SetImagePath(dialog.FileName);
            }
        }
    }
}
