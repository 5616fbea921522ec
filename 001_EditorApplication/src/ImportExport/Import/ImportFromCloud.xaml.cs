using System.Windows;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.File;

namespace Editor.Application.ImportExport.Import
{
    /// <summary>
    /// 从云备份导入: lists the account backups kept with the file service; the chosen one is
    /// mReturn (null when none is chosen).
    /// </summary>
    public partial class ImportFromCloud : Window
    {
        public CloudBackupModel mReturn;

        public ImportFromCloud()
        {
            InitializeComponent();
            var result = new FileService().getSoftData(new FileSoftData_QueryReq
            {
                proid = EditorConfig.ProductType,
                pf = Jw.Common.EPlatform.windows,
                ft = EFileYunType.desktop_office365_data
            });
            if (result.status == ResutStatus.Success && result.body != null)
            {
                BackupList.ItemsSource = result.body.list;
            }
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            var item = BackupList.SelectedItem as FileSoftData_ItemRsp;
            if (item != null)
            {
                mReturn = new CloudBackupModel { DownloadPath = item.ed };
            }
            Close();
        }
    }
}
