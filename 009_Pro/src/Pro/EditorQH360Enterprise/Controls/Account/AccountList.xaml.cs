/*
 * Code-behind for a WPF user control that lists accounts with balance, budget, status and click,
 * impression and cost report figures in a grid, filters and sorts them in memory, and runs batch
 * actions on the selected rows. Every loaded account lives in mListDic keyed by account ID.
 * FilterAccount filters and sorts a snapshot of that dictionary, hands the result to a
 * MemoryGridHelper, and records the rows the helper then holds in mBindingListDic. Server pushes
 * arrive through the internal methods, which update mListDic, copy changes into bound rows and ask
 * the helper to redraw. Refresh, report and export jobs run on thread-pool threads and return to
 * the UI through InvokeHelper, with BT_Refresh and BT_Report acting as start and cancel flags.
 */
using Editor.Application.AppSystem;
using Editor.Application.CustomControls.CustomDataGrid;
using Editor.Application.Manager;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Setting;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;
using Privonex.MainSDK.V2.MyModels.Acc;
using Privonex.Loginapi.MyEnum;
using Microsoft.Win32;
using Pro.Common;
using Pro.EditorQH360Enterprise.Common;
using Pro.EditorQH360Enterprise.Controls.Account.Model;
using Pro.EditorQH360Enterprise.Controls.Account.Report;
using Pro.EditorQH360Enterprise.Manager;
using Pro.ExControls.AttachedProperty;
using Pro.ExControls.Windows;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Editor.Domain.SQL.Enum;
using Editor.Domain.CommEnum;
using Jw.Control;
using Pro.ExControls.Controls;
using Pro.ExControls.UserControls;
using Editor.BLL.Factory;
using CsvHelper;
using Report.Model.Setting;

namespace Pro.EditorQH360Enterprise.Controls.Account
{
    /// <summary>
    /// AccountList.xaml 的交互逻辑
    /// </summary>
    public partial class AccountList : UserControl
    {
        #region 参数

        /// <summary>
        /// 用于判断当前的状态是是否需要重新加载
        /// </summary>
        public bool NeedReload = false;
        /// <summary>
        /// Agent names already offered in the search combobox, used as a set so each name is added
        /// only once per data set; ClearAccountData empties it.
        /// </summary>
        private Dictionary<String, String> mCurrentAgentName = new Dictionary<string, string>();
        /// <summary>
        /// Items source of ComboBox_SearchType: the two fixed entries come first, then one entry
        /// per agent name. Changes to it are made inside InvokeHelper calls.
        /// </summary>
        private ObservableCollection<AccountComboxItem> mSearchType = new ObservableCollection<AccountComboxItem>();
        /// <summary>
        /// Key AccountID
        /// </summary>
        private ConcurrentDictionary<Int64, AccountItemViewModel> mListDic = new ConcurrentDictionary<long, AccountItemViewModel>();
        /// <summary>
        /// Rows currently held by the grid helper, keyed by AccountID and rebuilt after each bind.
        /// Server updates are applied to mListDic first and then copied into the matching entry
        /// here, so the visible row changes without a rebind.
        /// </summary>
        private ConcurrentDictionary<Int64, AccountItemViewModel> mBindingListDic = new ConcurrentDictionary<long, AccountItemViewModel>();
        /// <summary>
        /// 账户预警弹出框
        /// </summary>
        private AccountAlert mAccountAlertWindow;
        /// <summary>
        /// 用于判断是否重新获取备注数据
        /// </summary>
        private Boolean mNeedLoadRemarUpdate = true;
        /// <summary>
        /// 查询情报
        /// </summary>
        private AccountSearchModel mSearchModel = new AccountSearchModel()
        {
            ItemType = AccountSearchItemType.All,
            Text = ""
        };
        /// <summary>
        /// Holds the grid's bound data, selection and scrolling; this control talks to it through
        /// its To... methods and the callbacks set in InitMyControl. It stays null until
        /// InitMyControl reaches the point where it is created.
        /// </summary>
        private MemoryGridHelper<AccountItemViewModel> mGridHelper;
        //排序字段
        private String mOrderName = "ViewID";
        //排序方式
        private ESqlOrder mOrderType = ESqlOrder.Desc;

        //快捷键
        private RoutedCommand MyRouteCommand_SelectAll = new RoutedCommand();
        /// <summary>
        /// 选择用于识别是否需要进行更新
        /// </summary>
        private bool IsSelectItem = false;
        /// <summary>
        /// 批量刷新状态
        /// </summary>
        private ETaskStatus BT_Refresh = ETaskStatus.NotStart;

        /// <summary>
        /// 批量报表状态
        /// </summary>
        private ETaskStatus BT_Report = ETaskStatus.NotStart;

        #endregion




        #region 构造及初始化
        /// <summary>
        /// 初始化
        /// </summary>
        public AccountList()
        {
            InitializeComponent();
            // InitMyControl runs once per instance and must follow InitializeComponent, because it
            // reads named elements such as AccountGrid, Button_Delete and SelectAllCheck that
            // exist only after the XAML has loaded.
            InitMyControl();
        }

        /// <summary>
        /// 控件初始化
        /// </summary>
        private void InitMyControl()
        {
            // Any exception during setup is logged and every wiring step after the failing one is
            // skipped, so a failure here can leave later buttons, the Ctrl+A binding or the grid
            // helper unconnected.
            try
            {
                this.Loaded += AccountList_Loaded;
                //---按钮事件
                this.Button_AddCustomer.Click += Button_AddCustomer_Click;
                this.Button_AddAgent.Click += Button_AddAgent_Click;
                this.Button_Relogin.Click += Button_Relogin_Click;
                this.Button_Delete.Click += Button_Delete_Click;
                this.Button_Refresh.Click += Button_Refresh_Click;
                this.Button_SetCommon.Click += Button_SetCommon_Click;
                this.Button_NotCommon.Click += Button_NotCommon_Click;
                this.Button_Remark.Click += Button_Remark_Click;
                this.Button_Column.Click += ConfigColumn;
                this.Button_Report.Click += Button_Report_Click;
                this.Button_ExportSummary.Click += Button_ExportSummary_Click;
                this.Button_ExportDaily.Click += Button_ExportDaily_Click;
                this.Button_OperationLog.Click += Button_OperationLog_Click;
                this.Button_AccountAlert.Click += Button_AccountAlert_Click;


                // The permission bar is refreshed once here; RefreshSearchComboBox refreshes it
                // again, and RefreshPermissionInfo does so only while the bar is visible.
                MyPermissionInfoBar.UpdatePermissionStatus();


                //报表切页
                TabControl_Report.SelectionChanged += TabControl_Report_SelectionChanged;
                // Registers SetReLoadRemark as a callback on MainManager so other code can flag
                // that remarks must be fetched again; the flag takes effect only the next time
                // FilterAccount reaches LoadRemarksFromService.
                MainManager.SetReloadRemark = SetReLoadRemark;
                //下拉框
                this.ComboBox_SearchType.SelectionChanged += ComboBox_SearchType_SelectionChanged;
                // The combobox shows each AccountComboxItem's Text and yields its Value.
                // FilterAccount casts the selected Value to AccountSearchItemType, so the two
                // fixed entries use Values 0 and 1, and ApplyAccountsFromServer adds its agent
                // entries with Value 2.
                this.ComboBox_SearchType.SelectedValuePath = "Value";
                this.ComboBox_SearchType.DisplayMemberPath = "Text";
                // These two fixed entries must stay as they are: InitGridHeaderTag recognises them
                // by their exact text and never removes them, and ClearAccountData re-adds the
                // same pair after clearing the collection.
                mSearchType.Add(new AccountComboxItem() { Text = "当前账户", Value = 0 });
                mSearchType.Add(new AccountComboxItem() { Text = "已结束", Value = 1 });
                this.ComboBox_SearchType.ItemsSource = mSearchType;
                //---搜索
                this.TextBox_Search.SearchEvent = TextBox_Search_SearchData;




                // The first three columns stay in place during horizontal scrolling, and the third
                // column cannot grow wider than 600 units, however long its content is.
                this.AccountGrid.FrozenColumnCount = 3;
                this.AccountGrid.Columns[2].MaxWidth = 600;
                //初始化屏蔽列
                this.h_Column_Config.Click += ConfigColumn;
                // Saved visibility is looked up by trimmed header text under the "AccountList"
                // key, the same key and header text that ConfigColumn saves. Columns with a
                // non-string header or no saved entry keep their XAML visibility, and a null
                // dictionary leaves every column as declared.
                var dicColumnSetting = SettingManager.LoadGridColumnSettingDic("AccountList");
                if (dicColumnSetting != null)
                {
                    foreach (System.Windows.Controls.DataGridColumn item in this.AccountGrid.Columns)
                    {
                        if (item.Header.GetType() == typeof(string) && item.Header != null)
                        {
                            String header = item.Header.ToString().Trim();
                            if (dicColumnSetting.ContainsKey(header))
                            {
                                item.Visibility = dicColumnSetting[header].IsShow ? Visibility.Visible : Visibility.Collapsed;
                            }
                        }
                    }
                }

                //全选事件
                this.SelectAllCheck.Checked += CheckBox_Select_Checked;
                this.SelectAllCheck.Unchecked += CheckBox_Select_UnChecked;


                // Ctrl+A goes through a RoutedCommand: selectAllKeyBinding maps the key chord to
                // the command that selectAllBinding handles, and CommandBinding_SelectAll_Executed
                // then selects every row held by the grid helper.
                var hotkeyModel = new HotkeyModel()
                {
                    Key = Key.A,
                    Modifier = ModifierKeys.Control
                };
                if (hotkeyModel != null)
                {
                    this.selectAllBinding.Command = this.MyRouteCommand_SelectAll;
                    this.selectAllBinding.Executed += CommandBinding_SelectAll_Executed;

                    this.selectAllKeyBinding.Key = hotkeyModel.Key;
                    this.selectAllKeyBinding.Modifiers = hotkeyModel.Modifier;
                    this.selectAllKeyBinding.Command = this.selectAllBinding.Command;
                }



                #region 表格辅助类
                // The six callbacks assigned next let the helper reset the record counter, copy
                // one row model into another, report selection changes, mark a row selected,
                // request a re-sort by column and forward in-grid button clicks. InitControl is
                // called only after all six are assigned.
                mGridHelper = new MemoryGridHelper<AccountItemViewModel>(this, this.AccountGrid, this.MyScrollBar);
                mGridHelper.GridClearMateInfo = GridHelper_ClearData;
                mGridHelper.GridCopyItem = GridHelper_CopyItem;
                mGridHelper.GridSelectCountChanged = GridHelper_SelectCountChanged;
                mGridHelper.GridSetSelectValue = GridHelper_SetSelectValue;
                mGridHelper.GridSortBindingDataIndex = GridHelper_SortBindingDataIndex;
                mGridHelper.GridButtonClick = GridHelper_ButtonClick;
                //初始化辅助类
                mGridHelper.InitControl();
                #endregion

                // The alert count is fetched once, at construction, and stored in the static
                // AccountAlert.mAllCount, so every AccountAlert window opened later shares it;
                // this control does not fetch it again.
                AccountAlert.mAllCount = MianManager.GetAlertCount();

            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }

        #endregion


        #region 加载数据

        /// <summary>
        /// 控件加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AccountList_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // ClearAccountData sets NeedReload. If the control is shown again while the flag
                // is still set, the list is rebuilt once and the flag cleared.
                // ScheduleRemarkReload can consume the same flag first on a worker thread, and
                // then this handler does nothing.
                if (NeedReload)
                {
                    FilterAccount();
                    NeedReload = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex, 0);
            }
        }

        /// <summary>
        /// 搜索类型变更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SearchType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A new search type triggers the full filter, sort and bind over mListDic;
            // FilterAccount reads the selection itself, so nothing is passed along.
            FilterAccount();
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="text"></param>
        private void TextBox_Search_SearchData(string text)
        {
            // The text argument is not passed on, because FilterAccount reads the trimmed search
            // text directly from TextBox_Search.
            FilterAccount();
        }

        /// <summary>
        /// 过滤账户
        /// </summary>
        private void FilterAccount()
        {
            // Rebuilds the grid contents. It reads the filter from the UI, keeps each mListDic
            // entry that FilterItem accepts, sorts the result by mOrderName and mOrderType, binds
            // it, and then pulls server remarks if a reload was requested. Besides UI handlers,
            // worker threads call it too, for example after a delete and from LoadRemarkSetting,
            // which is why the UI reads are marshalled.
            try
            {
                //当前账户
                InvokeHelper.Invoke(ComboBox_SearchType, () =>
                {
                    // This block runs through InvokeHelper on the combobox's dispatcher because
                    // the caller may be a pool thread. When no item is selected, the previous
                    // ItemType and ItemText stay in mSearchModel, which starts as All with empty
                    // text.
                    if (this.ComboBox_SearchType.SelectedItem != null)
                    {
                        var item = this.ComboBox_SearchType.SelectedItem as AccountComboxItem;
                        mSearchModel.ItemType = (AccountSearchItemType)item.Value;
                        mSearchModel.ItemText = item.Text;
                    }
                    mSearchModel.Text = TextBox_Search.GetSearchTextTrim();
                }, System.Windows.Threading.DispatcherPriority.Normal);

                // ToList copies the dictionary's values into a private list, so other threads can
                // add or remove accounts while this list is filtered and sorted.
                var dataSource = mListDic.Values.ToList();
                List<AccountItemViewModel> bindDatas = new List<AccountItemViewModel>();

                foreach (var item in dataSource)
                {
                    if (FilterItem(item))
                    {
                        bindDatas.Add(item);
                    }
                }
                // Sorting is skipped only when mOrderName is null or empty;
                // GridHelper_SortBindingDataIndex turns an empty column into "ViewID", so rebuilds
                // triggered through it are sorted.
                if (!string.IsNullOrEmpty(mOrderName))
                {
                    //按固定数据进行排序
                    int i = 1;
                    // i reverses every comparison for descending order. With Desc, i is -1, so a
                    // Balance pair of 5.0 against 3.0, which compares as 1, yields -1 and the
                    // larger balance comes first.
                    if (mOrderType == ESqlOrder.Desc)
                    {
                        i = -1;
                    }
                    bindDatas.Sort((x, y) =>
                    {
                        //序号方式单独排序
                        if (mOrderName == "ViewID")
                        {
                            // The default "ViewID" order sorts by the Common flag (1 after
                            // Button_SetCommon_Click, 0 after Button_NotCommon_Click) in the
                            // chosen direction and breaks ties by AccountName ascending in either
                            // direction. With the initial Desc order, accounts with Common 1 come
                            // first and each group is alphabetical.
                            if (x.Common.CompareTo(y.Common) == 0)
                            {
                                return x.AccountName.CompareTo(y.AccountName);
                            }
                            return i * x.Common.CompareTo(y.Common);
                        }
                        if (mOrderName == "Remark")
                        {
                            return i * x.Remark.CompareTo(y.Remark);
                        }
                        if (mOrderName == "AccountID")
                        {
                            return i * x.AccountID.CompareTo(y.AccountID);
                        }
                        if (mOrderName == "AccountName")
                        {
                            return i * x.AccountName.CompareTo(y.AccountName);
                        }
                        if (mOrderName == "CompanyName")
                        {
                            return i * x.CompanyName.CompareTo(y.CompanyName);
                        }
                        if (mOrderName == "AgentName")
                        {
                            return i * x.AgentName.CompareTo(y.AgentName);
                        }
                        if (mOrderName == "Status")
                        {
                            return i * x.Status.CompareTo(y.Status);
                        }
                        if (mOrderName == "Balance")
                        {
                            double sx = MyConvert.ToDouble(x.Balance);
                            double sy = MyConvert.ToDouble(y.Balance);
                            return i * (sx.CompareTo(sy));
                        }
                        if (mOrderName == "Quota")
                        {
                            double sx = MyConvert.ToDouble(x.Quota);
                            double sy = MyConvert.ToDouble(y.Quota);
                            return i * (sx.CompareTo(sy));
                        }
                        if (mOrderName == "RClick")
                        {
                            double sx = MyConvert.ToDouble(x.RClick);
                            double sy = MyConvert.ToDouble(y.RClick);
                            return i * (sx.CompareTo(sy));
                        }
                        if (mOrderName == "RCost")
                        {
                            double sx = MyConvert.ToDouble(x.RCost);
                            double sy = MyConvert.ToDouble(y.RCost);
                            return i * (sx.CompareTo(sy));

                        }
                        if (mOrderName == "RImpression")
                        {
                            double sx = MyConvert.ToDouble(x.RImpression);
                            double sy = MyConvert.ToDouble(y.RImpression);
                            return i * (sx.CompareTo(sy));
                        }
                        if (mOrderName == "RCpc")
                        {
                            double sx = MyConvert.ToDouble(x.RCpc);
                            double sy = MyConvert.ToDouble(y.RCpc);
                            return i * (sx.CompareTo(sy));
                        }
                        if (mOrderName == "RCtr")
                        {
                            double sx = MyConvert.ToDouble(x.RCtr);
                            double sy = MyConvert.ToDouble(y.RCtr);
                            return i * (sx.CompareTo(sy));
                        }
                        if (mOrderName == "RClickCompared")
                        {
                            double sx = MyConvert.ToDouble(x.RClickCompared);
                            double sy = MyConvert.ToDouble(y.RClickCompared);
                            return i * (sx.CompareTo(sy));
                        }
                        if (mOrderName == "RCostCompared")
                        {
                            double sx = MyConvert.ToDouble(x.RCostCompared);
                            double sy = MyConvert.ToDouble(y.RCostCompared);
                            return i * (sx.CompareTo(sy));
                        }
                        if (mOrderName == "RImpressionCompared")
                        {
                            double sx = MyConvert.ToDouble(x.RImpressionCompared);
                            double sy = MyConvert.ToDouble(y.RImpressionCompared);
                            return i * (sx.CompareTo(sy));
                        }
                        if (mOrderName == "RCpcCompared")
                        {
                            double sx = MyConvert.ToDouble(x.RCpcCompared);
                            double sy = MyConvert.ToDouble(y.RCpcCompared);
                            return i * (sx.CompareTo(sy));
                        }
                        if (mOrderName == "RCtrCompared")
                        {
                            double sx = MyConvert.ToDouble(x.RCtrCompared);
                            double sy = MyConvert.ToDouble(y.RCtrCompared);
                            return i * (sx.CompareTo(sy));
                        }
                        // The two date-range columns compare the VR view values with CompareTo,
                        // not RStartDate or REndDate, so they follow the natural order of that
                        // value.
                        if (mOrderName == "VRDateRangeCompared")
                        {
                            return i * (x.VRDateRangeCompared.CompareTo(y.VRDateRangeCompared));
                        }
                        if (mOrderName == "VRDateRange")
                        {
                            return i * (x.VRDateRange.CompareTo(y.VRDateRange));
                        }
                        // Any column name not listed above falls through to a constant 1, so a
                        // sortable column added to the grid needs its own branch here to be
                        // ordered by its values.
                        return 1;
                    });
                }
                //绑定数据
                BindData(bindDatas);
                //加载服务端备注
                LoadRemarksFromService();
            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex, 0);
            }
        }

        /// <summary>
        /// 账户加载备注
        /// </summary>
        private void LoadRemarkSetting()
        {
            // Reapplies the locally saved Common flags and remarks to every entry in mListDic and
            // then rebuilds the grid. It does nothing when no accounts are loaded, which is the
            // case right after ClearAccountData triggers it through ScheduleRemarkReload.
            try
            {
                if (mListDic != null && mListDic.Count > 0)
                {

                    // Both settings are loaded with a null argument and turned into lookups keyed
                    // by account ID; when the remark list holds an ID more than once, the last
                    // remark seen wins.
                    var isCommonAccs = EditorSettingManager.LoadIsCommonSetting(null);
                    Dictionary<Int64, Int64> dicIsCommon = new Dictionary<long, long>();
                    if (isCommonAccs != null && isCommonAccs.Count > 0)
                    {
                        foreach (var item in isCommonAccs)
                        {
                            dicIsCommon[item] = item;
                        }
                    }

                    //加载备注
                    var allRemarks = EditorSettingManager.LoadRemarkSetting(null);
                    Dictionary<Int64, String> dicRemarks = new Dictionary<long, string>();
                    if (allRemarks != null && allRemarks.Count > 0)
                    {
                        foreach (var item in allRemarks)
                        {
                            dicRemarks[item.AccountID] = item.Remark;
                        }
                    }


                    // Every loaded account is overwritten, not only those found in the settings.
                    // An account missing from the common list gets Common 0 and one without a
                    // saved remark gets an empty Remark, so a remark fetched from the server is
                    // replaced by the local one.
                    foreach (var item in mListDic.Values)
                    {
                        if (dicIsCommon.ContainsKey(item.AccountID))
                        {
                            item.Common = 1;
                        }
                        else
                        {
                            item.Common = 0;
                        }
                        if (dicRemarks.ContainsKey(item.AccountID))
                        {
                            item.Remark = dicRemarks[item.AccountID];
                        }
                        else
                        {
                            item.Remark = "";
                        }
                    }
                    //重新加载
                    FilterAccount();
                }
            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex, 0);
            }
        }

        /// <summary>
        /// 真实验证数据
        /// </summary>
        /// <param name="viewItem"></param>
        /// <returns></returns>
        private bool FilterItem(AccountItemViewModel viewItem)
        {
            // Decides whether one row matches mSearchModel. The keyword is lowercased once and
            // matched as a substring of lowercased fields, so search ignores case. AccountID is
            // matched as its decimal text, so keyword "12" matches account 3120. An empty search
            // text accepts every row the type filter allows.
            try
            {
                if (mSearchModel != null)
                {
                    string keyword = "";
                    if (!string.IsNullOrEmpty(mSearchModel.Text))
                    {
                        keyword = mSearchModel.Text.ToLower();
                    }

                    // All accepts any account and also searches AgentName. Custom accepts only
                    // accounts with no agent name, and Agent only accounts whose agent name equals
                    // the selected entry's text, ignoring case; neither of those two searches
                    // AgentName. Any other type accepts everything.
                    switch (mSearchModel.ItemType)
                    {
                        case AccountSearchItemType.All:
                            if (!string.IsNullOrEmpty(mSearchModel.Text))
                            {
                                if (!viewItem.Remark.ToLower().Contains(keyword))
                                {
                                    if (!(viewItem.AgentName ?? "").ToLower().Contains(keyword))
                                    {
                                        if (!viewItem.AccountName.ToLower().Contains(keyword))
                                        {
                                            if (!viewItem.CompanyName.ToLower().Contains(keyword))
                                            {
                                                if (!viewItem.AccountID.ToString().Contains(keyword))
                                                {
                                                    return false;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            return true;
                        case AccountSearchItemType.Custom:
                            if (string.IsNullOrEmpty(viewItem.AgentName))
                            {
                                if (!string.IsNullOrEmpty(mSearchModel.Text))
                                {
                                    if (!viewItem.Remark.ToLower().Contains(keyword))
                                    {
                                        if (!viewItem.AccountName.ToLower().Contains(keyword))
                                        {
                                            if (!viewItem.CompanyName.ToLower().Contains(keyword))
                                            {
                                                if (!viewItem.AccountID.ToString().Contains(keyword))
                                                {
                                                    return false;
                                                }
                                            }
                                        }
                                    }
                                }
                                return true;
                            }
                            return false;
                        case AccountSearchItemType.Agent:
                            if (!string.IsNullOrEmpty(viewItem.AgentName) && viewItem.AgentName.ToLower().Equals(mSearchModel.ItemText.ToLower()))
                            {
                                if (!string.IsNullOrEmpty(mSearchModel.Text))
                                {
                                    if (!viewItem.Remark.ToLower().Contains(keyword))
                                    {
                                        if (!viewItem.AccountName.ToLower().Contains(keyword))
                                        {
                                            if (!viewItem.CompanyName.ToLower().Contains(keyword))
                                            {
                                                if (!viewItem.AccountID.ToString().Contains(keyword))
                                                {
                                                    return false;
                                                }
                                            }
                                        }
                                    }
                                }
                                return true;
                            }
                            return false;
                        default:
                            return true;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex, 0);
                // Any exception while matching, for example a null Remark, AccountName or
                // CompanyName reaching ToLower, is logged and keeps that row out of the grid.
                return false;
            }
        }

        /// <summary>
        /// 实际绑定加载数据
        /// </summary>
        /// <param name="bindDatas"></param>
        private void BindData(List<AccountItemViewModel> bindDatas)
        {
            // Replaces the grid contents with three helper calls: clear, load the new ordered
            // list, then redraw. mBindingListDic is then rebuilt from what the helper reports
            // holding, so after each bind it mirrors the helper's rows keyed by AccountID.
            try
            {
                // Before InitMyControl has created the helper nothing can be bound, and
                // mBindingListDic is left as it was.
                if (mGridHelper == null)
                {
                    return;
                }
                this.mGridHelper.ToBindingDataClear();
                this.mGridHelper.ToLoadBindingDataIndex(bindDatas);
                this.mGridHelper.ToBindingDataUpdate();

                mBindingListDic.Clear();
                //重新检查数据
                var cacheData = this.mGridHelper.ToGetAllDatas();
                if (cacheData != null && cacheData.Count > 0)
                {
                    foreach (var item in cacheData)
                    {
                        mBindingListDic[item.AccountID] = item;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex, 0);
            }
        }



        #region 前端管理表格
        /// <summary>
        /// 数量修改
        /// </summary>
        /// <param name="aSelectCount"></param>
        /// <param name="aTotalCount"></param>
        public void SetRecordCount(int aSelectCount, int aTotalCount)
        {
            // Updates the record counter from any thread by marshalling onto RecordCount's
            // dispatcher. GridHelper_SelectCountChanged calls it with the helper's counts, and
            // GridHelper_ClearData with 0 and 0.
            try
            {
                Editor.Domain.Common.InvokeHelper.Invoke(RecordCount, () =>
                {
                    RecordCount.RecordCountTextStr = aTotalCount.ToString();
                    RecordCount.SelectedCountTextStr = aSelectCount.ToString();
                }, System.Windows.Threading.DispatcherPriority.Normal);

            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }


        /// <summary>
        /// 快捷键全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandBinding_SelectAll_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Ctrl+A shares MySelectAll with the select-all checkbox, so it is also ignored while
            // IsSelectItem is set.
            try
            {
                MySelectAll();

            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }


        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Select_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Checked also fires when MyCheckBoxSetAllSelect sets IsChecked to true from code;
                // MySelectAll then returns at once, because IsSelectItem is set around that
                // assignment.
                MySelectAll();
            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }

        /// <summary>
        /// 全反选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Select_UnChecked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Unchecked also fires when MyCheckBoxSetAllSelect sets IsChecked to false from
                // code, and MyUnAll ignores it through the same IsSelectItem guard.
                MyUnAll();
            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        private void MySelectAll()
        {
            try
            {
                // IsSelectItem guards against re-entry: MyCheckBoxSetAllSelect raises this handler
                // while it updates the checkbox, and the guard keeps that programmatic change from
                // clearing and reselecting every row again.
                if (IsSelectItem)
                {
                    return;
                }
                // Selection is rebuilt by index over every row the helper holds, not only the rows
                // in view, with a single redraw at the end; the checkbox is then set to checked
                // explicitly.
                mGridHelper.ToClearSelect();
                var datas = mGridHelper.ToGetAllDatas();
                if (datas != null)
                {

                    for (int k = 0; k < datas.Count; k++)
                    {
                        this.mGridHelper.ToSetSelect(k);
                    }
                }
                this.mGridHelper.ToBindingDataUpdate();

                //手动设置新的状态
                MyCheckBoxSetAllSelect(true);

            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }


        /// <summary>
        /// 全反
        /// </summary>
        private void MyUnAll()
        {
            try
            {
                if (IsSelectItem)
                {
                    return;
                }

                // Nothing happens when no row is selected, so unchecking with an empty selection
                // neither redraws the grid nor touches the checkbox.
                if (mGridHelper.ToGetSelectCount() != 0)
                {
                    mGridHelper.ToClearSelect();
                    this.mGridHelper.ToBindingDataUpdate();
                    //手动设置新的状态
                    MyCheckBoxSetAllSelect(false);
                }
            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }

        #endregion


        #region 切页事件

        /// <summary>
        /// 报表切页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabControl_Report_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // SelectionChanged also bubbles up from selectors inside the tab pages, so only
                // added items that are TabItem objects are handled. The tab's Name decides which
                // tracking click is sent, and other tabs send none.
                if (e.AddedItems.Count > 0)
                {
                    TabItem tabItem = e.AddedItems[0] as TabItem;
                    if (tabItem != null)
                    {
                        var name = tabItem.Name;
                        switch (name)
                        {
                            case "TabTotalReport":
                                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 2001000, "", "", true);
                                break;
                            case "TabComparedReport":
                                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 2002000, "", "", true);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }
        #endregion
        #endregion

        #region 按钮

        /// <summary>
        /// 添加客户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_AddCustomer_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Two tracking clicks with different codes surround ToLoginAccount; if that call
                // throws, only the first is sent and the exception is logged.
                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 1002000, "", "", true);

                MianManager.ToLoginAccount("");
                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 1002001, "", "", true);

            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }

        /// <summary>
        /// 添加代理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_AddAgent_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same pattern as adding a customer: tracking codes are sent before and after
                // ToLoginAgent, and the second is skipped if the call throws.
                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 1003000, "", "", true);

                MianManager.ToLoginAgent("", false);
                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 1003001, "", "", true);


            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }

        /// <summary>
        /// 删除账户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Delete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Delete runs in two phases. The UI thread takes the selection and the
                // confirmation and locks ActionPanel. A pool thread then checks each account with
                // ToDeleteCheck, deletes the accepted ones in one ToDeleteAccount call and
                // collects failures by account ID. GetSelectSingleDatas has already shown its
                // prompt when nothing is selected.
                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 1005000, "", "", true);
                //检测是否选中
                List<AccountItemViewModel> selectModels = GetSelectSingleDatas();
                if (selectModels == null || selectModels.Count == 0)
                {
                    return;
                }
                //弹出确认框
                var query = MessageDialog.Show("Key_Delete_Tip", "META_INFO", MessageBoxButton.YesNo);
                if (query != MessageBoxResult.Yes)
                {
                    return;
                }
                //开始删除处理
                InvokeHelper.Invoke(this.ActionPanel, () =>
                {
                    this.ActionPanel.IsEnabled = false;
                    // string.Format with no placeholders and an empty argument array returns the
                    // key text unchanged, and the button keeps that caption until
                    // UnlockDeleteButton restores it.
                    this.Button_Delete.Content = string.Format("Key_Deleting", new object[0]);
                }, System.Windows.Threading.DispatcherPriority.Normal);

                //开始删除
                Dictionary<Int64, String> dicError = new Dictionary<long, string>();

                // dicError is only touched on this pool thread. An account lands in it either
                // because ToDeleteCheck refused it, and then it is never sent for deletion, or
                // because ToDeleteAccount reported it back.
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        //转换成账户ID
                        List<Int64> deleteIDs = new List<long>();
                        foreach (var item in selectModels)
                        {
                            var check = Pro.EditorQH360Enterprise.Manager.MianManager.ToDeleteCheck(item.AccountID);
                            if (!check.Result)
                            {
                                dicError[item.AccountID] = check.Message;
                            }
                            else
                            {
                                deleteIDs.Add(item.AccountID);
                            }
                        }
                        //删除账户
                        var deleteresutl = Pro.EditorQH360Enterprise.Manager.MianManager.ToDeleteAccount(deleteIDs);
                        if (deleteresutl != null && deleteresutl.Count > 0)
                        {
                            foreach (var item in deleteresutl)
                            {
                                dicError[item.AccountID] = item.Message;
                            }
                        }
                        if (dicError != null && dicError.Count > 0)
                        {
                            // The message is the failure count put in front of the key, so two
                            // failures produce "2Key_DeleteError"; the individual messages stay in
                            // dicError and are not shown.
                            var aMessage = "" + dicError.Count.ToString() + "Key_DeleteError";
                            InvokeHelper.Invoke(this.Button_Delete, () =>
                            {
                                MessageDialog.Show(aMessage, "META_INFO", MessageBoxButton.OK);
                            }, System.Windows.Threading.DispatcherPriority.Normal);

                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.Print.Error(ex);
                    }
                    finally
                    {
                        // In every outcome the panel is unlocked on the UI thread, and then the
                        // list is rebuilt from this pool thread. Accounts leave mListDic only
                        // through RemoveAccountItems, so this rebuild shows whatever mListDic
                        // holds at that moment.
                        InvokeHelper.Invoke(this.Button_Delete, () =>
                        {
                            this.UnlockDeleteButton();
                        }, System.Windows.Threading.DispatcherPriority.Normal);
                        //重新加载
                        this.FilterAccount();
                    }
                });

            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }


        /// <summary>
        /// 重新登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Relogin_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 1004000, "", "", true);

                //检测是否选中
                List<AccountItemViewModel> selectModels = GetSelectSingleDatas();
                if (selectModels == null || selectModels.Count == 0)
                {
                    return;
                }

                // Only the first selected account is relogged, and only if it is in both mListDic
                // and UserManager.UserAccounts. An empty ParName routes to ToReloginAccount and
                // any other value to ToReloginAgent, the same rule GridHelper_ButtonClick uses.
                if (mListDic.ContainsKey(selectModels[0].AccountID))
                {
                    var exist = UserManager.UserAccounts.Find((a) => { return a.Aid == selectModels[0].AccountID; });
                    if (exist != null)
                    {
                        if (string.IsNullOrEmpty(exist.ParName))
                        {
                            MianManager.ToReloginAccount(exist.Aid);
                        }
                        else
                        {
                            MianManager.ToReloginAgent(exist.Aid);
                        }
                    }
                }
                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 1004001, "", "", true);
            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }

        /// <summary>
        /// 刷新账户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Refresh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 1006000, "", "", true);
                // BT_Refresh doubles as a cancel flag. A click while a refresh runs asks for
                // confirmation and, on Yes, sets End, which the worker loop checks before each
                // account; such a click never starts a second run. The state is checked again
                // after the modal dialog because the worker may have reset it to NotStart
                // meanwhile.
                if (BT_Refresh != ETaskStatus.NotStart)
                {
                    var query = MessageDialog.Show("Key_RefreshTT", "", MessageBoxButton.YesNo);
                    if (query == MessageBoxResult.Yes)
                    {
                        if (BT_Refresh != ETaskStatus.NotStart)
                        {
                            BT_Refresh = ETaskStatus.End;
                        }
                    }
                    return;
                }

                //检测是否选中
                List<AccountItemViewModel> selectModels = GetSelectSingleDatas();
                if (selectModels == null || selectModels.Count == 0)
                {
                    // With nothing selected, the job stays idle and no worker is queued.
                    BT_Refresh = ETaskStatus.NotStart;
                    return;
                }

                int count = 0;
                // The progress text replaces the default button text, starting at 0 of the
                // selected count, until EndRefresh swaps them back.
                TextBlock_Refresh_Default.Visibility = Visibility.Collapsed;
                TextBlock_Refresh_Count.Visibility = Visibility.Visible;
                Label_Refresh_Count.Text = string.Format("Key_ProgressReport", count, selectModels.Count);

                //开启线程
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        // The state becomes Start only once the pool thread runs, and from then on
                        // clicks are treated as cancel requests. Accounts are refreshed one at a
                        // time with RefreshAccountInfo; a failure for one account is logged and
                        // the loop goes on, and after a cancel the remaining accounts are skipped.
                        BT_Refresh = ETaskStatus.Start;
                        Thread.Sleep(1);
                        foreach (var item in selectModels)
                        {
                            try
                            {
                                if (BT_Refresh == ETaskStatus.End) { break; }
                                MianManager.RefreshAccountInfo(item.AccountID);
                                Thread.Sleep(1);
                                InvokeHelper.Invoke(this.Button_Refresh, () =>
                                {
                                    // count is incremented inside the UI-thread block, so each
                                    // increment and each label update happen on the dispatcher
                                    // rather than on this pool thread.
                                    count++;
                                    Label_Refresh_Count.Text = string.Format("Key_ProgressReport", count, selectModels.Count);
                                }, System.Windows.Threading.DispatcherPriority.Normal);
                            }
                            catch (Exception ex1)
                            {
                                LogManager.Print.Error(ex1);
                            }
                        }

                        //最后等1毫秒
                        Thread.Sleep(1);
                    }
                    catch (Exception ex)
                    {
                        LogManager.Print.Error(ex);
                    }
                    finally
                    {
                        //设置刷新状态
                        InvokeHelper.Invoke(this.Button_Refresh, () =>
                        {
                            // EndRefresh resets BT_Refresh to NotStart on the UI thread whether
                            // the run finished, failed or was cancelled, so the next click starts
                            // a fresh refresh instead of offering to cancel.
                            EndRefresh();
                        }, System.Windows.Threading.DispatcherPriority.Normal);
                    }
                });
            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }




        /// <summary>
        /// 设置常用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_SetCommon_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 1007000, "", "", true);
                //检测是否选中
                List<AccountItemViewModel> selectModels = GetSelectSingleDatas();
                if (selectModels == null || selectModels.Count == 0)
                {
                    return;
                }

                //重新设置数据
                foreach (var item in selectModels)
                {
                    // Each selected row's flag is set both on its mListDic entry and on the
                    // selected object returned by the helper; IDs missing from mListDic are left
                    // unchanged.
                    if (mListDic.ContainsKey(item.AccountID))
                    {
                        mListDic[item.AccountID].Common = 1;
                        item.Common = 1;
                    }
                }

                //保存
                List<Int64> commonIDs = new List<long>();
                // The saved setting is the complete list of common IDs rebuilt from mListDic, so
                // SaveIsCommonSetting always receives the full state. FilterAccount then re-sorts,
                // which in the default ViewID order moves the newly common rows to the top group.
                foreach (var item in mListDic.Values)
                {
                    if (item.Common == 1)
                    {
                        commonIDs.Add(item.AccountID);
                    }
                }

                EditorSettingManager.SaveIsCommonSetting(commonIDs, null);

                FilterAccount();
            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }

        /// <summary>
        /// 取消设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_NotCommon_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 1008000, "", "", true);
                //检测是否选中
                List<AccountItemViewModel> selectModels = GetSelectSingleDatas();
                if (selectModels == null || selectModels.Count == 0)
                {
                    return;
                }

                //重新设置数据
                foreach (var item in selectModels)
                {
                    // Same flow as setting common, but with 0: the rebuilt list simply leaves out
                    // the cleared IDs, and saving it drops them from the stored setting.
                    if (mListDic.ContainsKey(item.AccountID))
                    {
                        mListDic[item.AccountID].Common = 0;
                        item.Common = 0;
                    }
                }

                //保存
                List<Int64> commonIDs = new List<long>();
                foreach (var item in mListDic.Values)
                {
                    if (item.Common == 1)
                    {
                        commonIDs.Add(item.AccountID);
                    }
                }
                EditorSettingManager.SaveIsCommonSetting(commonIDs, null);


                FilterAccount();

            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }

        /// <summary>
        /// 设置备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Remark_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 1009000, "", "", true);
                //检测是否选中
                List<AccountItemViewModel> selectModels = GetSelectSingleDatas();
                if (selectModels == null || selectModels.Count == 0)
                {
                    return;
                }

                //添加备注
                AccountSetRemark setWindow = new AccountSetRemark(selectModels[0].Remark);
                setWindow.Owner = Application.Current.MainWindow;
                setWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                setWindow.ShowDialog();
                if (setWindow.ReturnResult)
                {
                    selectModels[0].Remark = setWindow.ReturnData;
                    if (mListDic.ContainsKey(selectModels[0].AccountID))
                    {
                        mListDic[selectModels[0].AccountID].Remark = setWindow.ReturnData;
                    }
                }


                List<RemarkSetting> remarkSetting = new List<RemarkSetting>();
                foreach (var item in mListDic.Values)
                {
                    if (!string.IsNullOrEmpty(item.Remark))
                    {
                        RemarkSetting setting = new RemarkSetting();
                        setting.AccountID = item.AccountID;
                        setting.Remark = item.Remark;
                        remarkSetting.Add(setting);
                    }
                }
                EditorSettingManager.SaveRemarkSetting(remarkSetting, null);

                mGridHelper.ToBindingDataUpdate();
            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }

        /// <summary>
        /// 列设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfigColumn(object sender, RoutedEventArgs e)
        {
            try
            {
                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 1010000, "", "", true);

                //收集列信息
                List<ColumnItem> columnItems = new List<ColumnItem>();
                // Only columns whose header is a string that is not blank after trimming are
                // collected; ExColumn.GetVisible sets CanEdit, and only columns that may be edited
                // are passed to the dialog, ordered by their current DisplayIndex.
                foreach (System.Windows.Controls.DataGridColumn column in this.AccountGrid.Columns)
                {
                    if (column.Header.GetType() == typeof(string))
                    {
                        String header = column.Header.ToString().Trim();
                        if (!string.IsNullOrEmpty(header))
                        {
                            ColumnItem columnItem = new ColumnItem();
                            columnItem.IsShow = column.Visibility == Visibility.Visible;
                            columnItem.CanEdit = ExColumn.GetVisible(column);
                            columnItem.ColumnName = column.SortMemberPath;
                            columnItem.DisplayName = header;
                            columnItem.ColumnWidth = column.ActualWidth;
                            columnItem.Column = column;
                            columnItem.Index = column.DisplayIndex;
                            columnItems.Add(columnItem);
                        }
                    }
                }

                //按显示顺序排列
                List<ColumnItem> sortedItems = columnItems.OrderBy(a => a.Index).ToList();
                ObservableCollection<ColumnItem> editItems = new ObservableCollection<ColumnItem>();
                foreach (var item in sortedItems)
                {
                    if (item.CanEdit)
                    {
                        editItems.Add(item);
                    }
                }

                List<GridColumnSetting> columnSettings = new List<GridColumnSetting>();
                // editItems is passed by ref and edited in place by SystemColumnOption. On OK each
                // item's visibility, position, width and header are written back to its column.
                // The saved settings hold only display name and visibility, which InitMyControl
                // reads back by header, and they are saved only when the dialog's IsSaveLine is
                // set.
                SystemColumnOption optionWindow = new SystemColumnOption(ref editItems);
                optionWindow.Owner = Application.Current.MainWindow;
                optionWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                if (optionWindow.ShowDialog().Value)
                {
                    foreach (var item in editItems)
                    {
                        item.Column.Visibility = item.IsShow ? Visibility.Visible : Visibility.Collapsed;
                        item.Column.DisplayIndex = item.Index;
                        item.Column.Width = item.ColumnWidth;
                        item.Column.Header = item.DisplayName;
                        columnSettings.Add(new GridColumnSetting() { ColumnName = item.DisplayName, IsShow = item.IsShow });
                    }
                    if (optionWindow.IsSaveLine)
                    {
                        SettingManager.SaveGridColumnSetting("AccountList", columnSettings);
                    }
                }
            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }

        /// <summary>
        /// 获取报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Report_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 1011000, "", "", true);

                // A click during a running batch report offers to cancel it by setting End, which
                // StartReport, LoadAccountReport and RefreshAccountReport all check; this click
                // never starts a second batch.
                if (BT_Report != ETaskStatus.NotStart)
                {
                    var query = MessageDialog.Show("Key_RefreshTT", "", MessageBoxButton.YesNo);
                    if (query == MessageBoxResult.Yes)
                    {
                        BT_Report = ETaskStatus.End;
                    }
                    return;
                }


                //检测是否选中
                List<AccountItemViewModel> selectModels = this.mGridHelper.ToGetSelectedDatas();
                // With no selection the user may choose to report on every row currently bound to
                // the grid, that is the filtered list and not all of mListDic.
                if (selectModels == null || selectModels.Count == 0)
                {
                    if (MessageBoxResult.Yes == MessageDialog.Show("Key_AllAgentDataModal", "META_INFO", MessageBoxButton.YesNo))
                    {
                        selectModels = this.mGridHelper.ToGetAllDatas();
                    }
                    else
                    {
                        return;
                    }
                }

                //选择时间
                var selectWindow = SelectReportDate.GetInstance();
                selectWindow.ToShowDialog();

                // If the date dialog is cancelled, the job stays NotStart and nothing is fetched;
                // otherwise ReturnData carries both the selected range and the comparison range
                // that LoadAccountReport requests.
                if (!selectWindow.ReturnResult)
                {
                    BT_Report = ETaskStatus.NotStart;
                    return;
                }

                ReportDateRangeModel model = selectWindow.ReturnData;


                //批量开始刷新
                StartReport(model, selectModels);


            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }


        /// <summary>
        /// 导出总报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_ExportSummary_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 1012000, "", "", true);

                //检测是否选中
                List<AccountItemViewModel> selectModels = this.mGridHelper.ToGetSelectedDatas();
                // Same fallback as the report: without a selection the whole bound grid is
                // exported, and an empty grid shows Key_ExportNoDataTip instead of writing a file.
                if (selectModels == null || selectModels.Count == 0)
                {
                    if (MessageBoxResult.Yes == MessageDialog.Show("Key_ExportNoselectTip", "META_INFO", MessageBoxButton.YesNo))
                    {
                        selectModels = this.mGridHelper.ToGetAllDatas();
                    }
                    else
                    {
                        return;
                    }
                }

                if (selectModels == null || selectModels.Count == 0)
                {
                    MessageDialog.Show("Key_ExportNoDataTip", "META_INFO");
                    return;
                }

                //账户转换
                List<ResAccList> myUserInfos = new List<ResAccList>();
                // Rows are mapped to account objects only to compute dateRange; rows without a
                // matching account are still written, because the writer loops over selectModels.
                foreach (var item in selectModels)
                {
                    var myUser = UserManager.UserAccounts.Find((a) => { return a.Aid == item.AccountID; });
                    if (myUser != null)
                    {
                        myUserInfos.Add(myUser);
                    }
                }

                //获取时间
                var dateRange = GetReportDateRange(myUserInfos);
                //获取文件
                string fileName = "";
                string exportError = null;

                // The chosen path is remembered through ExportPathHelper for the next export, and
                // cancelling the dialog leaves the handler before the export button is disabled.
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.InitialDirectory = Editor.BLL.Factory.ExportPathHelper.GetExportPath();
                saveFileDialog.FileName = "Key_gAccountMonitoringReport";
                saveFileDialog.DefaultExt = ".csv";
                saveFileDialog.Filter = "表格|*.csv";
                saveFileDialog.RestoreDirectory = true;

                if (saveFileDialog.ShowDialog() == true)
                {
                    fileName = saveFileDialog.FileName;
                    Editor.BLL.Factory.ExportPathHelper.SaveExportPath(saveFileDialog.FileName);
                }
                else
                {
                    return;
                }

                // ButtonBoxExport stays disabled until the worker's finally block re-enables it on
                // the UI thread.
                this.ButtonBoxExport.IsEnabled = false;
                this.ButtonBoxExport.Text = "Key_Exporting";

                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        // The file is created or truncated, written with Encoding.Default and
                        // CsvHelper formatting values with the current culture, and closed by the
                        // nested using blocks before the finally block offers to open it.
                        using (FileStream fsHead = new FileStream(fileName, FileMode.Create))
                        {
                            using (var sw = new StreamWriter(fsHead, Encoding.Default))
                            {
                                using (CsvWriter csvHead = new CsvWriter(sw, System.Globalization.CultureInfo.CurrentCulture))
                                {
                                    csvHead.WriteField("Key_gAccountID");
                                    csvHead.WriteField("Key_gAccountName");
                                    csvHead.WriteField("Key_gCompanyName");
                                    csvHead.WriteField("Key_Agent");
                                    csvHead.WriteField("Key_gAccountStatus");
                                    csvHead.WriteField("Key_gAccountBudget");
                                    csvHead.WriteField("Key_gAccountBalance");
                                    csvHead.WriteField("Key_gAccountRemark");

                                    // The twelve report columns are added only when at least one
                                    // exported account has a selected report range. Header and
                                    // rows test the same condition, so the columns stay aligned.
                                    if (dateRange != null)
                                    {
                                        csvHead.WriteField("Key_Date");
                                        csvHead.WriteField("Key_ComparedDate");
                                        csvHead.WriteField("Key_gCost");
                                        csvHead.WriteField("Key_gCostCompared");
                                        csvHead.WriteField("Key_gClicks");
                                        csvHead.WriteField("Key_gClicksCompared");
                                        csvHead.WriteField("Key_gImpressions");
                                        csvHead.WriteField("Key_gImpressionsCompared");
                                        csvHead.WriteField("Key_CPC");
                                        csvHead.WriteField("Key_CPCCompared");
                                        csvHead.WriteField("CTR");
                                        csvHead.WriteField("Key_CTRCompared");
                                    }


                                    csvHead.NextRecord();

                                    if (selectModels != null && selectModels.Count > 0)
                                    {
                                        foreach (var item in selectModels)
                                        {
                                            csvHead.WriteField(item.AccountID);
                                            csvHead.WriteField(item.AccountName);
                                            csvHead.WriteField(item.CompanyName);
                                            csvHead.WriteField(item.AgentName);
                                            csvHead.WriteField(item.VStatus);
                                            // Budget and Balance are nullable: a value is written
                                            // with two decimals, so 1234.5 becomes 1234.50, and
                                            // null becomes an empty field, which keeps the column
                                            // count.
                                            if (item.Budget != null)
                                            {
                                                csvHead.WriteField(item.Budget.Value.ToString("0.00"));
                                            }
                                            else
                                            {
                                                csvHead.WriteField("");
                                            }
                                            if (item.Balance != null)
                                            {
                                                csvHead.WriteField(item.Balance.Value.ToString("0.00"));
                                            }
                                            else
                                            {
                                                csvHead.WriteField("");
                                            }
                                            csvHead.WriteField(item.Remark);

                                            if (dateRange != null)
                                            {
                                                // Report cells come from the row's prepared VR view
                                                // properties, not from the raw RClick, RCost and
                                                // similar totals.
                                                csvHead.WriteField(item.VRDateRange);
                                                csvHead.WriteField(item.VRDateRangeCompared);
                                                csvHead.WriteField(item.VRCost);
                                                csvHead.WriteField(item.VRCostCompared);
                                                csvHead.WriteField(item.VRClick);
                                                csvHead.WriteField(item.VRClickCompared);
                                                csvHead.WriteField(item.VRImpression);
                                                csvHead.WriteField(item.VRImpressionCompared);
                                                csvHead.WriteField(item.VRCpc);
                                                csvHead.WriteField(item.VRCpcCompared);
                                                csvHead.WriteField(item.VRCtr);
                                                csvHead.WriteField(item.VRCtrCompared);
                                            }
                                            csvHead.NextRecord();
                                        }
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        LogManager.Print.Error(ex);
                        // Only the message is kept; the finally block shows it in place of the
                        // completion prompt.
                        exportError = ex.Message;
                    }
                    finally
                    {
                        InvokeHelper.Invoke(this.ButtonBoxExport, () =>
                        {
                            this.ButtonBoxExport.IsEnabled = true;
                            this.ButtonBoxExport.Text = "Key_Export";
                            if (exportError != null)
                            {
                                MessageDialog.Show(exportError, "META_INFO");
                            }
                            else if (MessageDialog.Show("Key_ExportFinish", "META_INFO", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                // Process.Start with a file path opens the file in whatever
                                // application is associated with .csv files.
                                Process.Start(fileName);
                            }
                        }, System.Windows.Threading.DispatcherPriority.Normal);

                    }
                });

            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }



        /// <summary>
        /// 导出总报表按天
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_ExportDaily_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 1013000, "", "", true);

                //检测是否选中
                List<AccountItemViewModel> selectModels = this.mGridHelper.ToGetSelectedDatas();
                if (selectModels == null || selectModels.Count == 0)
                {
                    if (MessageBoxResult.Yes == MessageDialog.Show("Key_ExportNoselectTip", "META_INFO", MessageBoxButton.YesNo))
                    {
                        selectModels = this.mGridHelper.ToGetAllDatas();
                    }
                    else
                    {
                        return;
                    }
                }
                if (selectModels == null || selectModels.Count == 0)
                {
                    MessageDialog.Show("Key_ExportNoDataTip", "META_INFO");
                    return;
                }

                //账户转换
                List<ResAccList> myUserInfos = new List<ResAccList>();
                foreach (var item in selectModels)
                {
                    var myUser = UserManager.UserAccounts.Find((a) => { return a.Aid == item.AccountID; });
                    if (myUser != null)
                    {
                        myUserInfos.Add(myUser);
                    }
                }

                //获取时间
                var dateRange = GetReportDateRange(myUserInfos);
                //获取文件
                string fileName = "";
                string exportError = null;

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.InitialDirectory = Editor.BLL.Factory.ExportPathHelper.GetExportPath();
                saveFileDialog.FileName = "Key_gAccountMonitoringReportByday";
                saveFileDialog.DefaultExt = ".csv";
                saveFileDialog.Filter = "表格|*.csv";
                saveFileDialog.RestoreDirectory = true;

                if (saveFileDialog.ShowDialog() == true)
                {
                    fileName = saveFileDialog.FileName;
                    Editor.BLL.Factory.ExportPathHelper.SaveExportPath(saveFileDialog.FileName);
                }
                else
                {
                    return;
                }

                this.ButtonBoxExport.IsEnabled = false;
                this.ButtonBoxExport.Text = "Key_Exporting";

                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        using (FileStream fsHead = new FileStream(fileName, FileMode.Create))
                        {
                            using (var sw = new StreamWriter(fsHead, Encoding.Default))
                            {
                                using (CsvWriter csvHead = new CsvWriter(sw, System.Globalization.CultureInfo.CurrentCulture))
                                {
                                    csvHead.WriteField("Key_gAccountID");
                                    csvHead.WriteField("Key_gAccountName");
                                    csvHead.WriteField("Key_gCompanyName");
                                    csvHead.WriteField("Key_Agent");
                                    csvHead.WriteField("Key_gAccountStatus");
                                    csvHead.WriteField("Key_gAccountBudget");
                                    csvHead.WriteField("Key_gAccountBalance");
                                    csvHead.WriteField("Key_gAccountRemark");

                                    // The daily layout has six report columns, date, cost, clicks,
                                    // impressions, CPC and CTR, and no compared values.
                                    if (dateRange != null)
                                    {
                                        csvHead.WriteField("Key_Date");
                                        csvHead.WriteField("Key_gCost");
                                        csvHead.WriteField("Key_gClicks");
                                        csvHead.WriteField("Key_gImpressions");
                                        csvHead.WriteField("Key_CPC");
                                        csvHead.WriteField("CTR");
                                    }

                                    csvHead.NextRecord();

                                    //输出具体数据
                                    //时间日期
                                    if (dateRange != null)
                                    {
                                        if (selectModels != null && selectModels.Count > 0)
                                        {
                                            // Rows are produced day by day from dateRange.StartDte
                                            // to EndDte inclusive, comparing dates without their
                                            // time, with one row per exported account inside each
                                            // day; two accounts over three days give six rows
                                            // grouped by date.
                                            DateTime currentDateTime = dateRange.StartDte;
                                            while (currentDateTime.Date <= dateRange.EndDte.Date)
                                            {

                                                //循环账户信息
                                                foreach (var item in selectModels)
                                                {
                                                    //查找真实数据
                                                    AccountReportData currentData = null;
                                                    // The account's stored report data is looked up
                                                    // again for every day and account; when it is
                                                    // missing, an empty AccountReportData stands in. The
                                                    // day's entry is matched in SelectReport by date
                                                    // only.
                                                    var myUser = UserManager.UserAccounts.Find((a) => { return a.Aid == item.AccountID; });
                                                    if (myUser != null && myUser.QH360Data != null && myUser.QH360Data.ReportData != null)
                                                    {
                                                        currentData = myUser.QH360Data.ReportData as AccountReportData;
                                                    }
                                                    if (currentData == null)
                                                    {
                                                        currentData = new AccountReportData();
                                                    }

                                                    //查找真实数据
                                                    var reportItem = currentData.SelectReport.Find(a => { return a.ReportDate.Date == currentDateTime.Date; });
                                                    //开始写入
                                                    csvHead.WriteField(item.AccountID);
                                                    csvHead.WriteField(item.AccountName);
                                                    csvHead.WriteField(item.CompanyName);
                                                    csvHead.WriteField(item.AgentName);
                                                    csvHead.WriteField(item.VStatus);
                                                    if (item.Budget != null)
                                                    {
                                                        csvHead.WriteField(item.Budget.Value.ToString("0.00"));
                                                    }
                                                    else
                                                    {
                                                        csvHead.WriteField("");
                                                    }
                                                    if (item.Balance != null)
                                                    {
                                                        csvHead.WriteField(item.Balance.Value.ToString("0.00"));
                                                    }
                                                    else
                                                    {
                                                        csvHead.WriteField("");
                                                    }
                                                    csvHead.WriteField(item.Remark);

                                                    string dateStr = currentDateTime.ToString("yyyy-MM-dd");
                                                    if (reportItem != null)
                                                    {
                                                        // Zero cost, clicks or impressions are written as
                                                        // empty fields rather than 0, and a non-zero cost
                                                        // gets two decimals.
                                                        csvHead.WriteField(dateStr);
                                                        //消费
                                                        if (reportItem.Cost != 0)
                                                        {
                                                            csvHead.WriteField(reportItem.Cost.ToString("0.00"));
                                                        }
                                                        else
                                                        {
                                                            csvHead.WriteField("");
                                                        }
                                                        //点击
                                                        if (reportItem.Click != 0)
                                                        {
                                                            csvHead.WriteField(reportItem.Click.ToString());
                                                        }
                                                        else
                                                        {
                                                            csvHead.WriteField("");
                                                        }
                                                        //展现
                                                        if (reportItem.Impression != 0)
                                                        {
                                                            csvHead.WriteField(reportItem.Impression.ToString());
                                                        }
                                                        else
                                                        {
                                                            csvHead.WriteField("");
                                                        }
                                                        //平均点击价格
                                                        double realCPC = 0;
                                                        // CPC is cost divided by clicks and is written with
                                                        // two decimals even when it is zero: cost 12.5 over
                                                        // 5 clicks gives 2.50, and a zero in either value
                                                        // gives 0.00.
                                                        if (reportItem.Click == 0 || reportItem.Cost == 0)
                                                        {
                                                            realCPC = 0;
                                                        }
                                                        else
                                                        {
                                                            realCPC = reportItem.Cost / reportItem.Click;

                                                        }

                                                        csvHead.WriteField(realCPC.ToString("0.00"));

                                                        long realCTR = 0;
                                                        if (reportItem.Click == 0 || reportItem.Impression == 0)
                                                        {
                                                            realCTR = 0;
                                                        }
                                                        else
                                                        {
                                                            // CTR is first scaled by MyTools.CtrMultiples and
                                                            // truncated to a long, the same integer form
                                                            // SetViewReport stores in RCtr. Truncation drops any
                                                            // part of the ratio finer than one unit of that
                                                            // scale, and a ratio that truncates to 0 prints as
                                                            // "--", like a day without data.
                                                            realCTR = (long)((reportItem.Click / (double)reportItem.Impression) * MyTools.CtrMultiples);
                                                        }

                                                        string realStr = "--";
                                                        if (realCTR == 0)
                                                        {
                                                            realStr = "--";
                                                        }
                                                        else
                                                        {
                                                            var realCTR1 = (double)realCTR / MyTools.CtrMultiples * 100;
                                                            // Below 0.01 percent prints "<0.01%". Otherwise the
                                                            // value is rounded to two decimals, capped at 100
                                                            // and printed without trailing zeros, so 2.50 prints
                                                            // as "2.5%" and 150 prints as "100%".
                                                            if (realCTR1 < 0.01)
                                                            {
                                                                realStr = "<0.01%";
                                                            }
                                                            else
                                                            {
                                                                realCTR1 = MyConvert.ToDouble(realCTR1.ToString("0.00"));
                                                                ///修正页面显示VCTR大于100的BUG
                                                                if (realCTR1 > 100)
                                                                {
                                                                    realCTR1 = 100;
                                                                }
                                                                realStr = realCTR1.ToString() + "%";
                                                            }
                                                        }
                                                        csvHead.WriteField(realStr);
                                                    }
                                                    else
                                                    {
                                                        //开始写入空数据
                                                        csvHead.WriteField(dateStr);
                                                        // A day with no report entry still gets a row, with
                                                        // the date, four empty fields and "--" for CTR,
                                                        // keeping the six-column layout.
                                                        csvHead.WriteField("");
                                                        csvHead.WriteField("");
                                                        csvHead.WriteField("");
                                                        csvHead.WriteField("");
                                                        csvHead.WriteField("--");
                                                    }
                                                    csvHead.NextRecord();
                                                }

                                                currentDateTime = currentDateTime.AddDays(1);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //没有日期数据
                                        if (selectModels != null && selectModels.Count > 0)
                                        {
                                            // Without any report range, only the eight account
                                            // columns are written, one row per account, matching
                                            // the shorter header.
                                            foreach (var item in selectModels)
                                            {
                                                csvHead.WriteField(item.AccountID);
                                                csvHead.WriteField(item.AccountName);
                                                csvHead.WriteField(item.CompanyName);
                                                csvHead.WriteField(item.AgentName);
                                                csvHead.WriteField(item.VStatus);
                                                if (item.Budget != null)
                                                {
                                                    csvHead.WriteField(item.Budget.Value.ToString("0.00"));
                                                }
                                                else
                                                {
                                                    csvHead.WriteField("");
                                                }
                                                if (item.Balance != null)
                                                {
                                                    csvHead.WriteField(item.Balance.Value.ToString("0.00"));
                                                }
                                                else
                                                {
                                                    csvHead.WriteField("");
                                                }
                                                csvHead.WriteField(item.Remark);
                                                csvHead.NextRecord();
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.Print.Error(ex);
                        exportError = ex.Message;
                    }
                    finally
                    {
                        InvokeHelper.Invoke(this.ButtonBoxExport, () =>
                        {
                            this.ButtonBoxExport.IsEnabled = true;
                            this.ButtonBoxExport.Text = "Key_Export";
                            if (exportError != null)
                            {
                                MessageDialog.Show(exportError, "META_INFO");
                            }
                            else if (MessageDialog.Show("Key_ExportFinish", "META_INFO", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                Process.Start(fileName);
                            }
                        }, System.Windows.Threading.DispatcherPriority.Normal);

                    }
                });


            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }

        /// <summary>
        /// 打开操作日志
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_OperationLog_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //检测是否选中
                List<AccountItemViewModel> selectModels = this.mGridHelper.ToGetSelectedDatas();
                // This handler shows its own prompt instead of using GetSelectSingleDatas, and
                // opens only the first selected account's log, keyed by its AccountID as text and
                // the account database type.
                if (selectModels == null || selectModels.Count == 0)
                {
                    MessageDialog.Show("Key_PleaseSelectedAccount", "META_INFO");
                    return;
                }

                DBKey key = new DBKey();
                key.Key = selectModels[0].AccountID.ToString();
                key.DBType = EDBType.AccountDB;

                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 1018000, "Key_gAccountManagement", "", true);


                //打开窗口
                OperationLogInterface operationLogWindow = new OperationLogInterface(key)
                {
                    Owner = Application.Current.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                operationLogWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }


        #region 账户预警

        /// <summary>
        /// 打开账户预警
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_AccountAlert_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 1017000, "", "", true);
                // The alert window opens only for a user with a mobile number. Without one the
                // user is asked to bind first, BindingGuest is called on OK, and the window is not
                // opened on this click in either case.
                if (string.IsNullOrEmpty(UserManager.CurrrentUser.Mobile))
                {
                    EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_LoginManager, 5001000, "Key_Notice", "", true);

                    if (MessageDialog.Show("Key_TransmitWeChat", "META_INFO", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                    {
                        EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_LoginManager, 5002000, "Key_Sure", "", true);

                        MianManager.BindingGuest();
                    }
                    else
                    {
                        return;
                    }

                }
                else
                {
                    // Each click creates a new modal AccountAlert and keeps it in
                    // mAccountAlertWindow; ShowDialog returns only after the window closes.
                    InvokeHelper.Invoke(this, () =>
                    {
                        mAccountAlertWindow = new AccountAlert();
                        mAccountAlertWindow.Owner = Application.Current.MainWindow;
                        mAccountAlertWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        mAccountAlertWindow.ShowDialog();
                    }, System.Windows.Threading.DispatcherPriority.Normal);
                }
            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }
        #endregion

        #endregion

        #region 内部方法



        /// <summary>
        /// 获取时间范围
        /// </summary>
        /// <param name="userAccs"></param>
        /// <returns></returns>
        private DateRange GetReportDateRange(List<ResAccList> userAccs)
        {
            try
            {

                // Merges the accounts' selected report ranges into one span: the earliest start
                // and latest end over every account with a SelectRange, so days 3 to 9 and days 1
                // to 5 give days 1 to 9. The first range seen keeps its time of day, while later
                // replacements use only the date part. It returns null when no account has a
                // range, and the exports then leave out the report columns.
                DateRange dateRange = null;
                DateTime? startDate = null;
                DateTime? endDate = null;

                foreach (var userItem in userAccs)
                {
                    var reportData = userItem.QH360Data.ReportData as AccountReportData;
                    if (reportData != null && reportData.SelectRange != null)
                    {
                        if (startDate == null)
                        {
                            startDate = reportData.SelectRange.StartDte;
                        }
                        else if (startDate > reportData.SelectRange.StartDte.Date)
                        {
                            startDate = reportData.SelectRange.StartDte.Date;
                        }

                        if (endDate == null)
                        {
                            endDate = reportData.SelectRange.EndDte;
                        }
                        else if (endDate < reportData.SelectRange.EndDte.Date)
                        {
                            endDate = reportData.SelectRange.EndDte.Date;
                        }
                    }
                }

                if (startDate != null && endDate != null)
                {
                    dateRange = new DateRange();
                    dateRange.StartDte = startDate.Value;
                    dateRange.EndDte = endDate.Value;
                }

                return dateRange;

            }
            catch (Exception ex)
            {
                // Any exception, for example from an account without QH360Data, is logged and
                // turns the result into null, so the exports fall back to the account-only layout.
                LogManager.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取被选择账户
        /// </summary>
        /// <returns></returns>
        private List<AccountItemViewModel> GetSelectSingleDatas()
        {
            try
            {
                // Shared by the handlers that act on a selection: it returns the helper's selected
                // rows, or shows Key_PleaseSelectAccount and returns null when none are selected,
                // so callers just check for null or empty and return.
                List<AccountItemViewModel> selectModels = this.mGridHelper.ToGetSelectedDatas();
                if (selectModels == null || selectModels.Count == 0)
                {
                    MessageDialog.Show("Key_PleaseSelectAccount");
                    return null;
                }

                return selectModels;
            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex, 0);
                return null;
            }
        }

        /// <summary>
        /// 实际设置数据
        /// </summary>
        /// <param name="item"></param>
        /// <param name="myUserInfo"></param>
        private void SetViewData(ref AccountItemViewModel item, ResAccList myUserInfo)
        {
            try
            {

                // Basic fields are applied first and report figures second; each helper has its
                // own try/catch, so a failure in one does not stop the other.
                SetViewSimple(ref item, myUserInfo);

                SetViewReport(ref item, myUserInfo);

            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }

        /// <summary>
        /// 设置基本数据
        /// </summary>
        /// <param name="item"></param>
        /// <param name="myUserInfo"></param>
        private void SetViewSimple(ref AccountItemViewModel item, ResAccList myUserInfo)
        {
            try
            {
                // Identity, balance, budget, quota and online status are copied from the server
                // account, and a null or empty company name becomes "". SetViewValue is called
                // once all these fields are assigned.
                item.AccountID = myUserInfo.Aid;
                if (string.IsNullOrEmpty(myUserInfo.QH360Data.CompanyName))
                {
                    item.CompanyName = "";
                }
                else
                {
                    item.CompanyName = myUserInfo.QH360Data.CompanyName;
                }
                item.AccountName = myUserInfo.AName;
                item.AgentName = myUserInfo.ParName;
                item.Balance = myUserInfo.QH360Data.Balance;
                item.Budget = myUserInfo.QH360Data.Budget;
                item.Quota = myUserInfo.QH360Data.Quota;
                item.Status = (EOnlineStatus)(myUserInfo.QH360Data.OnlineStatus);
                item.SetViewValue();
            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex);
            }
        }

        /// <summary>
        /// 设置账户数据
        /// </summary>
        /// <param name="item"></param>
        /// <param name="myUserInfo"></param>
        private void SetViewReport(ref AccountItemViewModel item, ResAccList myUserInfo)
        {
            try
            {
                // Report figures change only when the account carries an AccountReportData;
                // otherwise the row keeps its earlier totals and only SetViewValue runs again.
                AccountReportData accountReportData = null;
                if (myUserInfo != null && myUserInfo.QH360Data.ReportData != null)
                {
                    accountReportData = myUserInfo.QH360Data.ReportData as AccountReportData;
                }


                if (accountReportData != null)
                {
                    if (accountReportData.SelectRange != null)
                    {
                        item.RStartDate = accountReportData.SelectRange.StartDte;
                        item.REndDate = accountReportData.SelectRange.EndDte;
                    }
                    else
                    {
                        item.RStartDate = null;
                        item.REndDate = null;
                    }
                    if (accountReportData.ComparedRange != null)
                    {
                        item.RStartDateCompared = accountReportData.ComparedRange.StartDte;
                        item.REndDateCompared = accountReportData.ComparedRange.EndDte;
                    }
                    else
                    {
                        item.RStartDateCompared = null;
                        item.REndDateCompared = null;
                    }



                    // Totals are reset and then summed over every day in SelectReport, so a new
                    // report replaces earlier totals instead of adding to them. CTR is stored as
                    // an integer scaled by MyTools.CtrMultiples and truncated, CPC as a plain
                    // double: cost 30 over 12 clicks gives 2.5. A zero count gives 0 instead of
                    // dividing.
                    item.RClick = 0;
                    item.RCost = 0;
                    item.RImpression = 0;

                    if (accountReportData.SelectReport != null)
                    {
                        foreach (var selectItem in accountReportData.SelectReport)
                        {
                            item.RClick = item.RClick + selectItem.Click;
                            item.RCost = item.RCost + selectItem.Cost;
                            item.RImpression = item.RImpression + selectItem.Impression;
                        }
                    }
                    if (item.RClick == 0 || item.RImpression == 0)
                    {
                        item.RCtr = 0;
                    }
                    else
                    {
                        item.RCtr = (long)((item.RClick / (double)item.RImpression) * MyTools.CtrMultiples);
                    }
                    if (item.RClick == 0 || item.RCost == 0)
                    {
                        item.RCpc = 0;
                    }
                    else
                    {
                        item.RCpc = (double)((double)item.RCost) / ((double)item.RClick);
                    }

                    // The comparison period is summed and derived the same way into the Compared
                    // fields; a missing ComparedReport leaves them at 0.
                    item.RClickCompared = 0;
                    item.RCostCompared = 0;
                    item.RImpressionCompared = 0;
                    if (accountReportData.ComparedReport != null)
                    {

                        foreach (var selectItem in accountReportData.ComparedReport)
                        {
                            item.RClickCompared = item.RClickCompared + selectItem.Click;
                            item.RCostCompared = item.RCostCompared + selectItem.Cost;
                            item.RImpressionCompared = item.RImpressionCompared + selectItem.Impression;
                        }
                    }
                    if (item.RClickCompared == 0 || item.RImpressionCompared == 0)
                    {
                        item.RCtrCompared = 0;
                    }
                    else
                    {
                        item.RCtrCompared = (long)((item.RClickCompared / (double)item.RImpressionCompared) * MyTools.CtrMultiples);
                    }
                    if (item.RClickCompared == 0 || item.RCostCompared == 0)
                    {
                        item.RCpcCompared = 0;
                    }
                    else
                    {
                        item.RCpcCompared = (double)((double)item.RCostCompared) / ((double)item.RClickCompared);
                    }
                }
                item.SetViewValue();
            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex);
            }
        }

        /// <summary>
        /// 更新选中账户的报表图
        /// </summary>
        /// <param name="isRefresh"></param>
        private void UpdateSelectedReport(bool isRefresh)
        {
            // Feeds both report views from the current grid selection, mapped to account objects;
            // rows without a matching account are dropped, and an empty selection clears both
            // views with null. isRefresh is false for selection changes and true after a batch
            // report finishes.
            List<AccountItemViewModel> selectModels = this.mGridHelper.ToGetSelectedDatas();
            if (selectModels == null || selectModels.Count == 0)
            {
                MyAccountComparedReport.ToUpdateAccountReport(null, isRefresh);
                MyAccountTotalReport.UpdateReportSource(null);
                return;
            }

            List<ResAccList> userAccounts = new List<ResAccList>();
            foreach (var item in selectModels)
            {
                var myUser = UserManager.UserAccounts.Find((a) => { return a.Aid == item.AccountID; });
                if (myUser != null)
                {
                    userAccounts.Add(myUser);
                }
            }
            MyAccountComparedReport.ToUpdateAccountReport(userAccounts, isRefresh);
            MyAccountTotalReport.UpdateReportSource(userAccounts);
        }

        /// <summary>
        /// 获取单个账户报表
        /// </summary>
        /// <param name="aID"></param>
        /// <param name="aDateRange"></param>
        private void LoadAccountReport(long aID, ReportDateRangeModel aDateRange)
        {
            // Fetches one account's report on a further pool thread while the calling thread waits
            // for it. When the fetch completes, the data is stored on the account and pushed to
            // its row through RefreshAccountReport. An account missing from
            // UserManager.UserAccounts is skipped without waiting.
            try
            {
                ResAccList exist = UserManager.UserAccounts.Find((a) => { return a.Aid == aID; });
                AccountReportData accountReportData = new AccountReportData();
                bool complate = false;
                if (exist != null)
                {
                    ThreadPool.QueueUserWorkItem((state) =>
                    {
                        try
                        {
                            // Reports are requested only when LoginManager.CheckLoginStatus
                            // returns Normal; any other status stores the ranges with empty report
                            // lists, so the row shows zero totals for both periods.
                            if (Pro.EditorQH360Enterprise.Manager.LoginManager.CheckLoginStatus(exist.Aid, false) != ELoginApiStatus.Normal)
                            {
                                accountReportData.SelectRange = aDateRange.SelectRange;
                                accountReportData.SelectReport = new List<MAccountRpt>();
                                accountReportData.ComparedRange = aDateRange.ComparedRange;
                                accountReportData.ComparedReport = new List<MAccountRpt>();
                            }
                            else
                            {
                                accountReportData.SelectRange = aDateRange.SelectRange;
                                accountReportData.SelectReport = MianManager.GetAccountReport(exist, aDateRange.SelectRange.StartDte, aDateRange.SelectRange.EndDte, EDeviceType.All);
                                accountReportData.ComparedRange = aDateRange.ComparedRange;
                                accountReportData.ComparedReport = MianManager.GetAccountReport(exist, aDateRange.ComparedRange.StartDte, aDateRange.ComparedRange.EndDte, EDeviceType.All);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogManager.Print.Error(ex, 0);
                        }
                        finally
                        {
                            complate = true;
                        }
                    });

                    //等待报表获取结束
                    while (BT_Report != ETaskStatus.End)
                    {
                        // The wait polls every millisecond until the fetch completes or the batch
                        // is cancelled; after a cancel the pool thread still finishes, but its
                        // result is not stored.
                        Thread.Sleep(1);
                        if (complate)
                        {
                            exist.QH360Data.ReportData = accountReportData;
                            RefreshAccountReport(exist);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex, 0);
            }
        }


        #endregion

        #region 前端监控Grid方法
        /// <summary>
        /// 清除数据
        /// </summary>
        private void GridHelper_ClearData()
        {
            try
            {
                // When the helper clears its data, the counter shows 0 of 0.
                SetRecordCount(0, 0);
            }
            catch (Exception ex)
            {
                Editor.Application.Manager.LogManager.Print.Error(ex, 0);
            }
        }

        /// <summary>
        /// 复制数据
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void GridHelper_CopyItem(object a, object b)
        {
            try
            {
                // Calls Copy on the first object with the second, the same call used elsewhere to
                // push mListDic values into bound rows; anything that is not an
                // AccountItemViewModel ends in a logged exception.
                AccountItemViewModel oldItem = a as AccountItemViewModel;
                AccountItemViewModel newItem = b as AccountItemViewModel;
                oldItem.Copy(newItem);
            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex);
            }
        }
        /// <summary>
        /// 选择数量变更
        /// </summary>
        /// <param name="selectCount"></param>
        /// <param name="totalCount"></param>
        private void GridHelper_SelectCountChanged(int selectCount, int totalCount)
        {
            try
            {
                // Besides the counter, the select-all checkbox follows the selection: an empty
                // grid or no selection gives unchecked, all rows selected gives checked, and
                // anything in between gives the indeterminate null state, so 3 of 10 selected
                // shows indeterminate. The report views then follow the new selection.
                SetRecordCount(selectCount, totalCount);
                //处理回调
                if (totalCount == 0 || selectCount == 0)
                {
                    MyCheckBoxSetAllSelect(false);
                }
                else if (selectCount == totalCount)
                {
                    MyCheckBoxSetAllSelect(true);
                }
                else
                {
                    MyCheckBoxSetAllSelect(null);
                }

                //更新报表图
                UpdateSelectedReport(false);
            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex);
            }
        }

        /// <summary>
        /// 设置选择
        /// </summary>
        /// <param name="value"></param>
        /// <param name="isSelected"></param>
        private void GridHelper_SetSelectValue(object value, Boolean isSelected)
        {
            try
            {
                AccountItemViewModel accountItem = value as AccountItemViewModel;
                // The helper reports the row's selection through ProSelected on the row model;
                // anything that is not an AccountItemViewModel ends in a logged exception.
                accountItem.ProSelected = isSelected;
            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex);
            }
        }

        /// <summary>
        /// 表格排序
        /// </summary>
        /// <param name="sortMemberPath"></param>
        /// <param name="direction"></param>
        private void GridHelper_SortBindingDataIndex(string sortMemberPath, System.ComponentModel.ListSortDirection? direction)
        {
            // Stores the column and direction the grid asked for and rebuilds the list. An empty
            // column restores the default ViewID descending order, and a null or unrecognised
            // direction counts as ascending.
            mOrderName = sortMemberPath;
            if (string.IsNullOrEmpty(mOrderName))
            {
                mOrderName = "ViewID";
                mOrderType = ESqlOrder.Desc;
            }
            else
            {
                if (direction != null)
                {
                    switch (direction)
                    {
                        case System.ComponentModel.ListSortDirection.Ascending:
                            {
                                mOrderType = ESqlOrder.Asc;
                            }
                            break;
                        case System.ComponentModel.ListSortDirection.Descending:
                            {
                                mOrderType = ESqlOrder.Desc;
                            }
                            break;
                        default:
                            {
                                mOrderType = ESqlOrder.Asc;
                            }
                            break;
                    }
                }
                else
                {
                    mOrderType = ESqlOrder.Asc;
                }
            }
            FilterAccount();
        }



        #endregion
        #region 辅助方法

        /// <summary>
        /// 表格点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="id"></param>
        private void GridHelper_ButtonClick(Button sender, long id)
        {
            try
            {
                if (mListDic == null || sender.Tag == null)
                {
                    return;
                }
                // The clicked button's Tag is converted with MyConvert.ToLong to the account ID,
                // and a button without a Tag does nothing. The relogin rule and tracking codes are
                // the same as in Button_Relogin_Click.
                var accountID = MyConvert.ToLong(sender.Tag);
                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 1004000, "", "", true);
                if (mListDic.ContainsKey(accountID))
                {
                    var exist = UserManager.UserAccounts.Find((a) => { return a.Aid == accountID; });
                    if (exist != null)
                    {
                        if (string.IsNullOrEmpty(exist.ParName))
                        {
                            MianManager.ToReloginAccount(exist.Aid);
                        }
                        else
                        {
                            MianManager.ToReloginAgent(exist.Aid);
                        }
                    }
                }
                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 1004001, "", "", true);
            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex);
            }
        }


        /// <summary>
        /// 移除不存在的代理下拉项
        /// </summary>
        private void InitGridHeaderTag()
        {
            // Prunes agent entries from the search combobox whose agent name no longer appears on
            // any account in mListDic, keeping the two fixed entries by their text. Removals are
            // gathered in a separate list first, because an ObservableCollection cannot be changed
            // while it is being enumerated.
            try
            {
                //当前账户的代理
                Dictionary<String, String> dicCurrentAgentName = new Dictionary<string, string>();
                foreach (var item in mListDic.Values)
                {
                    if (!string.IsNullOrEmpty(item.AgentName))
                    {
                        dicCurrentAgentName[item.AgentName] = item.AgentName;
                    }
                }

                InvokeHelper.Invoke(this, () =>
                {
                    //引用账户数据
                    List<AccountComboxItem> removeItem = new List<AccountComboxItem>();
                    if (mSearchType != null && mSearchType.Count > 0)
                    {
                        foreach (var item in mSearchType)
                        {
                            if (item.Text != "当前账户" && item.Text != "已结束" && !dicCurrentAgentName.ContainsKey(item.Text))
                            {
                                removeItem.Add(item);
                            }
                        }
                    }
                    //去除数据
                    if (removeItem != null && removeItem.Count > 0)
                    {
                        foreach (var item in removeItem)
                        {
                            mSearchType.Remove(item);
                        }
                    }
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex, 0);
            }
        }

        /// <summary>
        /// 设置全选状态
        /// </summary>
        /// <param name="aCheck"></param>
        private void MyCheckBoxSetAllSelect(Boolean? aCheck)
        {
            //处理回调
            Editor.Domain.Common.InvokeHelper.InvokeOnCheck(this.SelectAllCheck, () =>
            {
                // IsSelectItem brackets the assignment, so the Checked and Unchecked handlers it
                // raises return without touching the selection; null puts a three-state checkbox
                // into its indeterminate state.
                IsSelectItem = true;
                this.SelectAllCheck.IsChecked = aCheck;
                IsSelectItem = false;
            }, System.Windows.Threading.DispatcherPriority.Normal);
        }

        #endregion

        #region 公开接口方法

        /// <summary>
        /// 重新加载备注
        /// </summary>
        public void SetReLoadRemark()
        {
            // Only sets the flag; the server is asked the next time FilterAccount runs and reaches
            // LoadRemarksFromService.
            mNeedLoadRemarUpdate = true;
        }

        /// <summary>
        /// 从服务端加载备注
        /// </summary>
        internal void LoadRemarksFromService()
        {
            try
            {
                // Fetches the remark list for the product type and writes each account's ANote
                // into both its mListDic entry and its bound row, then redraws without re-sorting;
                // accounts missing from the response keep their remark. The flag is cleared only
                // after a redraw, so the fetch is repeated when the helper does not exist yet,
                // while an empty response body still clears it.
                if (mNeedLoadRemarUpdate)
                {
                    UserService userService = new UserService();
                    AccSimpleList request = new AccSimpleList() { Proid = Pro.EditorQH360Enterprise.Config.ProductConfig.ExecProductType };
                    var result = userService.AccSimpleList(request);
                    if (result.body != null)
                    {
                        foreach (var item in mListDic.Values)
                        {
                            ResAccSimpleList remarkItem = result.body.Find((a) => { return a.Aid == item.AccountID; });
                            if (remarkItem != null)
                            {
                                item.Remark = remarkItem.ANote;
                            }
                            AccountItemViewModel bindingItem = null;
                            if (remarkItem != null && mBindingListDic.TryGetValue(item.AccountID, out bindingItem))
                            {
                                bindingItem.Remark = remarkItem.ANote;
                            }
                        }
                    }
                    if (mGridHelper == null)
                    {
                        return;
                    }
                    mGridHelper.ToBindingDataUpdate();
                    mNeedLoadRemarUpdate = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex, 0);
            }
        }

        /// <summary>
        /// 批量获取报表
        /// </summary>
        /// <param name="aReportDateRangeModel"></param>
        /// <param name="aSelectModels"></param>
        internal void StartReport(ReportDateRangeModel aReportDateRangeModel, List<AccountItemViewModel> aSelectModels)
        {
            // Runs a batch report for the given rows. A missing row list or date range puts the
            // job back to NotStart and returns before the UI is touched. Otherwise a pool thread
            // marks the job Start and goes through the rows with Parallel.ForEach, each row
            // waiting in LoadAccountReport; rows whose account is no longer in
            // UserManager.UserAccounts only move the counter forward.
            if (aSelectModels == null || aSelectModels.Count == 0)
            {
                BT_Report = ETaskStatus.NotStart;
                return;
            }
            if (aReportDateRangeModel == null)
            {
                BT_Report = ETaskStatus.NotStart;
                return;
            }

            int count = 0;
            int totalCount = aSelectModels.Count;
            TextBlock_Report_Default.Visibility = Visibility.Collapsed;
            TextBlock_Report_Count.Visibility = Visibility.Visible;
            Label_Report_Count.Text = string.Format("Key_ProgressReport", count, totalCount);

            ThreadPool.QueueUserWorkItem((state) =>
            {
                try
                {
                    BT_Report = ETaskStatus.Start;
                    Parallel.ForEach(aSelectModels, (selectItem) =>
                    {
                        try
                        {
                            // End is checked before and after each account's fetch, so a cancel
                            // stops new fetches and skips the progress update of fetches already
                            // under way; Parallel.ForEach still visits the remaining rows, each of
                            // which returns at once.
                            if (BT_Report == ETaskStatus.End)
                            {
                                return;
                            }
                            Thread.Sleep(1);
                            if (UserManager.UserAccounts.Find((a) => { return a.Aid == selectItem.AccountID; }) != null)
                            {
                                LoadAccountReport(selectItem.AccountID, aReportDateRangeModel);
                            }
                            if (BT_Report == ETaskStatus.End)
                            {
                                return;
                            }
                            InvokeHelper.Invoke(this.Button_Report, () =>
                            {
                                // count is shared by the parallel iterations but changed only
                                // inside this UI-thread block, through MyTools.CountIncrement
                                // under a lock on Button_Report, so label updates happen one at a
                                // time.
                                lock (this.Button_Report)
                                {
                                    MyTools.CountIncrement(ref count);
                                    Label_Report_Count.Text = string.Format("Key_ProgressReport", count, totalCount);
                                }
                            }, System.Windows.Threading.DispatcherPriority.Normal);
                            Thread.Sleep(1);
                        }
                        catch (Exception ex1)
                        {
                            LogManager.Print.Error(ex1, 0);
                        }
                    });
                }
                catch (Exception ex)
                {
                    LogManager.Print.Error(ex);
                }
                finally
                {
                    // In every outcome the job returns to NotStart on the UI thread,
                    // Button_BindLog is checked, the default report text comes back and both
                    // report views are refreshed with isRefresh set to true.
                    InvokeHelper.Invoke(this.Button_Report, () =>
                    {
                        BT_Report = ETaskStatus.NotStart;
                        Button_BindLog.IsChecked = true;
                        TextBlock_Report_Default.Visibility = Visibility.Visible;
                        TextBlock_Report_Count.Visibility = Visibility.Collapsed;
                        UpdateSelectedReport(true);
                    }, System.Windows.Threading.DispatcherPriority.Normal);
                }
            });
        }

        /// <summary>
        /// 加载账户列表信息
        /// </summary>
        /// <param name="accounts"></param>
        internal void ApplyAccountsFromServer(List<ResAccList> accounts)
        {
            try
            {
                // Merges a batch of server accounts into the list. First, each agent name not seen
                // before is recorded in mCurrentAgentName and added to the search combobox with
                // Value 2 inside InvokeHelper; only ClearAccountData removes names from
                // mCurrentAgentName.
                foreach (var item in accounts)
                {
                    var agentName = item.ParName;
                    if (!string.IsNullOrEmpty(agentName) && !mCurrentAgentName.ContainsKey(agentName))
                    {
                        mCurrentAgentName[agentName] = agentName;
                        InvokeHelper.Invoke(null, () =>
                        {
                            mSearchType.Add(new AccountComboxItem() { Text = agentName, Value = 2 });
                        }, System.Windows.Threading.DispatcherPriority.Normal);
                    }
                }

                //加载常用
                var isCommonAccs = EditorSettingManager.LoadIsCommonSetting(null);
                // The local common and remark settings are loaded once per batch into lookups
                // keyed by account ID and applied to the accounts below.
                Dictionary<Int64, Int64> dicIsCommon = new Dictionary<long, long>();
                if (isCommonAccs != null && isCommonAccs.Count > 0)
                {
                    foreach (var item in isCommonAccs)
                    {
                        dicIsCommon[item] = item;
                    }
                }

                //加载备注
                var allRemarks = EditorSettingManager.LoadRemarkSetting(null);
                Dictionary<Int64, String> dicRemarks = new Dictionary<long, string>();
                if (allRemarks != null && allRemarks.Count > 0)
                {
                    foreach (var item in allRemarks)
                    {
                        dicRemarks[item.AccountID] = item.Remark;
                    }
                }


                Boolean isNewAccount = false;
                foreach (var item in accounts)
                {
                    // Known accounts are refreshed in place through SetViewData. If the row is
                    // bound, its Common and Remark are also re-read from the settings and the
                    // whole entry is copied into the bound row; known accounts that are not bound
                    // keep their earlier Common and Remark.
                    if (mListDic.ContainsKey(item.Aid))
                    {
                        var listItem = mListDic[item.Aid];
                        this.SetViewData(ref listItem, item);
                        if (mBindingListDic.ContainsKey(listItem.AccountID))
                        {
                            AccountItemViewModel viewItem = mBindingListDic[item.Aid];

                            if (dicIsCommon.ContainsKey(item.Aid))
                            {
                                listItem.Common = 1;
                            }
                            else
                            {
                                listItem.Common = 0;
                            }
                            if (dicRemarks.ContainsKey(item.Aid))
                            {
                                listItem.Remark = dicRemarks[item.Aid];
                            }
                            else
                            {
                                listItem.Remark = "";
                            }
                            viewItem.Copy(listItem);
                        }
                    }
                    else
                    {
                        // A new account gets a fresh row model with its Common flag and remark
                        // from the settings. It is not bound yet, so isNewAccount forces a full
                        // FilterAccount, while a batch of only known accounts just redraws.
                        AccountItemViewModel itemViewModel = new AccountItemViewModel();
                        this.SetViewData(ref itemViewModel, item);
                        if (dicIsCommon.ContainsKey(item.Aid))
                        {
                            itemViewModel.Common = 1;
                        }
                        else
                        {
                            itemViewModel.Common = 0;
                        }
                        if (dicRemarks.ContainsKey(item.Aid))
                        {
                            itemViewModel.Remark = dicRemarks[item.Aid];
                        }
                        else
                        {
                            itemViewModel.Remark = "";
                        }
                        mListDic[itemViewModel.AccountID] = itemViewModel;
                        isNewAccount = true;
                    }
                }
                //重新加载
                if (isNewAccount)
                {
                    FilterAccount();
                }
                else
                {
                    mGridHelper.ToBindingDataUpdate();
                }
                //刷新账户
                var accountIDs = accounts.Select(a => { return a.Aid; }).ToList();
                if (accountIDs != null && accountIDs.Count > 0)
                {
                    // Every account in the batch is then queued for refresh through
                    // MianManager.RefreshAccountsByIds with true.
                    MianManager.RefreshAccountsByIds(accountIDs, true);
                }
            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex, 0);
            }
        }

        /// <summary>
        /// 加载删除账户
        /// </summary>
        /// <param name="aRemoveAccountIDs"></param>
        internal void RemoveAccountItems(List<long> aRemoveAccountIDs)
        {
            try
            {
                // Removes accounts from mListDic and, for bound ones, from the grid helper; IDs
                // not present are ignored. Afterwards agent entries with no remaining account are
                // pruned from the search combobox, and the grid is redrawn once.
                if (aRemoveAccountIDs == null || aRemoveAccountIDs.Count == 0)
                {
                    return;
                }
                foreach (var item in aRemoveAccountIDs)
                {
                    AccountItemViewModel itemViewModel = new AccountItemViewModel();
                    mListDic.TryRemove(item, out itemViewModel);

                    //状态变更加载
                    if (mBindingListDic.ContainsKey(item))
                    {
                        mGridHelper.ToRemoveBindingData(mBindingListDic[item]);
                    }
                }

                //账户数据变更，重载代理信息
                InitGridHeaderTag();

                mGridHelper.ToBindingDataUpdate();

            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex, 0);
            }
        }

        /// <summary>
        /// 加载账户结果
        /// </summary>
        /// <param name="accountInfo"></param>
        internal void RefreshAccountItem(ResAccList accountInfo)
        {
            try
            {
                // Applies one account's fresh server data to its mListDic entry and, when the row
                // is bound, copies it into the bound row and redraws. An account not yet in
                // mListDic is ignored, so new accounts have to arrive through
                // ApplyAccountsFromServer, and the list is neither re-filtered nor re-sorted.
                if (mListDic.ContainsKey(accountInfo.Aid))
                {
                    var listItem = mListDic[accountInfo.Aid];
                    this.SetViewData(ref listItem, accountInfo);
                    if (mBindingListDic.ContainsKey(listItem.AccountID))
                    {
                        mBindingListDic[accountInfo.Aid].Copy(listItem);
                        mGridHelper.ToBindingDataUpdate();
                    }
                }

            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex, 0);
            }
        }


        /// <summary>
        /// 加载账户状态变更状态
        /// </summary>
        /// <param name="aAccountID"></param>
        /// <param name="aOnlineStatus"></param>
        internal void SetAccountOnlineStatus(long aAccountID, EOnlineStatus aOnlineStatus)
        {
            try
            {
                // Sets the online status on the stored entry and, when bound, on the bound row
                // too, re-running SetViewValue on each; only a change to a bound row triggers a
                // redraw.
                if (!mListDic.ContainsKey(aAccountID))
                {
                    return;
                }

                AccountItemViewModel item = mListDic[aAccountID];
                item.Status = aOnlineStatus;
                item.SetViewValue();
                if (mBindingListDic.ContainsKey(item.AccountID))
                {
                    AccountItemViewModel realItem = mBindingListDic[item.AccountID];
                    realItem.Status = aOnlineStatus;
                    realItem.SetViewValue();
                    mGridHelper.ToBindingDataUpdate();
                }


            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex, 0);
            }

        }

        /// <summary>
        /// 加载账户状态变更状态
        /// </summary>
        /// <param name="aAccountIDs"></param>
        /// <param name="aOnlineStatus"></param>
        internal void SetAccountsOnlineStatus(List<long> aAccountIDs, EOnlineStatus aOnlineStatus)
        {
            try
            {
                // Batch form of SetAccountOnlineStatus: unknown IDs are skipped and the grid is
                // redrawn once at the end, even when no ID matched. A null list throws, and the
                // exception is logged.
                foreach (var aAccountID in aAccountIDs)
                {
                    if (mListDic.ContainsKey(aAccountID))
                    {
                        AccountItemViewModel item = mListDic[aAccountID];
                        item.Status = aOnlineStatus;
                        item.SetViewValue();
                        if (mBindingListDic.ContainsKey(item.AccountID))
                        {
                            AccountItemViewModel realItem = mBindingListDic[item.AccountID];
                            realItem.Status = aOnlineStatus;
                            realItem.SetViewValue();
                        }
                    }
                }
                mGridHelper.ToBindingDataUpdate();
            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex, 0);
            }

        }


        /// <summary>
        /// 加载账户报表结果
        /// </summary>
        /// <param name="accountInfo"></param>
        internal void RefreshAccountReport(ResAccList accountInfo)
        {
            // Results that arrive after a batch report was cancelled are dropped. Otherwise only
            // the report figures are recomputed with SetViewReport, leaving name, balance and
            // status as they are, and the bound row is updated and redrawn.
            try
            {

                //已经取消操作
                if (BT_Report == ETaskStatus.End)
                {
                    return;
                }
                if (mListDic.ContainsKey(accountInfo.Aid))
                {
                    var listItem = mListDic[accountInfo.Aid];
                    this.SetViewReport(ref listItem, accountInfo);
                    if (mBindingListDic.ContainsKey(listItem.AccountID))
                    {
                        mBindingListDic[accountInfo.Aid].Copy(listItem);
                        mGridHelper.ToBindingDataUpdate();
                    }
                }

            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex, 0);
            }
        }
        /// <summary>
        /// 显示添加
        /// </summary>
        /// <param name="aShow"></param>
        internal void SetAddCustomerVisible(Boolean aShow)
        {
            // The visibility change is marshalled through InvokeHelper, so callers on other
            // threads can use it too.
            InvokeHelper.Invoke(null, () =>
            {
                if (aShow)
                {
                    this.Button_AddCustomer.Visibility = Visibility.Visible;
                }
                else
                {
                    this.Button_AddCustomer.Visibility = Visibility.Collapsed;
                }

            }, System.Windows.Threading.DispatcherPriority.Normal);
        }

        /// <summary>
        /// 修改代理显示
        /// </summary>
        /// <param name="aShow"></param>
        internal void SetAgentButtonsVisible(Boolean aShow)
        {
            InvokeHelper.Invoke(null, () =>
            {
                // The add-agent button and the agent column are shown or hidden together.
                if (aShow)
                {
                    this.Button_AddAgent.Visibility = Visibility.Visible;
                    this.agentColumn.Visibility = Visibility.Visible;
                }
                else
                {
                    this.Button_AddAgent.Visibility = Visibility.Collapsed;
                    this.agentColumn.Visibility = Visibility.Collapsed;
                }
            }, System.Windows.Threading.DispatcherPriority.Normal);
        }
        /// <summary>
        /// 修改权限
        /// </summary>
        /// <param name="aAgent"></param>
        internal void SetAddButtonStyles(Boolean aAgent)
        {
            try
            {
                InvokeHelper.Invoke(null, () =>
                {
                    // Exactly one of the two add buttons gets the Button_Page_Yes style: the agent
                    // button when aAgent is true, otherwise the customer button. FindResource
                    // looks the styles up from this control upward and throws when one is missing,
                    // and that exception is logged.
                    if (aAgent)
                    {
                        this.Button_AddCustomer.Style = (Style)(this.FindResource("Button_Page_No"));
                        this.Button_AddAgent.Style = (Style)(this.FindResource("Button_Page_Yes"));
                    }
                    else
                    {
                        this.Button_AddAgent.Style = (Style)(this.FindResource("Button_Page_No"));
                        this.Button_AddCustomer.Style = (Style)(this.FindResource("Button_Page_Yes"));
                    }

                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex, 6);
            }
        }

        /// <summary>
        /// 重新加载常用及备注设置
        /// </summary>
        internal void ScheduleRemarkReload()
        {
            try
            {
                // Runs on a pool thread and consumes NeedReload: if the flag is still set, it is
                // cleared and LoadRemarkSetting reapplies the local settings and rebuilds the
                // list. If AccountList_Loaded has already consumed the flag, nothing happens.
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        if (NeedReload)
                        {
                            NeedReload = false;
                            LoadRemarkSetting();
                        }
                    }
                    catch (Exception ex1)
                    {
                        LogManager.Print.Error(ex1, 0);
                    }
                });

            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex, 0);
            }
        }
        /// <summary>
        /// 页面检查
        /// </summary>
        internal void RefreshPermissionInfo()
        {
            InvokeHelper.Invoke(this, () =>
            {
                // The permission bar is refreshed only while it is visible.
                if (MyPermissionInfoBar.Visibility == Visibility.Visible)
                {
                    MyPermissionInfoBar.UpdatePermissionStatus();
                }
            }, System.Windows.Threading.DispatcherPriority.Normal);
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        internal void ClearAccountData()
        {
            try
            {
                // Resets the control for a new data set inside InvokeHelper. The search combobox
                // goes back to its two fixed entries, both dictionaries and the grid are emptied,
                // and the known agent names are forgotten so later batches add them again.
                // NeedReload is set afterwards, so whichever of AccountList_Loaded and
                // ScheduleRemarkReload runs first performs the rebuild.
                InvokeHelper.Invoke(this, () =>
                {
                    mSearchType.Clear();
                    mSearchType.Add(new AccountComboxItem() { Text = "当前账户", Value = 0 });
                    mSearchType.Add(new AccountComboxItem() { Text = "已结束", Value = 1 });

                    mListDic.Clear();
                    mBindingListDic.Clear();

                    mGridHelper.ToBindingDataClear();
                    mGridHelper.ToBindingDataUpdate();

                    InitGridHeaderTag();
                    mCurrentAgentName.Clear();
                }, System.Windows.Threading.DispatcherPriority.Normal);

                NeedReload = true;
                ScheduleRemarkReload();
            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex, 0);
            }
        }
        /// <summary>
        /// 检查用户角色
        /// </summary>
        internal void CheckUserRole()
        {
            try
            {
                InvokeHelper.Invoke(this, () =>
                {
                    // Shows the Key_YourAccountsExpired prompt to two groups of sub roles and
                    // offers the matching login: SubAccount and SubDeliveryPerson go to
                    // ToLoginAccount, SubAccountDispatcher and SubAgentDispatcher to ToLoginAgent.
                    // Any other role, or no current user, does nothing, and in the first group the
                    // tracking text depends on whether a mobile number is bound.
                    if (UserManager.CurrrentUser == null)
                    {
                        return;
                    }

                    var role = UserManager.CurrrentUser.Role;
                    if (role == UserRole.SubAccount || role == UserRole.SubDeliveryPerson)
                    {
                        if (string.IsNullOrEmpty(UserManager.CurrrentUser.Mobile))
                        {
                            EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 4001000, "AccountList未绑定和账户剩余时长时的弹窗", "", true);
                        }
                        else
                        {
                            EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 4002000, "AccountList未绑定和账户剩余时长&时没有充值渠道时的弹窗", "", true);
                        }
                        MessageBoxResult queryResult = MessageBoxResult.None;
                        queryResult = MessageDialog.Show("Key_YourAccountsExpired", "META_INFO", MessageBoxButton.OKCancel);
                        if (queryResult == MessageBoxResult.OK || queryResult == MessageBoxResult.Yes)
                        {
                            if (string.IsNullOrEmpty(UserManager.CurrrentUser.Mobile))
                            {
                                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 4001001, "AccountList未绑定和账户剩余时长下&点定账户弹窗", "", true);
                            }
                            else
                            {
                                EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 4002001, "AccountList未绑定和账户剩余时长&时没有充值渠道时的弹窗", "", true);
                            }
                            MianManager.ToLoginAccount("");
                        }
                        // PopupManager.SetManual runs in both prompting branches whether or not
                        // the user confirmed, and also in the outer catch.
                        Pro.EditorQH360Enterprise.Manager.PopupManager.SetManual();
                        return;
                    }
                    if (role == UserRole.SubAccountDispatcher || role == UserRole.SubAgentDispatcher)
                    {
                        EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 4003000, "AccountList 账户剩余时长时弹窗", "", true);
                        MessageBoxResult queryResult = MessageBoxResult.None;
                        queryResult = MessageDialog.Show("Key_YourAccountsExpired", "META_INFO", MessageBoxButton.OKCancel);
                        if (queryResult == MessageBoxResult.OK || queryResult == MessageBoxResult.Yes)
                        {
                            EditorTrackingManager.Click(EModuleCodeV2.ModuleCodeV2_AccountList, 4003001, "AccountList账户剩余时长下&点定账户弹窗", "", true);

                            MianManager.ToLoginAgent("", false);
                        }
                        Pro.EditorQH360Enterprise.Manager.PopupManager.SetManual();
                        return;
                    }
                }, System.Windows.Threading.DispatcherPriority.Normal);

            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex, 0);
                Pro.EditorQH360Enterprise.Manager.PopupManager.SetManual();
            }
        }

        /// <summary>
        /// 刷新搜索下拉框
        /// </summary>
        internal void RefreshSearchComboBox()
        {
            try
            {
                InvokeHelper.Invoke(null, () =>
                {
                    // Re-assigns the items source and selects the first entry when nothing is
                    // selected; that selection raises SelectionChanged and so a full FilterAccount
                    // rebuild.
                    ComboBox_SearchType.ItemsSource = mSearchType;
                    if (ComboBox_SearchType.SelectedItem == null)
                    {
                        ComboBox_SearchType.SelectedIndex = 0;
                    }

                    MyPermissionInfoBar.UpdatePermissionStatus();
                }, System.Windows.Threading.DispatcherPriority.Normal);

            }
            catch (Exception ex)
            {
                LogManager.Print.Error(ex, 0);
            }
        }



        #endregion


        #region  本地方法

        /// <summary>
        /// 结束刷新状态
        /// </summary>
        private void EndRefresh()
        {
            // Must run on the UI thread because it changes the refresh labels; resetting
            // BT_Refresh lets the next click start a new refresh instead of offering to cancel.
            BT_Refresh = ETaskStatus.NotStart;
            this.TextBlock_Refresh_Default.Visibility = Visibility.Visible;
            this.TextBlock_Refresh_Count.Visibility = Visibility.Collapsed;
        }


        /// <summary>
        /// 解锁按钮
        /// </summary>
        private void UnlockDeleteButton()
        {
            // Restores the delete button after the worker finishes, with Key_ActionDeleteData as
            // its caption.
            this.ActionPanel.IsEnabled = true;
            this.Button_Delete.Content = "Key_ActionDeleteData";
        }

        #endregion
    }
}
