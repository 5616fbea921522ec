using System.Windows;

namespace Editor.Application.NoticeWindow
{
    /// <summary>
    /// 上传前询问是否检测追踪参数；ReturnData 为用户的选择
    /// </summary>
    public partial class TrackCheckTips : Window
    {
        public TrackCheckTips()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 是否检测
        /// </summary>
        public bool ReturnData { get; private set; }

        private void CheckButton_Click(object sender, RoutedEventArgs e)
        {
            ReturnData = true;
            this.Close();
        }

        private void SkipButton_Click(object sender, RoutedEventArgs e)
        {
            ReturnData = false;
            this.Close();
        }
    }
}
