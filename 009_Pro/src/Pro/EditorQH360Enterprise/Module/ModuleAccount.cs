using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.CommEnum;
using Privonex.MainSDK.V2.MyModels.User;

namespace Pro.EditorQH360Enterprise.Module
{
    /// <summary>
    /// 账户管理: the account module of the main window, holding the account list, each account's
    /// online status and the buttons that the user's rights show or hide.
    /// </summary>
    public class ModuleAccount : UserControl
    {
        public AccountControl mAccountControl;

        /// <summary>
        /// 各账户在线状态
        /// </summary>
        public Dictionary<long, EOnlineStatus> OnlineStatus { get; } = new Dictionary<long, EOnlineStatus>();

        public Button Button_AddCustomer { get; } = new Button();

        public Button Button_AddAgent { get; } = new Button();

        public StackPanel Panel_Agent { get; } = new StackPanel();

        public ModuleAccount()
        {
            mAccountControl = new AccountControl();
            // The managers reach the account view through MianManager.AccountModule.
            Manager.MianManager.AccountModule = this;
            StackPanel bar = new StackPanel() { Orientation = Orientation.Horizontal };
            bar.Children.Add(Button_AddCustomer);
            bar.Children.Add(Button_AddAgent);
            bar.Children.Add(Panel_Agent);
            DockPanel dock = new DockPanel();
            DockPanel.SetDock(bar, Dock.Top);
            dock.Children.Add(bar);
            dock.Children.Add(mAccountControl);
            Content = dock;
        }

        public void SetOnlineStatus(long aID, EOnlineStatus aStatus)
        {
            OnlineStatus[aID] = aStatus;
            mAccountControl.mAccountList.SetAccountOnlineStatus(aID, aStatus);
        }

        /// <summary>
        /// 登录后加入账户: accounts not yet shown are added, shown ones are replaced.
        /// </summary>
        public void SetUserInfo(List<ResAccList> aList)
        {
            ToUpDateData(aList);
        }

        public void ToUpDateData(ResAccList aAccount)
        {
            ToUpDateData(new List<ResAccList>() { aAccount });
        }

        public void ToUpDateData(List<ResAccList> aList)
        {
            if (aList == null) return;
            // New accounts are loaded into the account list (which then refreshes their info);
            // shown ones only take the new values, so a refresh does not start another.
            List<ResAccList> added = new List<ResAccList>();
            foreach (ResAccList item in new List<ResAccList>(aList))
            {
                int index = IndexOf(item.Aid);
                if (index < 0)
                {
                    mAccountControl.Accounts.Add(item);
                    added.Add(item);
                }
                else
                {
                    mAccountControl.Accounts[index] = item;
                    mAccountControl.mAccountList.RefreshAccountItem(item);
                }
            }
            if (added.Count > 0)
                mAccountControl.mAccountList.ApplyAccountsFromServer(added);
        }

        public void ToDeleteAccount(List<long> aIDList)
        {
            foreach (long id in aIDList)
            {
                int index = IndexOf(id);
                if (index >= 0)
                    mAccountControl.Accounts.RemoveAt(index);
                OnlineStatus.Remove(id);
            }
            mAccountControl.mAccountList.RemoveAccountItems(aIDList);
        }

        public void ResetAddCustomerAccountVisibility(bool aShow)
        {
            Button_AddCustomer.Visibility = aShow ? Visibility.Visible : Visibility.Collapsed;
            mAccountControl.mAccountList.SetAddCustomerVisible(aShow);
        }

        public void ResetAddAgentAccountVisibility(bool aShow)
        {
            Button_AddAgent.Visibility = aShow ? Visibility.Visible : Visibility.Collapsed;
            mAccountControl.mAccountList.SetAgentButtonsVisible(aShow);
        }

        public void ResetAgentVisibility(bool aShow)
        {
            Panel_Agent.Visibility = aShow ? Visibility.Visible : Visibility.Collapsed;
        }

        public void RefreshAccountView()
        {
            mAccountControl.RefreshAccount();
        }

        /// <summary>
        /// 支付完成: the accounts are shown again with the new rights.
        /// </summary>
        public void OpenPay()
        {
            mAccountControl.NeedReload = true;
        }

        private int IndexOf(long aID)
        {
            for (int i = 0; i < mAccountControl.Accounts.Count; i++)
            {
                if (mAccountControl.Accounts[i].Aid == aID)
                    return i;
            }
            return -1;
        }
    }
}
