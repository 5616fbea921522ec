using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;

namespace Pro.EditorQH360Enterprise.ProSystem
{
    /// <summary>
    /// 切换身份: lists the signed-in user's other identities; choosing one switches the program
    /// to it through RefreshAccount, then the login name and the VIP mark are shown again.
    /// </summary>
    public class ChangeIdentity : UserControl
    {
        /// <summary>
        /// 切换账户: the switch itself.
        /// </summary>
        public event Func<MUserCache, Result<MUserCache>> RefreshAccount;

        public event Action SetLoginName;

        /// <summary>
        /// False while a switch runs, true again when it is done.
        /// </summary>
        public event Action<bool> IsSwitchIdentity;

        public event Action RefreshVIP;

        private readonly ListBox ListBox_Identity = new ListBox() { DisplayMemberPath = "Mobile" };

        private ToggleButton _Toggle;

        public ChangeIdentity()
        {
            ListBox_Identity.SelectionChanged += ListBox_Identity_SelectionChanged;
            Content = ListBox_Identity;
        }

        /// <summary>
        /// 显示身份列表
        /// </summary>
        public void DataSource(List<MUserCacheItem> aUsers, ToggleButton aToggle)
        {
            _Toggle = aToggle;
            ListBox_Identity.SelectionChanged -= ListBox_Identity_SelectionChanged;
            ListBox_Identity.ItemsSource = aUsers;
            ListBox_Identity.SelectedItem = null;
            ListBox_Identity.SelectionChanged += ListBox_Identity_SelectionChanged;
        }

        private void ListBox_Identity_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            MUserCacheItem item = ListBox_Identity.SelectedItem as MUserCacheItem;
            if (item == null) return;
            if (_Toggle != null) _Toggle.IsChecked = false;
            Switch(item);
        }

        /// <summary>
        /// 切换到所选身份
        /// </summary>
        public bool Switch(MUserCacheItem aItem)
        {
            IsSwitchIdentity?.Invoke(false);
            try
            {
                Result<MUserCache> result = RefreshAccount?.Invoke(new MUserCache() { Uid = aItem.Uid, Mobile = aItem.Mobile });
                if (result == null || result.status != ResutStatus.success)
                    return false;
                SetLoginName?.Invoke();
                RefreshVIP?.Invoke();
                return true;
            }
            finally
            {
                IsSwitchIdentity?.Invoke(true);
            }
        }
    }
}
