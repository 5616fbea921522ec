using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Privonex.MainSDK.V2.MyModels.User;
using Report.Bll.BLLManager;
using Report.Model.Common;

namespace Report.MainReport.View
{
    /// <summary>
    /// 选择账户: lists the user's accounts, the given ones selected; OK keeps at most the given
    /// number of the selected accounts in ResultAccount (null when cancelled).
    /// </summary>
    public partial class AddReport : Window
    {
        private readonly int mMaxCount;

        public ObservableCollection<MoudleAccountViewModel> ResultAccount { get; private set; }

        public AddReport(ObservableCollection<MoudleAccountViewModel> aCheckedAccounts, int aMaxCount)
        {
            InitializeComponent();
            mMaxCount = aMaxCount;
            AccountList.SelectionMode = aMaxCount == 1 ? SelectionMode.Single : SelectionMode.Extended;
            List<ResAccList> tAccounts = AccountManager.GetAccountList != null ? AccountManager.GetAccountList() : null;
            List<MoudleAccountViewModel> tItems = (tAccounts ?? new List<ResAccList>())
                .Select(a => new MoudleAccountViewModel { VAccountID = a.Aid, VAccountName = a.AName, LoginName = a.LName }).ToList();
            AccountList.ItemsSource = tItems;
            if (aCheckedAccounts != null)
            {
                foreach (MoudleAccountViewModel tItem in tItems.Where(i => aCheckedAccounts.Any(c => c.VAccountID == i.VAccountID)))
                {
                    if (AccountList.SelectionMode == SelectionMode.Single)
                    {
                        AccountList.SelectedItem = tItem;
                        break;
                    }
                    AccountList.SelectedItems.Add(tItem);
                }
            }
        }

        private void button_OK_Click(object sender, RoutedEventArgs e)
        {
            ResultAccount = new ObservableCollection<MoudleAccountViewModel>(AccountList.SelectedItems.Cast<MoudleAccountViewModel>().Take(mMaxCount));
            DialogResult = true;
        }
    }
}
