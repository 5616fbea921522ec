/*
 * A WPF dialog that lists the cloud tag backups for the database given by mdbkey and lets the user
 * filter them by name or pinyin initials, rename or delete them, and restore checked entries from
 * one backup. Selecting a backup decompresses it on a thread-pool worker, and the rows are then
 * bound to a checkbox grid on the UI thread, with Busy showing the busy indicator around that
 * work. The select-all box and the per-row boxes share check state through the row objects, and
 * _DataGridChangeListIdLock keeps the row handlers idle while a select-all handler rewrites every
 * row. Restore sends the checked rows to EditCommand.Tabs_Reduction and closes the window.
 */
using AppLogging;
using Editor.Application.Command;
using Editor.Application.Manager;
using Editor.BLL.Factory;
using Editor.BLL.ImportExport.Export;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Pro.ExControls.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

namespace Editor.Application.Operate.Advanced
{
    /// <summary>
    /// TagReduction.xaml 的交互逻辑
    /// </summary>
    public partial class TagReduction
    {
        /// <summary>
        /// Set once in the constructor and passed to the backup lookup, decompression and restore
        /// calls.
        /// </summary>
        readonly DBKey mdbkey;

        /// <summary>
        /// While false, the per-row check handlers return at once, so rebinding during select-all
        /// does not recount or flip the header box. It starts false, so row clicks do nothing until
        /// a select-all handler has run and set it true.
        /// </summary>
        bool _DataGridChangeListIdLock = false;

        /// <summary>
        /// The rows shown in ListBox_List. Sync adds only backups whose fid is not already present,
        /// and delete removes rows from it.
        /// </summary>
        List<MTabsREduction> TabReductionDataSource = new List<MTabsREduction>();
        /// <summary>
        /// The raw records from the last successful lookup. The selection handler finds the record
        /// to decompress here by matching fid to BackUpUUID. A null lookup result leaves the
        /// previous contents in place.
        /// </summary>
        List<Privonex.MainSDK.V2.MyModels.File.FileSoftData_ItemRsp> CloudFileSource = new List<Privonex.MainSDK.V2.MyModels.File.FileSoftData_ItemRsp>();

        public TagReduction(DBKey dbkey)
        {
            // The controls must exist before the backup list is bound. The list is filled before
            // the handlers below are attached, so bindings made while filling it reach none of
            // them.
            this.InitializeComponent();
            this.mdbkey = dbkey;
            this.InitBackupListSource();
            this.TextBox_Search.TextChanged += this.TextBox_Search_TextChanged;
            this.ListBox_List.SelectionChanged += this.ListBox_List_SelectionChanged;
            this.Button_Cancle.Click += this.Button_Cancle_Click;
            this.Button_Sync.Click += this.Button_Sync_Click;
            this.Button_RestorePrice.Click += this.Button_RestorePrice_Click;
            this.GetBackupUsed();
        }

        /// <summary>
        /// 初始化云端备份列表数据
        /// </summary>
        private void InitBackupListSource()
        {
            try
            {
                List<Privonex.MainSDK.V2.MyModels.File.FileSoftData_ItemRsp> val = null;
                // The lookup fills val through an out parameter. If it returns null, the existing
                // rows stay and are simply rebound.
                TagExport.GetBackUpInfo(this.mdbkey, MainManager.CurrentUser.Proid, MainManager.CurrentUser.Plat, Privonex.MainSDK.V2.MyEnums.EFileYunType.TagsBackup, out val);
                if (val != null)
                {
                    this.CloudFileSource = val;
                    foreach (var info in val)
                    {
                        // The fid check stops a second Sync from adding duplicates. It also keeps
                        // existing row objects, including names renamed in memory, instead of
                        // replacing them.
                        if (TabReductionDataSource.Find(m => m.BackUpUUID == info.fid) is null)
                        {
                            var item = new MTabsREduction
                            {
                                BackUpName = info.dc,
                                BackUpUUID = info.fid,
                                CreatTime = info.cdd
                            };
                            // These initials are what FilterEvent matches against when the name
                            // itself does not contain the search text.
                            item.PinYin = PinYinConverter.GetFirst(item.BackUpName);
                            TabReductionDataSource.Add(item);
                        }
                    }
                }
                // List<T> raises no change notifications, and assigning the same instance again
                // does not change the property. Clearing it first forces the ListBox to rebuild
                // its items.
                this.ListBox_List.ItemsSource = null;
                this.ListBox_List.ItemsSource = TabReductionDataSource;
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("获取列表异常！", ex);
            }
        }

        /// <summary>
        /// 筛选
        /// </summary>
        private void FilterEvent()
        {
            try
            {
                var lstView = (System.Windows.Data.ListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(ListBox_List.ItemsSource);
                if (lstView == null)
                {
                    return;
                }
                var txt = TextBox_Search.Text.Trim();
                if (string.IsNullOrEmpty(txt))
                {
                    // Blank or whitespace-only text clears the filter by accepting every item.
                    lstView.Filter = o => true;
                    return;
                }
                // The name match ignores case, so "tags" finds "Summer Tags". The pinyin match
                // upper-cases only the query, so "ab" matches stored initials that contain "AB".
                lstView.Filter = item =>
                {
                    var x = item as MTabsREduction;
                    var value = x != null && !string.IsNullOrEmpty(x.BackUpName) && x.BackUpName.ToLower().Contains(txt.ToLower());
                    if (!value)
                    {
                        value = x != null && !string.IsNullOrEmpty(x.PinYin) && x.PinYin.Contains(txt.ToUpper());
                    }
                    return value;
                };
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("搜索异常！", ex);
            }
        }

        /// <summary>
        /// 获取云盘大小数值
        /// </summary>
        private void GetBackupUsed()
        {
            // The size value is shown as it is returned, with no unit or formatting added.
            this.TextBlock_Occ.Text = TagExport.GetOnlineFileSize().ToString();
        }

        #region 事件
        /// <summary>
        /// 外部刷新
        /// </summary>
        private void Button_Sync_Click(object sender, RoutedEventArgs e)
        {
            // Reloads the list and the usage figure. New backups are appended and existing rows
            // are kept.
            this.InitBackupListSource();
            this.GetBackupUsed();
        }

        private void TextBox_Search_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Text that trims to empty counts as empty. The clear and search buttons swap
                // visibility, and the filter is then reapplied.
                if (TextBox_Search.Text.Trim().Length > 0)
                {
                    Button_Search_Clear.Visibility = Visibility.Visible;
                    Button_Search.Visibility = Visibility.Collapsed;
                }
                else
                {
                    Button_Search_Clear.Visibility = Visibility.Collapsed;
                    Button_Search.Visibility = Visibility.Visible;
                }
                this.FilterEvent();
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("filter触发异常！", ex);
            }
        }

        private void ListBox_List_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var tabsOccupyList = new List<MTabReductionGrid>();
                // With nothing selected, for example after the list is rebound, the grid keeps
                // whatever it showed before.
                if (ListBox_List.SelectedValue == null)
                {
                    return;
                }
                var tabsrecord = ListBox_List.SelectedValue as MTabsREduction;
                // If no record matches, fileData is null and is passed to DecompressionFile as is.
                var fileData = this.CloudFileSource.Find(m => m.fid == tabsrecord.BackUpUUID);
                // The grid is cleared first so that rows from the previous backup are not shown
                // while the new one loads.
                DataGrid_List.ItemsSource = null;
                this.Busy(true);
                // Decompression runs off the UI thread. tabsOccupyList is captured by the closure
                // and replaced through the out parameter before the UI-thread lambda reads it.
                ThreadPool.QueueUserWorkItem((a) =>
                {
                    try
                    {
                        TagExport.DecompressionFile(this.mdbkey, fileData, out tabsOccupyList);
                        InvokeHelper.Invoke(this, () =>
                        {
                            this.DataGrid_List.ItemsSource = tabsOccupyList;
                            // Setting false and then true makes the Checked handler run even if
                            // the box was already checked. Every loaded row therefore starts
                            // checked, the count label is updated and the row lock is turned on.
                            this.SelectAllCheck.IsChecked = false;
                            this.SelectAllCheck.IsChecked = true;
                        }, DispatcherPriority.Normal);
                        // Busy dispatches to the UI thread itself, so the worker can call it. It
                        // is also called in the catch so the indicator ends when loading fails.
                        Busy(false);
                    }
                    catch (Exception ex)
                    {
                        LoggerHost.Log.Print.Error("列表选择异常！", ex);
                        Busy(false);
                    }
                });
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error($"列表选择异常！", ex);
            }
        }
        private void SelectAllCheck_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The lock is turned off before the rows change. It is turned back on only after
                // the rebind, so row handlers fired by the rebind do nothing.
                this._DataGridChangeListIdLock = false;
                if (DataGrid_List.Items != null)
                {
                    // If the grid has no source, lst is null and the foreach throws into the
                    // catch. The lock then stays false.
                    var lst = DataGrid_List.ItemsSource as List<MTabReductionGrid>;
                    foreach (var item in lst)
                    {
                        item.IsChecked = true;
                    }
                    DataGrid_List.ItemsSource = null;
                    DataGrid_List.ItemsSource = lst;
                    // After select-all, the count is every visible row.
                    Label_Count.Content = DataGrid_List.Items.Count;
                    this._DataGridChangeListIdLock = true;
                }
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error($"全选时触发异常：" + ex.Message, ex);
            }
        }
        private void SelectAllCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                this._DataGridChangeListIdLock = false;
                if (DataGrid_List.Items != null)
                {
                    var lst = DataGrid_List.ItemsSource as List<MTabReductionGrid>;
                    foreach (var item in lst)
                    {
                        item.IsChecked = false;
                    }
                    DataGrid_List.ItemsSource = null;
                    DataGrid_List.ItemsSource = lst;
                }
                // Unlike the Checked handler, this one sets the count and turns the lock on even
                // when the rows were not touched.
                this.Label_Count.Content = 0;
                this._DataGridChangeListIdLock = true;
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("全不选时触发异常：" + ex.Message, ex);
            }
        }


        /// <summary>
        /// 还原
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_RestorePrice_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ListBox_List.SelectedValue == null)
                {
                    MessageDialog.Show("请选择列表中的项！");
                    return;
                }
                // This handles a selection that is not a backup row, which the null check above
                // lets through.
                if (!(ListBox_List.SelectedItem is MTabsREduction))
                {
                    MessageDialog.Show("请选择列表中的项！");
                    return;
                }
                // The result is null if reading the grid failed and empty if nothing is checked.
                // Both cases stop here with the same prompt.
                var tablist = GetUserTabOccList();
                if (tablist == null || tablist.Count <= 0)
                {
                    MessageDialog.Show("至少选择一条要覆盖的表样格式！");
                    return;
                }
                // If the restore throws, the tracking click is skipped and the window stays open,
                // and the error is only logged.
                EditCommand.Tabs_Reduction(this.mdbkey, tablist);
                EditorTrackingManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCodeV2.OtherFun, 2042002L, "151-2-06-02-08:表样格式恢复", "", true);
                this.Close();


            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("开启替换功能时异常！", ex);
            }
        }

        /// <summary>
        /// 获取使用的表样格式列表
        /// </summary>
        /// <returns></returns>
        private List<MTabReductionGrid> GetUserTabOccList()
        {
            try
            {


                List<MTabReductionGrid> items = new List<MTabReductionGrid>();
                if (DataGrid_List.Items != null)
                {
                    // This walks the grid's items rather than its source list and collects the
                    // rows whose IsChecked is true.
                    foreach (var item in DataGrid_List.Items)
                    {
                        var data = item as MTabReductionGrid;
                        if (data.IsChecked)
                        {
                            items.Add(data);
                        }
                    }
                }
                return items;
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("获取选中表样格式数据异常！", ex);
                return null;
            }

        }

        /// <summary>
        /// 删除列表中的表样文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Delete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The clicked button's Tag carries the backup row it belongs to.
                var item = (sender as Button).Tag as MTabsREduction;
                if (item is null)
                {
                    MessageDialog.Show("获取不到该表样格式！");
                    return;
                }
                // Only an explicit No cancels. Any other result goes on to the delete.
                var val = MessageDialog.Show($"确认要从云端备份记录中删除【{item.BackUpName}", "友情提示", MessageBoxButton.YesNo);
                if (val == MessageBoxResult.No)
                {
                    return;
                }
                // The local row is removed only when the cloud delete reports success. The ListBox
                // is then rebound because the list raises no notifications.
                if (TagExport.DelTabsInfo(item))
                {
                    if (this.TabReductionDataSource.Contains(item))
                    {
                        this.TabReductionDataSource.Remove(item);
                        this.ListBox_List.ItemsSource = null;
                        this.ListBox_List.ItemsSource = this.TabReductionDataSource;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("DelTabsInfoItem", ex);
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Cancle_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 编辑表样文件名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Edit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var item = (sender as Button).Tag as MTabsREduction;
                if (item is null)
                {
                    MessageDialog.Show("获取不到该表样格式！");
                    return;
                }
                // The rename dialog is modal and owned by the main window. A blank mReturnStr
                // leaves the row unchanged.
                var re = new TabsNameModify(item);

                re.Owner = System.Windows.Application.Current.MainWindow;
                re.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                re.ShowDialog();
                if (!string.IsNullOrWhiteSpace(re.mReturnStr))
                {
                    if (this.TabReductionDataSource.Contains(item))
                    {
                        // The new name is written to the shared row object, and rebinding makes
                        // the ListBox show it.
                        item.BackUpName = re.mReturnStr;
                        this.ListBox_List.ItemsSource = null;
                        this.ListBox_List.ItemsSource = this.TabReductionDataSource;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("清除备份数据异常！", ex);
            }
        }

        /// <summary>
        /// 数据列表某一行被选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProductId_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // This skips work while a select-all handler is rewriting all rows (see
                // _DataGridChangeListIdLock).
                if (!_DataGridChangeListIdLock)
                {
                    return;
                }
                var item = (sender as CheckBox).Tag as MTabReductionGrid;
                if (item != null)
                {
                    item.IsChecked = true;
                }
                // Checked rows are counted from the source list and compared with the grid's item
                // count. For example, 5 rows with 2 checked gives an indeterminate header and a
                // count of 2.
                var checkList = (DataGrid_List.ItemsSource as List<MTabReductionGrid>).FindAll(a => a.IsChecked).ToList();
                if (checkList.Count == DataGrid_List.Items.Count)
                {
                    // Moving the header to true runs SelectAllCheck_Checked. That handler
                    // re-checks every row and rebinds, which is harmless here because all rows are
                    // already checked.
                    this.SelectAllCheck.IsChecked = true;
                }
                else if (checkList.Count == 0)
                {
                    this.SelectAllCheck.IsChecked = false;
                }
                else if (checkList.Count > 0)
                {
                    // Null is the indeterminate state, which raises neither Checked nor Unchecked
                    // on the header, so the rows are left as they are.
                    this.SelectAllCheck.IsChecked = null;
                }
                Label_Count.Content = checkList.Count;
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("数据表被选中时触发异常：" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 数据列表某一行被取消选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProductId_UnChecked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!_DataGridChangeListIdLock)
                {
                    return;
                }
                var item = (sender as CheckBox).Tag as MTabReductionGrid;
                if (item != null)
                {
                    item.IsChecked = false;
                }
                // This mirrors ProductId_Checked. Unchecking the last checked row sets the header
                // to false, which runs SelectAllCheck_Unchecked and resets the count to 0.
                var checkList = (DataGrid_List.ItemsSource as List<MTabReductionGrid>).FindAll(a => a.IsChecked).ToList();
                if (checkList.Count == DataGrid_List.Items.Count)
                {
                    this.SelectAllCheck.IsChecked = true;
                }
                else if (checkList.Count == 0)
                {
                    this.SelectAllCheck.IsChecked = false;
                }
                else if (checkList.Count > 0)
                {
                    this.SelectAllCheck.IsChecked = null;
                }
                Label_Count.Content = checkList.Count;
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("数据表取消被选中时触发异常：" + ex.Message, ex);
            }
        }
        #endregion
        #region 忙时特殊
        /// <summary>
        /// 忙时特殊控制方法
        /// </summary>
        /// <param name="value">true 开始忙时 false 结束忙时</param>
        private void Busy(bool value)
        {
            try
            {
                // The begin or end call is queued to the dispatcher at Normal priority, so both UI
                // code and worker threads can call Busy.
                InvokeHelper.Invoke(this, () =>
                {
                    if (value)
                        BusySign.Begin();
                    else
                        BusySign.End();
                }, DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("开启忙时异常！", ex);
            }
        }
        #endregion
    }
}
