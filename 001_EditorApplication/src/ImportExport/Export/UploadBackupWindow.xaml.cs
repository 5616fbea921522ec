using System.Windows;
using Editor.Domain.Common;

namespace Editor.Application.ImportExport.Export
{
    /// <summary>
    /// 备份到云端: the backup's remark, mReturnName (null when cancelled).
    /// </summary>
    public partial class UploadBackupWindow : Window
    {
        private readonly DBKey mKey;

        public string mReturnName;

        public UploadBackupWindow(DBKey aKey)
        {
            InitializeComponent();
            mKey = aKey;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            mReturnName = TextBox_Remark.Text;
            Close();
        }
    }
}
