using System.Windows;
using Editor.Domain.Common;
using Editor.Domain.Common.Export;

namespace Editor.Application.ImportExport.Export
{
    /// <summary>
    /// 导出账户: the file to export the account to; ReturnResult is true when confirmed with a
    /// path, ReturnData the export's options.
    /// </summary>
    public partial class AccountExportWindow : Window
    {
        private readonly DBKey mKey;

        public bool ReturnResult;

        public ExportSelectModel ReturnData;

        public AccountExportWindow(DBKey aKey)
        {
            InitializeComponent();
            mKey = aKey;
        }

        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new Microsoft.Win32.SaveFileDialog { FileName = mKey.Key + ".edb" };
            if (dialog.ShowDialog(this) == true)
            {
                TextBox_Path.Text = dialog.FileName;
            }
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(TextBox_Path.Text))
            {
                return;
            }
            ReturnData = new ExportSelectModel { FilePath = TextBox_Path.Text };
            ReturnResult = true;
            Close();
        }
    }
}
