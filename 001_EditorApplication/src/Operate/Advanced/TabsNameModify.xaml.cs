using System.Windows;
using Editor.BLL.ImportExport.Export;
using Editor.Domain.Common;

namespace Editor.Application.Operate.Advanced
{
    /// <summary>
    /// 修改备份名称：the backup's new name is written to the cloud file's description
    /// (TagExport.UpdataTabsinfo); mReturnStr holds it when that succeeded, else stays empty.
    /// </summary>
    public partial class TabsNameModify : Window
    {
        public string mReturnStr = "";

        private readonly MTabsREduction mItem;

        public TabsNameModify(MTabsREduction aItem)
        {
            InitializeComponent();
            mItem = aItem;
            TextBox_Name.Text = aItem.BackUpName;
            Button_Ok.Click += Button_Ok_Click;
        }

        private void Button_Ok_Click(object sender, RoutedEventArgs e)
        {
            string name = TextBox_Name.Text.Trim();
            if (name.Length > 0 && TagExport.UpdataTabsinfo(new MTabsREduction { BackUpUUID = mItem.BackUpUUID, BackUpName = name }))
            {
                mReturnStr = name;
            }
            Close();
        }
    }
}
