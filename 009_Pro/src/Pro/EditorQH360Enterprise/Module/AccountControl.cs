using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using Privonex.MainSDK.V2.MyModels.User;
using Pro.EditorQH360Enterprise.Controls.Account;
using Pro.EditorQH360Enterprise.Manager;

namespace Pro.EditorQH360Enterprise.Module
{
    /// <summary>
    /// 账户列表: the accounts of the signed-in user, as the account module shows them (in the
    /// account list, AccountList).
    /// </summary>
    public class AccountControl : UserControl
    {
        /// <summary>
        /// Set when the accounts changed while the view was hidden; RefreshAccount reloads them.
        /// </summary>
        public bool NeedReload = false;

        public ObservableCollection<ResAccList> Accounts { get; } = new ObservableCollection<ResAccList>();

        /// <summary>
        /// 账户列表界面
        /// </summary>
        public AccountList mAccountList;

        public AccountControl()
        {
            mAccountList = new AccountList();
            Content = mAccountList;
        }

        /// <summary>
        /// 清空账户
        /// </summary>
        public void ClearAccounts()
        {
            Accounts.Clear();
            mAccountList.ClearAccountData();
        }

        /// <summary>
        /// 重新加载账户: the list is filled again from the user's accounts.
        /// </summary>
        public void RefreshAccount()
        {
            NeedReload = false;
            Accounts.Clear();
            if (UserManager.UserAccounts != null)
            {
                foreach (ResAccList item in UserManager.UserAccounts)
                    Accounts.Add(item);
                mAccountList.ApplyAccountsFromServer(new List<ResAccList>(UserManager.UserAccounts));
            }
        }

        /// <summary>
        /// 添加账户: a client account signs in; the start-up popups go on when it is done.
        /// </summary>
        public void ToShowAddAccount()
        {
            try
            {
                MianManager.ToLoginAccount("");
            }
            finally
            {
                PopupManager.SetManual();
            }
        }
    }
}
