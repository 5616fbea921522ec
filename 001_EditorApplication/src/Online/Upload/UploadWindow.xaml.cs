using System.Windows;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;

namespace Editor.Application.Online.Upload
{
    /// <summary>
    /// 上传窗口：一个账户按上传选择（数据类型及其UUID）上传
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
        }
    }
}
