/*
 * A popup window where the user picks which child accounts from the list given to LoadData to add
 * for the current login. Rows are built as AccountSelectModel items and shown through a
 * MemoryGridHelper. The helper calls back into this window to copy items, switch row status and
 * report selected and total counts, and those counts drive the record counter and the three-state
 * select-all check box. Typing in the search box restarts a delay timer, and its tick filters the
 * stored list and rebuilds the grid. Save maps the selected rows back to account items and runs
 * AddCustomer on a thread-pool thread, and callers read ReturnResult and ReturnData once the
 * window closes.
 */
using Pro.ExControls.Windows;
using Prilarix.Common;
using Privonex.Loginapi.LoginQH360.Model;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;
using Pro.EditorQH360Enterprise.Common;
using Pro.EditorQH360Enterprise.Config;
using Pro.EditorQH360Enterprise.Manager;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Pro.EditorQH360Enterprise.Controls.Account
{
    /// <summary>
    /// 选择账户
    /// </summary>
    public partial class AgentAccountSelect : Prilarix.Control.JwWindowPopup
    {
        /// <summary>
        /// 已选择账户数据
        /// </summary>
        public List<ChildrenAccountItem> mSelectAccountData;
        /// <summary>
        /// 返回数据
        /// </summary>
        public List<ChildrenAccountItem> ReturnData;
        /// <summary>
        /// 返回结果
        /// </summary>
        public bool ReturnResult;
        /// <summary>
        /// Login of the managing account; AddCustomer uses its LoginName and LoginPassword for the
        /// add request and the per-account login name.
        /// </summary>
        MLoginQH360AccountRsp mLoginInfo;
        /// <summary>
        /// Debounce timer for the search box; each text change restarts it, and its tick runs the
        /// search once.
        /// </summary>
        DispatcherTimer mDelayTimer;
        private Editor.Application.CustomControls.CustomDataGrid.MemoryGridHelper<AccountSelectModel> mMemoryGridHelper;
        /// <summary>
        /// The full, unfiltered list from LoadData, kept as the same list object. Search filters
        /// from it and Save resolves selected IDs against it. It stays the empty list from the
        /// constructor until LoadData gets a non-empty list, and while empty Cancel closes without
        /// asking.
        /// </summary>
        List<ChildrenAccountItem> mCustomerList;
        private RoutedCommand mSelectAllCommand;
        /// <summary>
        /// True only while SetSelectAllCheckIsChecked changes the check box from code, so the
        /// Checked and Unchecked handlers raised by that change return early instead of running
        /// SelectAll or UnSelected again.
        /// </summary>
        private bool IsKeyUpEvent = false;
        public AgentAccountSelect(Window aOwner, MLoginQH360AccountRsp aManagerLoginModel)
        {
            mSelectAccountData = new List<ChildrenAccountItem>();
            ReturnData = new List<ChildrenAccountItem>();
            mCustomerList = new List<ChildrenAccountItem>();
            mSelectAllCommand = new RoutedCommand();
            mLoginInfo = aManagerLoginModel;
            if (aOwner != null)
            {
                this.Owner = aOwner;
                this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            // InitData runs after InitializeComponent because it wires the named XAML elements
            // (buttons, search box, grid, key bindings), which exist only once the component is
            // initialized.
            InitializeComponent();
            InitData();
        }
        /// <summary>
        /// Callers should call this after construction; it relies on the grid helper that InitData
        /// creates. A null or empty list shows a notice, disables Save and leaves mCustomerList
        /// empty; otherwise the list is stored and shown.
        /// </summary>
        public void LoadData(List<ChildrenAccountItem> aCustomerList)
        {
            try
            {
                if (aCustomerList == null || aCustomerList == null || aCustomerList.Count == 0)
                {
                    Label_Account.Content = "没有找到具备添加权限的账户！";
                    Label_Account.Visibility = System.Windows.Visibility.Visible;
                    Button_Save.IsEnabled = false;
                    return;
                }
                mCustomerList = aCustomerList;
                UpdateDataList(aCustomerList);
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("选取账户窗体加载账户数据", ex);
            }
        }
        void InitData()
        {
            try
            {
                this.Button_Save.Click += Button_Save_Click;
                this.Button_Cancel.Click += Button_Cancel_Click;

                mDelayTimer = new DispatcherTimer();
                // The five-argument TimeSpan constructor is days, hours, minutes, seconds,
                // milliseconds, so TextSearchDelay is read as milliseconds.
                mDelayTimer.Interval = new TimeSpan(0, 0, 0, 0, Editor.Domain.Config.EditorConfig.TextSearchDelay);
                mDelayTimer.Tick += MDelayTimer_Tick;
                this.TextBox_Search.TextChanged += TextBox_Search_TextChanged;

                this.SelectAllCheck.Checked += SelectAllCheck_Checked;
                this.SelectAllCheck.Unchecked += SelectAllCheck_Unchecked;

                // Ctrl+A is routed through mSelectAllCommand to the same SelectAll routine the
                // check box uses.
                var localHotkey = new Editor.Application.Manager.HotkeyModel { Key = Key.A, Modifier = ModifierKeys.Control };
                if (localHotkey != null)
                {
                    // 设置命令和事件
                    SelectAllBinding.Command = mSelectAllCommand;
                    SelectAllBinding.Executed += CommandBinding_Common_SelectAll_Executed;

                    // 设置快捷键
                    SelectAllKeyBinding.Key = localHotkey.Key;
                    SelectAllKeyBinding.Modifiers = localHotkey.Modifier;
                    SelectAllKeyBinding.Command = SelectAllBinding.Command;
                }
                // The helper gets the window, grid and scroll bar; its callbacks must be assigned
                // before InitControl.
                this.mMemoryGridHelper = new Editor.Application.CustomControls.CustomDataGrid.MemoryGridHelper<AccountSelectModel>(this, MyGrid, MyScrollBar);
                //清除数据
                this.mMemoryGridHelper.GridClearMateInfo = GridClearMateInfo;
                this.mMemoryGridHelper.GridCopyItem = GridCopyItem;
                this.mMemoryGridHelper.GridSelectCountChanged = GridSelectCountChanged;
                this.mMemoryGridHelper.GridSetSelectValue = GridSetSelectValue;
                this.mMemoryGridHelper.InitControl();
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("初始化数据列表", ex);
            }
        }
        private void Button_Cancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // With no loaded accounts there is nothing to lose, so the window closes at once with
            // a false result; otherwise the user must confirm, and answering No keeps the window
            // open.
            if (mCustomerList == null || mCustomerList.Count == 0)
            {
                ReturnResult = false;
                this.Close();
                return;
            }
            if (MessageDialog.Show("是否取消添加账户，取消后本次登录的账户将不能被操作！", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                ReturnResult = false;
                this.Close();
            }
        }
        private void Button_Save_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Selected rows carry only an ID, so each is mapped back to the full
            // ChildrenAccountItem by accountId. IDs not found in mCustomerList are dropped, and
            // List.Find returns the first match when IDs repeat.
            List<AccountSelectModel> localSelectModels = mMemoryGridHelper.ToGetSelectedDatas();
            mSelectAccountData.Clear();
            if (localSelectModels != null && localSelectModels.Count > 0)
            {
                foreach (var item in localSelectModels)
                {
                    var localData = this.mCustomerList.Find(c => c.accountId == item.ID);
                    if (localData != null)
                    {
                        mSelectAccountData.Add(localData);
                    }
                }
            }
            if (mSelectAccountData == null || mSelectAccountData.Count == 0)
            {
                MessageDialog.Show("请为此次登录添加操作账户！");
                return;
            }
            // AddCustomer runs off the UI thread, so every UI change inside goes through
            // InvokeHelper. Both buttons are disabled for the duration and re-enabled in finally;
            // the window closes only when AddCustomer returns true, so after a failure it stays
            // open for another try.
            ThreadPool.QueueUserWorkItem(q =>
            {
                try
                {
                    SetSaveButtonState(false);
                    ReturnResult = AddCustomer();
                    if (ReturnResult)
                    {
                        Editor.Domain.Common.InvokeHelper.Invoke(this, () =>
                        {
                            this.Close();
                        });
                    }
                }
                catch (Exception ex)
                {
                    Diagnostics.AppLog.Log.Print.Error("添加维护客户线程", ex);
                }
                finally
                {
                    SetSaveButtonState(true);
                }
            });
        }

        private void UpdateDataList(List<ChildrenAccountItem> aList)
        {
            try
            {
                // Accounts already held by UserManager, keyed by Aid; if an Aid repeats, the later
                // entry replaces the earlier one.
                Dictionary<long, ResAccList> localAccountDict = new Dictionary<long, ResAccList>();
                if (UserManager.UserAccounts != null && UserManager.UserAccounts.Count > 0)
                {
                    foreach (ResAccList item in UserManager.UserAccounts)
                    {
                        localAccountDict[item.Aid] = item;
                    }
                }

                List<AccountSelectModel> localModels = new List<AccountSelectModel>();
                foreach (ChildrenAccountItem item in aList)
                {
                    AccountSelectModel data = new AccountSelectModel();
                    data.ID = item.accountId;
                    data.Name = string.Format("{0}({1})", item.accountName, item.accountId);
                    // Known accounts are labelled as logged in and inserted at the top, others
                    // appended in input order. Because each known one goes to index 0, they end up
                    // reversed: input A, B, C with B and C known gives [A], then [B, A], then [C,
                    // B, A].
                    if (localAccountDict.ContainsKey(item.accountId))
                    {
                        data.SelectStatus = "已登录";
                        localModels.Insert(0, data);
                    }
                    else
                    {
                        data.SelectStatus = "";
                        localModels.Add(data);
                    }
                }
                // The grid is cleared, reloaded and every row selected, so after each load or
                // search all visible rows start selected and earlier picks are not kept.
                mMemoryGridHelper.ToBindingDataClear();
                mMemoryGridHelper.ToLoadBindingDataIndex(localModels);
                if (localModels != null && localModels.Count > 0)
                {
                    for (int i = 0; i < localModels.Count; i++)
                    {
                        mMemoryGridHelper.ToSetSelect(i);
                    }
                }
                mMemoryGridHelper.ToBindingDataUpdate();
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("打开【账户选择】窗体更新账户列表信息", ex);
            }
        }
        #region 列表显示事件
        /// <summary>
        /// 清理数据
        /// </summary>
        private void GridClearMateInfo()
        {
            try
            {
                SetRecordCount(0, 0);
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("清理数据", ex);
            }
        }
        /// <summary>
        /// Copy callback from the grid helper; both objects are cast with as, so anything other
        /// than AccountSelectModel throws and is only logged.
        /// </summary>
        private void GridCopyItem(object dis, object sou)
        {
            try
            {
                AccountSelectModel disObj = dis as AccountSelectModel;
                AccountSelectModel souObj = sou as AccountSelectModel;
                disObj.Copy(souObj);
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// Maps counts to the select-all state: none selected or empty list gives unchecked, all
        /// selected gives checked, anything between gives null (indeterminate). For example, 3 of 5
        /// selected sets null.
        /// </summary>
        private void GridSelectCountChanged(int aSelectCount, int aTotalCount)
        {
            try
            {
                //设置记录数
                SetRecordCount(aSelectCount, aTotalCount);

                if (aTotalCount == 0 || aSelectCount == 0)
                {
                    SetSelectAllCheckIsChecked(false);
                }
                else if (aSelectCount == aTotalCount)
                {
                    SetSelectAllCheckIsChecked(true);
                }
                else
                {
                    SetSelectAllCheckIsChecked(null);
                }
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// Only a row with empty status switches to the added label when selected and back to empty
        /// when cleared; a row labelled as logged in keeps that label either way.
        /// </summary>
        private void GridSetSelectValue(object aObj, bool aIsSelect)
        {
            try
            {
                AccountSelectModel tempObj = aObj as AccountSelectModel;
                tempObj.ProSelected = aIsSelect;
                if (aIsSelect)
                {
                    if (tempObj.SelectStatus == "")
                    {
                        tempObj.SelectStatus = "已添加";
                    }
                }
                else
                {
                    if (tempObj.SelectStatus == "已添加")
                    {
                        tempObj.SelectStatus = "";
                    }
                }
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// Updates go through RecordCount's dispatcher, so this can be called from a worker thread.
        /// </summary>
        public void SetRecordCount(int aSelectCount, int aTotalCount)
        {
            try
            {
                Editor.Domain.Common.InvokeHelper.Invoke(RecordCount, () =>
                {
                    this.RecordCount.RecordCountTextStr = aTotalCount.ToString();
                    this.RecordCount.SelectedCountTextStr = aSelectCount.ToString();
                });
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("修改记录数", ex);
            }
        }
        #endregion
        #region 搜索相关
        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandBinding_Common_SelectAll_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                SelectAll();
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 全选操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectAllCheck_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                SelectAll();
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 取消全选操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectAllCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                UnSelected();
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 设置全选CheckBox状态
        /// </summary>
        /// <param name="value"></param>
        private void SetSelectAllCheckIsChecked(bool? value)
        {
            if (this != null)
            {
                // The guard flag is set just around the assignment, so the Checked or Unchecked
                // event it raises is ignored and the grid selection is not rebuilt again.
                Editor.Domain.Common.InvokeHelper.InvokeOnCheck(SelectAllCheck, () =>
                {
                    this.IsKeyUpEvent = true;
                    SelectAllCheck.IsChecked = value;
                    this.IsKeyUpEvent = false;
                });
            }
        }
        /// <summary>
        /// The search runs once per tick and the timer then stops, so it fires again only after the
        /// next text change.
        /// </summary>
        private void MDelayTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                SearchAccount();
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(ex);
            }
            finally
            {
                mDelayTimer.Stop();
            }
        }
        /// <summary>
        /// 搜索账户
        /// </summary>
        private void SearchAccount()
        {
            try
            {
                string localSearchText = "";
                // The search text is read on the grid's UI thread, and the tick can reach this
                // point while the list is being reloaded.
                Editor.Domain.Common.InvokeHelper.Invoke(MyGrid, () =>
                {
                    localSearchText = this.TextBox_Search.Text;
                });
                //筛选账户
                List<ChildrenAccountItem> localSelectData = mCustomerList.FindAll(c => c.accountName.Contains(localSearchText) || c.accountId.ToString().Contains(localSearchText));
                UpdateDataList(localSelectData);
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("搜索账户", ex);
            }
        }
        private void TextBox_Search_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Stopping before Start restarts the interval, so a burst of keystrokes yields one
                // search after typing pauses for TextSearchDelay.
                if (mDelayTimer.IsEnabled)
                {
                    mDelayTimer.Stop();
                }
                mDelayTimer.Start();
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 全选
        /// </summary>
        private void SelectAll()
        {
            try
            {
                // Returns when the call comes from a check-box change made in code. Otherwise the
                // selection is cleared and every row selected by index, then the check box is set
                // to checked under the guard so it does not call back here.
                if (IsKeyUpEvent)
                {
                    return;
                }
                mMemoryGridHelper.ToClearSelect();
                List<AccountSelectModel> localOutputData = mMemoryGridHelper.ToGetAllDatas();
                if (localOutputData != null)
                {
                    for (int i = 0; i < localOutputData.Count; i++)
                    {
                        mMemoryGridHelper.ToSetSelect(i);
                    }
                }
                mMemoryGridHelper.ToBindingDataUpdate();

                SetSelectAllCheckIsChecked(true);
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 取消全选
        /// </summary>
        private void UnSelected()
        {
            try
            {
                if (IsKeyUpEvent)
                {
                    return;
                }
                // Does nothing when nothing is selected, so unchecking an already empty selection
                // leaves the grid untouched.
                if (mMemoryGridHelper.ToGetSelectCount() != 0)
                {
                    mMemoryGridHelper.ToClearSelect();

                    mMemoryGridHelper.ToBindingDataUpdate();

                    SetSelectAllCheckIsChecked(false);
                }
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 设置保存按钮状态
        /// </summary>
        /// <param name="aValue"></param>
        private void SetSaveButtonState(bool aValue)
        {
            // Both buttons change together on the window's dispatcher, so the Save worker thread
            // can call this.
            Editor.Domain.Common.InvokeHelper.Invoke(this, () =>
            {
                this.Button_Save.IsEnabled = aValue;
                this.Button_Cancel.IsEnabled = aValue;
            });
        }
        #endregion
        /// <summary>
        /// Selected accounts already in UserManager.UserAccounts are updated in place (name, token,
        /// login name, online status); the rest become AccAdd entries sent in one AddAccounts
        /// request. If every selected account was already known, no request is made, true is
        /// returned and ReturnData stays the empty list set here.
        /// </summary>
        bool AddCustomer()
        {
            try
            {
                ReturnData = new List<ChildrenAccountItem>();
                List<AccAdd> accs = new List<AccAdd>();
                Dictionary<long, ResAccList> localAccountDict = new Dictionary<long, ResAccList>();
                if (UserManager.UserAccounts != null && UserManager.UserAccounts.Count > 0)
                {
                    foreach (ResAccList item in UserManager.UserAccounts)
                    {
                        localAccountDict[item.Aid] = item;
                    }
                }
                foreach (ChildrenAccountItem item in mSelectAccountData)
                {
                    ResAccList localDetail;
                    localAccountDict.TryGetValue(item.accountId, out localDetail);
                    if (localDetail != null)
                    {
                        localDetail.Aid = item.accountId;
                        localDetail.AName = item.accountName;
                        localDetail.AToken = item.accessToken;
                        localDetail.LName = mLoginInfo.LoginName;
                        localDetail.QH360Data.OnlineStatus = 9999;
                    }
                    else
                    {
                        AccAdd localAccAdd = new AccAdd();
                        localAccAdd.Aid = item.accountId;
                        localAccAdd.AName = item.accountName;
                        localAccAdd.LName = mLoginInfo.LoginName;
                        localAccAdd.Plat = EPlatform.QH360;
                        localAccAdd.Proid = ProductConfig.ExecProductType;
                        localAccAdd.AccessToken = item.accessToken;
                        accs.Add(localAccAdd);
                    }
                }
                if (accs != null && accs.Count > 0)
                {
                    AccAdds localAccAdds = new AccAdds();
                    // The parent name is sent lower-cased, while each account's LName keeps the
                    // login name as entered.
                    localAccAdds.ParName = mLoginInfo.LoginName.ToLower();
                    localAccAdds.ParPwd = mLoginInfo.LoginPassword;
                    localAccAdds.Plat = ProductConfig.ProductPlatform;
                    localAccAdds.Proid = ProductConfig.ExecProductType;
                    localAccAdds.Accs = accs;
                    var localAddResult = AccountSync.AccountSyncHelper.AddAccounts(localAccAdds);
                    if (localAddResult.status == ResutStatus.Normal)
                    {
                        // On success every selected item, including those already known, takes the
                        // parent ID and name from the response, and the whole selection becomes
                        // ReturnData.
                        for (int i = 0; i < mSelectAccountData.Count; i++)
                        {
                            mSelectAccountData[i].Parid = localAddResult.body.Parid;
                            mSelectAccountData[i].ParName = localAddResult.body.ParName;
                        }
                        ReturnData = mSelectAccountData;
                        return true;
                    }
                    else
                    {
                        // Failure feedback runs on the UI thread. Status 100905 opens
                        // AgentAccountCountLimit owned by the main window; another positive status
                        // shows the server's description, or a default retry message when that is
                        // empty; a missing head or non-positive status shows the default message.
                        Editor.Domain.Common.InvokeHelper.Invoke(this, () =>
                        {
                            if (localAddResult.head != null && localAddResult.head.s > 0)
                            {
                                if (localAddResult.head.s == 100905)
                                {
                                    //弹出套餐限制窗体
                                    Window localCountLimitWindow = new AgentAccountCountLimit(UserManager.CurrrentUser);
                                    localCountLimitWindow.Owner = MianManager.Main;
                                    localCountLimitWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                                    localCountLimitWindow.Show();
                                }
                                else
                                {
                                    string localTitle = "登录失败,请重试";
                                    if (!string.IsNullOrEmpty(localAddResult.head.des))
                                    {
                                        localTitle = localAddResult.head.des;
                                    }
                                    MessageDialog.Show(localTitle);
                                }
                            }
                            else
                            {
                                MessageDialog.Show("登录失败,请重试");
                            }
                        });
                    }
                    // Returning false after a failed add keeps the window open, since the Save
                    // thread closes it only on true.
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("添加维护客户线程", ex);
                return false;
            }
        }
    }
}
