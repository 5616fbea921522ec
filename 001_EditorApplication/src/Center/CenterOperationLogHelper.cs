/*
 * Drives the operation-log grid. It wires a DataGridHelper to the control's grid, scroll bar and
 * busy sign, and supplies the callbacks that helper uses to build the index query, load rows and
 * copy items. Sort changes, header-filter popups and filter-label events all end in
 * ToDisplayCenter, which queues a task carrying the current DBKey on a LIFOTaskTimer. LoadDataFun
 * then reads the active filters from FilterManager and asks the grid helper to reload with
 * nextSorts. The current sort (nextSorts) and the current database (dBKey) are shared between the
 * UI handlers and the queued load. OpenCsv lets the control open the CSV file behind a log row.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.IO;
using System.Diagnostics;

using Editor.Application.Center.Convert;
using Editor.Application.CustomControls.CustomDataGrid;
using Editor.Application.Manager;
using Editor.BLL.EditorLog;
using Editor.Domain.Common;
using Editor.Domain.Common.Filter;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorLog;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

using static Pro.Custom.Log.MyLog;
using Pro.ExControls.UserControls.Filter;
using Pro.ExControls.Windows;
using Pro.Common;
using Editor.Domain.Common.TaskQueue;

namespace Editor.Application.Center
{
    /// <summary>
    /// 操作记录
    /// </summary>
    class CenterOperationLogHelper
    {
        /// <summary>
        /// Does the paging, binding and busy display, calling back into the four Grid* methods
        /// assigned in InitControl.
        /// </summary>
        DataGridHelper mDataGridHelper;

        CenterOperationLog mControl;

        /// <summary>
        /// Every reload goes through this queue, and LoadDataFun receives each queued
        /// LIFOTaskState.
        /// </summary>
        private LIFOTaskTimer mLoadDataTask;

        private List<SqlWhere> mRecordWheres;

        /// <summary>
        /// The database the view currently shows. Every ToDisplayCenter call replaces it, and the
        /// filter handlers and OpenCsv read it for their reloads and file paths.
        /// </summary>
        private DBKey dBKey;

        /// <summary>
        /// One popup instance is reused for every column header; its confirm delegate and sign or
        /// item source are set again before each Popup call.
        /// </summary>
        private PopupFilter popupFilter = new PopupFilter();

        /// <summary>
        /// The sort used by the next load. It starts as the configured default list itself, and
        /// GridSortBindingDataIndex puts that same reference back when header sorting is cleared.
        /// </summary>
        List<SqlSort> nextSorts = DataGridConfig.Operation.DefaultSort;


        /// <summary>
        /// 构造函数
        /// </summary>
        public CenterOperationLogHelper(CenterOperationLog aControl, DBKey aKey)
        {
            // dBKey is set before InitControl because InitControl queues the first load with it.
            this.dBKey = aKey;
            this.mControl = aControl;
            this.InitControl();
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitControl()
        {
            // Created before anything else in setup so that the initial AddTask below has a queue
            // to post to.
            mLoadDataTask = new LIFOTaskTimer(LoadDataFun);

            mDataGridHelper = new DataGridHelper(mControl, mControl.DataGrid_Log, mControl.MyScrollBar, mControl.BusySign);

            // GridSelectIndexCommand builds the index query, GridLoadData fetches rows for a set
            // of UUIDs, GridCopyItem copies row data, and GridSortBindingDataIndex receives header
            // sort clicks.
            mDataGridHelper.GridCopyItem = GridCopyItem;
            mDataGridHelper.GridLoadData = GridLoadData;
            mDataGridHelper.GridSelectIndexCommand = GridSelectIndexCommand;
            mDataGridHelper.GridSortBindingDataIndex = GridSortBindingDataIndex;

            // The visible columns and the index column both come from the operation-log grid
            // configuration and are set before the helper initialises.
            mDataGridHelper.ShowColumns = DataGridConfig.Operation.GridShowColumns.ToArray();
            mDataGridHelper.IndexColumn = DataGridConfig.Operation.IndexColumn;

            mDataGridHelper.InitControl();

            // Initial load: the constructor's key goes into TaskParam[0], the slot LoadDataFun
            // reads.
            LIFOTaskState p = new LIFOTaskState(new object[] { dBKey });
            mLoadDataTask.AddTask(p);

            #region 过滤器

            // The filter bar's three close actions lead to FilterClear, FilterHeaderClose and
            // FilterTextClose, and each of these queues a reload.
            mControl.Filter_LabelControl.FilterClearEvent += new RoutedEventHandler(Filter_LabelControl_FilterClearEvent);
            mControl.Filter_LabelControl.FilterHeaderCloseEvent += new RoutedEventHandler(Filter_LabelControl_FilterHeaderCloseEvent);
            mControl.Filter_LabelControl.FilterTextCloseEvent += new RoutedEventHandler(Filter_LabelControl_FilterTextCloseEvent);

            #endregion 过滤器

            // Checked events from any toggle button inside the grid bubble up to this handler;
            // PopupFilterEvent acts only on the filter button in a column header.
            mControl.DataGrid_Log.AddHandler(ToggleButton.CheckedEvent, new RoutedEventHandler(PopupFilterEvent));

            // The control calls this back to open the CSV file of a log row.
            mControl.OpenCsv = OpenCsv;
        }


        /// <summary>
        /// 数据表头-排序
        /// </summary>
        /// <param name="name"></param>
        /// <param name="sortDirection"></param>
        private void GridSortBindingDataIndex(string name, ListSortDirection? sortDirection)
        {
            try
            {
                // A null or empty column name, or no direction (header sort cleared), falls back
                // to the default list. For example, column "AccountName" with Descending yields a
                // single SqlSort {AccountName, Desc, operation-log table}.
                if (string.IsNullOrEmpty(name) == true || sortDirection.HasValue == false)
                {
                    nextSorts = DataGridConfig.Operation.DefaultSort;
                }
                else
                {
                    // A new list is built for each sort, so the shared default list is not
                    // modified here.
                    nextSorts = new List<SqlSort>();

                    // Maps the WPF direction to the SQL order; anything other than Descending
                    // sorts ascending.
                    ESqlOrder order = ESqlOrder.Asc;
                    switch (sortDirection)
                    {
                        case ListSortDirection.Ascending:
                            order = ESqlOrder.Asc;
                            break;
                        case ListSortDirection.Descending:
                            order = ESqlOrder.Desc;
                            break;
                        default:
                            order = ESqlOrder.Asc;
                            break;
                    }
                    SqlSort s = new SqlSort();
                    s.ColumnName = name;//排序的列
                    s.Order = order;
                    s.TableName = JW_OperationLog.TableName;
                    nextSorts.Add(s);
                }
                // Sorting is applied by a full reload with the current key, not by reordering rows
                // already loaded.
                ToDisplayCenter(dBKey);
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 清除界面数据
        /// </summary>
        public void ClearCenter()
        {
            try
            {
                // Only empties the grid binding; the filters, sort and key are kept.
                mDataGridHelper.ToBindingDataClear();
            }
            catch (Exception ex)
            {
                Log.Print.Error("ClearCenter", ex);
            }
        }

        /// <summary>
        /// 显示界面
        /// </summary>
        public void ToDisplayCenter(DBKey akey)
        {
            try
            {
                // The key is stored even when it is null, and later filter reloads and OpenCsv use
                // it.
                dBKey = akey;
                // Without a control, nothing is queued.
                if (mControl != null)
                {
                    // A null key still queues a task, but one with no parameters, so LoadDataFun
                    // skips it and loads nothing.
                    if (akey == null)
                    {
                        LIFOTaskState p = new LIFOTaskState(null);
                        mLoadDataTask.AddTask(p);
                    }
                    else
                    {
                        LIFOTaskState p = new LIFOTaskState(new object[] { akey });
                        mLoadDataTask.AddTask(p);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取界面数据
        /// </summary>
        /// <param name="obj"></param>
        private void LoadDataFun(LIFOTaskState obj)
        {
            try
            {
                // Tasks without parameters (the null-key case from ToDisplayCenter) are skipped,
                // and a task cancelled before it runs issues no query.
                if (obj != null && obj.TaskParam != null)
                {
                    if (obj.TaskCancel) return;

                    // TaskParam[0] is the DBKey placed there by InitControl or ToDisplayCenter.
                    DBKey key = obj.TaskParam[0] as DBKey;
                    SqlWhere p1 = new SqlWhere();
                    p1.ColumnName = "UUID";
                    p1.TableName = JW_OperationLog.TableName;
                    p1.Connection = ESqlConnectionSign.And;

                    List<SqlWhere> aWheres = new List<SqlWhere>();

                    //过滤
                    aWheres = FilterManager.GetFilterLogSql(EDataType.OperationLog);
                    // The conditions come from the filters FilterManager holds for the operation
                    // log, so header and text filters set elsewhere apply on every reload.
                    DataGridCompare.CompareSqlWhere(mRecordWheres, aWheres);

                    // Both branches pass the current nextSorts, whether that is the default list
                    // or a user-chosen sort.
                    if (nextSorts != DataGridConfig.Operation.DefaultSort)
                    {
                        mDataGridHelper.ToLoadBindingDataIndex(key, aWheres, nextSorts);
                    }
                    else
                    {
                        mDataGridHelper.ToLoadBindingDataIndex(key, aWheres, nextSorts);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }

        private void GridCopyItem(object source, object target)
        {
            // Both items are cast to MOperationLog; for any other type the cast gives null and the
            // Copy call throws, and this method has no handler of its own.
            MOperationLog copy = source as MOperationLog;
            MOperationLog current = target as MOperationLog;
            copy.Copy(current);
        }

        /// <summary>
        /// Row loads use this class's current nextSorts rather than a sort handed in by the helper.
        /// </summary>
        private List<object> GridLoadData(DBKey akey, List<long> aUUIDs, SqlColumn[] aColumns)
        {
            return BOperationLog.GridLoadData(akey, aUUIDs, nextSorts, aColumns);
        }

        private DbCommand GridSelectIndexCommand(DBKey akey, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            // The index query uses the helper's filters, sorts and index column; the fourth
            // argument is always null here.
            return BOperationLog.GridSelectIndexCommand(akey, aWheres, aSorts, null, aIndexColumn);
        }

        private void OpenCsv(MOperationLog aOperat)
        {
            try
            {
                string LogFilePath;
                LogFilePath = EditorConfig.EditorLogDataPath;
                // An empty configured log folder means there is nothing to open, so the method
                // returns silently. A null folder makes Path.Combine throw, and the catch below
                // logs it.
                if (LogFilePath == string.Empty)
                {
                    return;
                }
                // The path is <log folder>\<database key>\<LogFileName>.csv. For example, folder
                // C:\Logs, key db1 and LogFileName op42 give C:\Logs\db1\op42.csv.
                LogFilePath = Path.Combine(LogFilePath, this.dBKey.Key);
                LogFilePath = Path.Combine(LogFilePath, aOperat.LogFileName + ".csv");
                if (File.Exists(LogFilePath))
                {
                    Process.Start(LogFilePath);
                }
                else
                {
                    // Falls back to a file named after the row's UUID in the same folder. Cutting
                    // at the last backslash turns C:\Logs\db1\op42.csv into C:\Logs\db1, which
                    // then becomes C:\Logs\db1\<UUID>.csv.
                    LogFilePath = LogFilePath.Substring(0, LogFilePath.LastIndexOf("\\"));
                    LogFilePath = Path.Combine(LogFilePath, aOperat.UUID + ".csv");
                    if (File.Exists(LogFilePath))
                    {
                        Process.Start(LogFilePath);
                    }
                    else
                    {
                        // When neither file exists, the user sees a message dialog rather than an
                        // error.
                        MessageDialog.Show("文件不存在！", "提示");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }
        #region 过滤器

        /// <summary>
        /// 清空所有
        /// </summary>
        public void FilterClear()
        {
            //清除过滤
            FilterManager.CloseAll(EDataType.OperationLog);

            //刷新界面
            ToDisplayCenter(dBKey);

            // Clearing all filters also hides every header label in the filter bar; the reload is
            // queued before the labels are hidden.
            mControl.Filter_LabelControl.FilterHeaderVisibilityAll(Visibility.Collapsed);
        }

        /// <summary>
        /// 清除表头过滤
        /// </summary>
        /// <param name="tag"></param>
        private void FilterHeaderClose(string tag)
        {
            // Removes only the header filter stored under tag; the text search and the other
            // header filters stay in place.
            FilterManager.CloseHeaderSearch(EDataType.OperationLog, tag);
            //刷新界面
            ToDisplayCenter(dBKey);
        }
        /// <summary>
        /// 清除文字过滤
        /// </summary>
        private void FilterTextClose()
        {
            // Removes only the text search; header filters stay in place.
            FilterManager.CloseTextSearch(EDataType.OperationLog);
            //刷新界面
            ToDisplayCenter(dBKey);
        }
        #endregion 过滤器

        #region 过滤器事件

        private void Filter_LabelControl_FilterClearEvent(object sender, RoutedEventArgs e)
        {
            try
            {
                FilterClear();
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }

        private void Filter_LabelControl_FilterHeaderCloseEvent(object sender, RoutedEventArgs e)
        {
            try
            {
                // The sender's ToString() becomes the tag of the header filter to remove.
                FilterHeaderClose(sender.ToString());
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }

        private void Filter_LabelControl_FilterTextCloseEvent(object sender, RoutedEventArgs e)
        {
            try
            {
                FilterTextClose();
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }
        #endregion 过滤器事件

        #region 表头过滤器委托
        /// <summary>
        /// 表头过滤器委托
        /// </summary>
        /// <param name="column"></param>
        /// <param name="filterSign"></param>
        /// <param name="values"></param>
        /// <param name="type"></param>
        /// <param name="headerName"></param>
        private void PopupFilterSure(string column, FilterSign filterSign, List<FilterItem> values, FilterEnum type, string headerName)
        {
            //获取选中值
            List<CommonControlItem> items = Convert.HeaderSearchFilterConvert.HeaderItemToControlItem(values);
            // The converted sign chooses both the SQL comparison and the label format built below.
            ESqlSearchSign contains = HeaderSearchFilterConvert.HeaderSignToSearchSign(filterSign);

            MHeaderSearchItem aSearchItem = new MHeaderSearchItem();
            // Columns listed as group union or report columns get an empty table name, so their
            // condition is not tied to the operation-log table; all other columns are qualified
            // with it.
            if (DataGridConfig.Group.UnionColumns.Contains(column) ||
                DataGridConfig.Group.ReportColumns.Contains(column))
            {
                //不获取表名
                aSearchItem.TableName = "";
            }
            else
            {
                aSearchItem.TableName = JW_OperationLog.TableName;
            }
            aSearchItem.SearchName = column;
            aSearchItem.SearchType = EDataType.Group;
            aSearchItem.SearchSign = contains;
            aSearchItem.ValueList = new List<object>();
            aSearchItem.TextList = new List<string>();
            // Items that are null or have a null Value are dropped, so ValueList and TextList stay
            // the same length and aligned by index.
            foreach (var item in items)
            {
                if (item != null && item.Value != null)
                {
                    aSearchItem.ValueList.Add(item.Value);
                    aSearchItem.TextList.Add(item.Text.ToString());
                }
            }

            string context = "";
            // Label text per sign. GreaterEqual and LesserEqual use the first text, and BetweenAnd
            // needs at least two texts and shows the first two as a range. Any other sign joins
            // all texts with commas after the sign's attached display text, so texts x and y give
            // "<header><sign text>:x,y". With too few values the label stays empty.
            switch (contains)
            {
                case ESqlSearchSign.GreaterEqual:
                    if (aSearchItem.ValueList.Count >= 1)
                    {
                        context = string.Format("{0}大于等于:{1}", headerName, aSearchItem.TextList[0]);
                    }
                    break;
                case ESqlSearchSign.LesserEqual:
                    if (aSearchItem.ValueList.Count >= 1)
                    {
                        context = string.Format("{0}小于等于:{1}", headerName, aSearchItem.TextList[0]);
                    }
                    break;
                case ESqlSearchSign.BetweenAnd:
                    if (aSearchItem.ValueList.Count > 1)
                    {
                        context = string.Format("{0}范围:{1} - {2}", headerName, aSearchItem.TextList[0], aSearchItem.TextList[1]);
                    }
                    break;
                default:
                    if (aSearchItem.ValueList.Count > 0)
                    {
                        string filterContext = string.Join(",", aSearchItem.TextList.ToArray());
                        context = string.Format("{0}{1}:{2}", headerName, contains.GetAttachBinderData(), filterContext);
                    }
                    break;
            }

            // One MHeaderSearch per column: its Uuid is the column name and it holds a single
            // search item.
            MHeaderSearch sHeaderSearch = new MHeaderSearch();
            sHeaderSearch = new MHeaderSearch();
            sHeaderSearch.Name = context;
            sHeaderSearch.SearchItems = new List<MHeaderSearchItem>() { aSearchItem };
            sHeaderSearch.Uuid = column;

            // The filter-bar label is updated first, then the filter is stored, then the grid is
            // reloaded.
            mControl.Filter_LabelControl.FilterHeaderContext(column, context);
            //设置过滤
            FilterManager.SetHeaderLogSearch(EDataType.OperationLog, sHeaderSearch, column, context);
            //刷新界面
            ToDisplayCenter(dBKey);
        }

        private void PopupFilterEvent(object sender, RoutedEventArgs args)
        {
            try
            {
                // Only a toggle named Button_Filter continues; other toggle buttons in the grid
                // are ignored.
                ToggleButton button = args.OriginalSource as ToggleButton;
                if (button != null && button.Name == "Button_Filter")
                {
                    // The button's Tag carries its column header. Without that header or its
                    // column there is nothing to filter, so the event is dropped.
                    DataGridColumnHeader dataGridHeader = button.Tag as DataGridColumnHeader;
                    if (dataGridHeader == null)
                    {
                        return;
                    }
                    DataGridColumn dataGridColumn = dataGridHeader.Column;
                    if (dataGridColumn == null)
                    {
                        return;
                    }
                    var column = dataGridColumn.SortMemberPath.ToLower();

                    string headerName = dataGridColumn.Header.ToString();

                    ConcurrentDictionary<string, MHeaderSearch> dic = new ConcurrentDictionary<string, MHeaderSearch>();

                    // The confirm callback is reset to PopupFilterSure before every popup.
                    popupFilter.Sure_Delegate = PopupFilterSure;

                    // The popup is chosen by the visible header caption, so a caption not listed
                    // here opens nothing. Each case passes the database column name, the filter
                    // kind (text, date or enum) and its sign or item source.
                    switch (headerName)
                    {
                        #region 记录ID
                        case "记录ID":
                            popupFilter.FilterSignSource = HeaderSearchFilterConvert.SearchSignToHeaderSign(
                                 CommonDataSource.HeaderSearchSign);
                            popupFilter.Popup("UUID", headerName, button, FilterEnum.TextFilter, 2, true, null, EDataType.Account);
                            break;
                        #endregion 记录ID
                        #region 时间
                        case "时间":
                            popupFilter.FilterSignSource = HeaderSearchFilterConvert.SearchSignToHeaderSign(
                                 CommonDataSource.HeaderSearchSign);
                            popupFilter.Popup("ModificationTime", headerName, button,
                                  FilterEnum.DateFilter, 2, true, null, EDataType.Account);
                            break;
                        #endregion 时间
                        #region 账户
                        case "账户":
                            popupFilter.FilterSignSource = HeaderSearchFilterConvert.SearchSignToHeaderSign(
                                 CommonDataSource.HeaderSearchSign);
                            popupFilter.Popup("AccountName", headerName, button, FilterEnum.TextFilter, 2, false, null, EDataType.Account);
                            break;
                        #endregion 账户
                        #region 操作类型
                        case "功能":
                            // This column offers the fixed item list from
                            // CommonDataSource.OperationFunction instead of comparison signs.
                            popupFilter.FilterItemSource = HeaderSearchFilterConvert.ControlItemToHeaderItem(CommonDataSource.OperationFunction);
                            popupFilter.Popup("Function", headerName, button, FilterEnum.EnumFilter, 2, false, null, EDataType.Account);
                            break;
                        #endregion 操作类型
                        #region 操作内容
                        case "操作内容":
                            popupFilter.FilterSignSource = HeaderSearchFilterConvert.SearchSignToHeaderSign(
                                CommonDataSource.HeaderSearchSign);
                            popupFilter.Popup("LogData", headerName, button, FilterEnum.TextFilter, 2, false, null, EDataType.Account);
                            break;
                        #endregion 操作内容
                        #region 备注
                        case "备注":
                            popupFilter.FilterSignSource = HeaderSearchFilterConvert.SearchSignToHeaderSign(
                                 CommonDataSource.HeaderSearchSign);
                            popupFilter.Popup("Remarks", headerName, button, FilterEnum.TextFilter, 2, false, null, EDataType.Account);
                            break;
                        #endregion 备注
                        #region 标签
                        case "标签":
                            popupFilter.FilterSignSource = HeaderSearchFilterConvert.SearchSignToHeaderSign(
                                 CommonDataSource.HeaderSearchSign);
                            popupFilter.Popup("Tag", headerName, button, FilterEnum.TextFilter, 2, false, null, EDataType.Account);
                            break;
                        #endregion 标签
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors while opening a popup are only logged.
                Log.Print.Error(ex);
            }
        }
        #endregion 表头过滤器委托
    }
}
