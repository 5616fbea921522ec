using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using DownloadSync;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;
using Privonex.qh360api.Common;
using Pro.Common;

namespace Editor.Application.Online.Download
{
    /// <summary>
    /// 下载窗口：一个账户按下载选择下载: when shown it fetches the account's file from the platform
    /// (DownloadWorkFile.Fetch) and hands it to DownloadWorker (ReadCsvFile) off the UI thread,
    /// showing the progress, the worker's messages and the failures; closing it cancels.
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
            Loaded += (s, e) => StartDownload();
        }

        private void StartDownload()
        {
            TaskCommand command = new TaskCommand(mKey, Title, null);
            command.ReportMessageEvent += (c, data) => Dispatcher.BeginInvoke(new System.Action(() =>
            {
                DownloadReportDetailItemModel item = data as DownloadReportDetailItemModel;
                if (item != null)
                {
                    Messages.Items.Add(new ListBoxItem { Content = item.Title + " " + item.Content + " " + item.Desc, Foreground = item.TextColor ?? Messages.Foreground });
                }
            }));
            Closing += (s, e) => command.IsCancel = true;
            Task.Run(() =>
            {
                string filePath;
                APIResult fetched = DownloadWorkFile.Fetch(command, (title, info) => ShowProgress(info.DownloadByteSize, MyConvert.ToLong(info.FileInfo.fileSize)), out filePath);
                bool done = fetched.status == ResultStatus.success
                    && new DownloadWorker(command, mSelectInfo, filePath, (value, max, type) => ShowProgress(value, max)).ReadCsvFile();
                Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    foreach (FailureItem failure in fetched.failures ?? new System.Collections.Generic.List<FailureItem>())
                    {
                        Messages.Items.Add(failure.message);
                    }
                    Messages.Items.Add(done ? "下载完成" : "下载未完成");
                }));
            });
        }

        private void ShowProgress(double aValue, double aMax)
        {
            Dispatcher.BeginInvoke(new System.Action(() =>
            {
                Progress.Maximum = aMax > 0 ? aMax : 1;
                Progress.Value = aValue;
            }));
        }
    }
}
