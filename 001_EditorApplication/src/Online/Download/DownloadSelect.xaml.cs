using System.Windows;
using Editor.Application.Command;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;

namespace Editor.Application.Online.Download
{
    /// <summary>
    /// 下载选择：是否清除本地其他数据、是否下载分组的创意图片；确定后打开下载窗口
    /// </summary>
    public partial class DownloadSelect : Window
    {
        private readonly DBKey mKey;

        public DownloadSelect(DBKey aKey)
        {
            InitializeComponent();
            mKey = aKey;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            var selectInfo = new DownloadSelectInfo { ClearOther = ClearOther.IsChecked == true, IsDownloadIdeaImg = IsDownloadIdeaImg.IsChecked == true ? 1 : 0 };
            Window owner = this.Owner;
            this.Close();
            DownloadCommand.ShowDownloadWork(mKey, selectInfo, owner);
        }
    }
}
