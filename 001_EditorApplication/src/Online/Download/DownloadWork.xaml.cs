using System.Windows;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;

namespace Editor.Application.Online.Download
{
    /// <summary>
    /// 下载窗口：一个账户按下载选择下载
    /// </summary>
    public partial class DownloadWork : Window
    {
        private readonly DBKey mKey;

        private readonly DownloadSelectInfo mSelectInfo;

        public DownloadWork(DBKey aKey, DownloadSelectInfo aSelectInfo)
        {
            InitializeComponent();
            mKey = aKey;
            mSelectInfo = aSelectInfo;
        }
    }
}
