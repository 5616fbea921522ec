using System.Threading.Tasks;
using System.Windows;
using Editor.BLL.Online.Upload;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;

namespace Editor.Application.Online.Upload
{
    /// <summary>
    /// 上传窗口：一个账户按上传选择（数据类型及其UUID）上传: when shown it runs the pre-upload check
    /// (UploadCheckData.Check) and then the upload (UploadWorkHelper.Upload) off the UI thread,
    /// showing their progress and the failures each reports.
    /// </summary>
    public partial class UploadWindow : Window
    {
        private readonly DBKey mKey;

        private readonly UploadSelectInfo mSelectInfo;

        private readonly bool mIsUploadSubset;

        public UploadWindow(DBKey aKey, UploadSelectInfo aSelectInfo, bool aIsUploadSubset)
        {
            InitializeComponent();
            mKey = aKey;
            mSelectInfo = aSelectInfo;
            mIsUploadSubset = aIsUploadSubset;
            Loaded += (s, e) => StartUpload();
        }

        private void StartUpload()
        {
            TaskCommand command = new TaskCommand(mKey, Title, null);
            command.ReportValueEvent += (c, value, max, data) => Dispatcher.BeginInvoke(new System.Action(() =>
            {
                Progress.Maximum = max > 0 ? max : 1;
                Progress.Value = value;
                UploadWorkProgressItem progress = data as UploadWorkProgressItem;
                if (progress != null && progress.isError == true && progress.ErrorData != null)
                {
                    Messages.Items.Add(progress.ErrorData.DataType + " " + progress.ErrorData.Name + ": " + progress.ErrorData.Desc);
                }
                UploadCheckProgressItem checkProgress = data as UploadCheckProgressItem;
                if (checkProgress != null && checkProgress.isError == true && checkProgress.ErrorData != null)
                {
                    Messages.Items.Add(checkProgress.ErrorData.DataType + " " + checkProgress.ErrorData.Name + ": " + checkProgress.ErrorData.Desc);
                }
            }));
            Closing += (s, e) => command.IsCancel = true;
            Task.Run(() =>
            {
                UploadCheckResult result = UploadCheckData.Check(command, mSelectInfo);
                bool done = result != null && new UploadWorkHelper(command, result).Upload();
                Dispatcher.BeginInvoke(new System.Action(() => Messages.Items.Add(done ? "上传完成" : "上传未完成")));
            });
        }
    }
}
