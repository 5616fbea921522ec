using System.Windows;

namespace Editor.Application.NoticeWindow
{
    /// <summary>
    /// 游客不能上传的提示
    /// </summary>
    public partial class CheckGuest : Window
    {
        public CheckGuest()
        {
            InitializeComponent();
        }
    }
}
