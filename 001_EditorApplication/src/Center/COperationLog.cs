/*
 * Connects an operation-log view to a paged data grid: it loads, sorts and filters the log rows
 * and opens a log's CSV file. Every reload goes through RefreshLogData, which queues a task on a
 * LIFO task timer. LIFOExecuteAction then reads the current filters from FilterManager and hands
 * them, with the current sort in _SqlSort, to the DataGridHelper. The helper calls back into
 * GridSelectIndexCommand and GridLoadData to query the rows and into GridCopyItem to copy them.
 * Sort clicks, header-filter popups and the filter label's close events each change this shared
 * filter or sort state and then call RefreshLogData again.
 */
using Editor.Application.Center;
using Editor.Application.CustomControls.CustomDataGrid;
using Editor.Application.Manager;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;
using Pro.ExControls.UserControls.Filter;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Editor.Domain.Common.Filter;
using Editor.Domain.Common.TaskQueue;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorLog;
using Editor.Domain.SQL.Enum;
using Pro.Common;
using Pro.ExControls.Windows;
using Editor.Application.Center.Convert;
using Editor.BLL.EditorLog;
using static Pro.Custom.Log.MyLog;

namespace Editor.Application.Center
{
    /// <summary>
    ///     日志服务
    /// </summary>
    class COperationLog
    {
        #region 字段

        /// <summary>
        ///     表格
        /// </summary>
        private DataGridHelper _dataGridHelper;

        /// <summary>
        ///     操作日志
        /// </summary>
        private CenterOperationLog _operationLog;

        /// <summary>
        ///     Key
        /// </summary>
        private DBKey _dbKey;

        /// <summary>
        /// 后进先出线程
        /// </summary>
        private LIFOTaskTimer _refreshLIFO;

        /// <summary>
        ///     条件过滤
        /// </summary>
        private List<SqlWhere> _sqlWhere;

        /// <summary>
        /// 排序
        /// </summary>
        private List<SqlSort> _SqlSort;

        /// <summary>
        /// 表头过滤器
        /// </summary>
        private PopupFilter _popupFilter = new PopupFilter();


        #endregion

        #region 构造

        /// <summary>
        ///   构造
        /// </summary>
        public COperationLog(CenterOperationLog operationLog, DBKey dbKey)
        {
            // The fields are set before LoadEvent runs because LoadEvent queues the first load
            // with _dbKey and subscribes to controls on _operationLog. _SqlSort holds the
            // DefaultSort list object itself, and LIFOExecuteAction compares it by reference.
            _SqlSort= DataGridConfig.Operation.DefaultSort;
            _dbKey = dbKey;
            _operationLog = operationLog;
            LoadEvent();
        }

        #endregion

        #region 事件

        /// <summary>
        /// 事件加载
        /// </summary>
        private void LoadEvent()
        {
            // The task timer must exist before the grid helper is built and initialised, because
            // the first load is queued on it right after InitControl.
            _refreshLIFO = new LIFOTaskTimer(LIFOExecuteAction);

            // The helper gets this class's methods as callbacks: the select command finds the row
            // keys, the load method fetches rows for a set of keys, the copy method copies one row
            // model, and the sort handler reacts to header sort clicks.
            _dataGridHelper = new DataGridHelper(_operationLog, _operationLog.DataGrid_Log, _operationLog.MyScrollBar,
                                   _operationLog.BusySign)
                               {
                                   GridCopyItem = GridCopyItem,
                                   GridLoadData = GridLoadData,
                                   GridSelectIndexCommand = GridSelectIndexCommand,
                                   GridSortBindingDataIndex = GridSortBindingDataIndex,
                                   ShowColumns = DataGridConfig.Operation.GridShowColumns.ToArray(),
                                   IndexColumn = DataGridConfig.Operation.IndexColumn
                               };
            _dataGridHelper.InitControl();
            // Queues the initial load for the key passed to the constructor, wrapped in an object
            // array as LIFOExecuteAction expects.
            LIFOTaskState state = new LIFOTaskState(new object[] { _dbKey });
            _refreshLIFO.AddTask(state);

            // The clear, header-close and text-close events of the filter label each remove filter
            // state in FilterManager and then reload.
            _operationLog.Filter_LabelControl.FilterClearEvent += Filter_LabelControl_FilterClearEvent;
            _operationLog.Filter_LabelControl.FilterHeaderCloseEvent += Filter_LabelControl_FilterHeaderCloseEvent;
            _operationLog.Filter_LabelControl.FilterTextCloseEvent += Filter_LabelControl_FilterTextCloseEvent;

            // One handler on the grid catches the routed Checked event of every ToggleButton
            // inside it, and the handler picks out the column-header filter buttons by name.
            _operationLog.DataGrid_Log.AddHandler(ToggleButton.CheckedEvent, new RoutedEventHandler(Grid_Header_ToggleButton_Checked));

            // The view calls PlayCsvFile with the selected row's model to open that log's file.
            _operationLog.OpenCsv = PlayCsvFile;
        }

        /// <summary>
        ///     排序表格绑定数据
        /// </summary>
        private void GridSortBindingDataIndex(string propertyName, ListSortDirection? direction)
        {
            try
            {
                // An empty property name or a null direction, for example when a column's sort is
                // cleared, puts back the shared default sort list.
                if (string.IsNullOrEmpty(propertyName) || !direction.HasValue)
                {
                    _SqlSort = DataGridConfig.Operation.DefaultSort;
                }
                else
                {
                    // A column sort replaces the whole list with one entry. For example, "Name"
                    // with Descending gives one SqlSort { Name, Desc, operation-log table }.
                    // Earlier column sorts do not carry over.
                    _SqlSort = new List<SqlSort>();
                    ESqlOrder order;
                    switch (direction)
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

                    SqlSort sqlSort = new SqlSort();
                    sqlSort.ColumnName = propertyName;
                    sqlSort.Order = order;
                    sqlSort.TableName = JW_OperationLog.TableName;
                    _SqlSort.Add(sqlSort);
                }

                // Reloads with the stored key so the query uses the new _SqlSort. GridLoadData
                // also reads this field.
                RefreshLogData(_dbKey);
            }
            catch (Exception exception)
            {
                Log.Print.Error(exception);
            }
        }



        public void ClearBindingData()
        {
            try
            {
                // Empties the rows bound to the grid. Errors are only logged.
                _dataGridHelper.ToBindingDataClear();
            }
            catch (Exception exception)
            {
                Log.Print.Error("EEG_操作日志_刷新数据发生错误", exception);
            }
        }

        #endregion

        #region 绘制表格

        /// <summary>
        ///     绘制表格
        /// </summary>
        /// <param name="dbKey">Key</param>
        public void RefreshLogData(DBKey dbKey)
        {
            try
            {
                // The key is stored before the null checks, so filter, sort and open-file actions
                // use the latest key even when no load is queued.
                _dbKey = dbKey;
                if (_operationLog == null) return;
                if (dbKey == null)
                {
                    // A null key still queues a task, but with a null parameter, and
                    // LIFOExecuteAction returns at once for such tasks.
                    LIFOTaskState state1 = new LIFOTaskState(null);
                    _refreshLIFO.AddTask(state1);

                    return;
                }

                // The key travels as the first element of an object array, and LIFOExecuteAction
                // reads it back by that position.
                LIFOTaskState state = new LIFOTaskState(new object[] { dbKey });
                _refreshLIFO.AddTask(state);
            }
            catch (Exception exception)
            {
                Log.Print.Error(exception);
            }
        }

        /// <summary>
        /// LIFO执行函数
        /// </summary>
        /// <param name="state"></param>
        private void LIFOExecuteAction(LIFOTaskState state)
        {
            try
            {
                // Tasks without a parameter, such as those queued for a null key, and tasks marked
                // as cancelled do nothing.
                if (state == null || state.TaskParam == null) return;
                if (state.TaskCancel) return;

                // The cast expects the object array built by RefreshLogData or LoadEvent. Any
                // other parameter type throws, and the exception is logged below.
                var objArray = (object[]) state.TaskParam;
                var dbKey = objArray[0] as DBKey;

                SqlWhere sqlWhere = new SqlWhere();
                sqlWhere.ColumnName = LanguageDefault.Grid.isShow;
                sqlWhere.TableName = JW_OperationLog.TableName;
                sqlWhere.Connection = ESqlConnectionSign.And;
                var list = new List<SqlWhere>();
                // The WHERE conditions come from the operation-log filters held in FilterManager.
                // These include header and text searches, so a reload must run after FilterManager
                // has been updated.
                list = FilterManager.GetFilterLogSql(EDataType.OperationLog);

                DataGridCompare.CompareSqlWhere(_sqlWhere, list);
                if(_SqlSort!= DataGridConfig.Operation.DefaultSort)
                {
                    // The helper gets the key, the filter conditions and the current sort list in
                    // use when the task runs.
                    _dataGridHelper.ToLoadBindingDataIndex(dbKey, list, _SqlSort);
                }
                else
                {
                    _dataGridHelper.ToLoadBindingDataIndex(dbKey, list, _SqlSort);
                } 
            }
            catch (Exception exception)
            {
                Log.Print.Error(exception);
            }
        }

        /// <summary>
        ///     纵向表格复制
        /// </summary>
        /// <param name="target"></param>
        /// <param name="source"></param>
        private void GridCopyItem(object target, object source)
        {
            // Both arguments must be MOperationLog instances. Any other type makes the as-cast
            // null, and the Copy call then throws.
            var model = target as MOperationLog;
            var modelCopy = source as MOperationLog;
            model.Copy(modelCopy);
        }

        /// <summary>
        ///     横向表格加载数据
        /// </summary>
        /// <param name="dbKey">Key</param>
        /// <param name="indexList">主键</param>
        /// <param name="sqlColumns">列</param>
        /// <returns>结果数组</returns>
        private List<object> GridLoadData(DBKey dbKey, List<long> indexList, SqlColumn[] sqlColumns)
        {
            // Loads the rows for the given primary keys and columns, ordered by the current
            // _SqlSort field.
            return BOperationLog.GridLoadData(dbKey, indexList, _SqlSort, sqlColumns);
        }

        /// <summary>
        ///     横向表格加载查询
        /// </summary>
        /// <param name="dbKey">Key</param>
        /// <param name="sqlWheres">过滤条件</param>
        /// <param name="sqlSorts">排序</param>
        /// <param name="sqlColumn">列名</param>
        /// <returns>结果</returns>
        private DbCommand GridSelectIndexCommand(DBKey dbKey, List<SqlWhere> sqlWheres,
                                                 List<SqlSort> sqlSorts, SqlColumn sqlColumn)
        {
            // Builds the command that selects the row index column for the given filters and
            // sorts.
            return BOperationLog.GridSelectIndexCommand(dbKey, sqlWheres, sqlSorts, null, sqlColumn);
        }

        /// <summary>
        ///     打开操作日志文件
        /// </summary>
        /// <param name="model"></param>
        private void PlayCsvFile(MOperationLog model)
        {
            try
            {
                // Log files are looked up under the configured log folder, in a subfolder named
                // after the current key.
                var pathBase = EditorConfig.EditorLogDataPath;
               

                // Without a configured folder, nothing is opened and no message is shown.
                if (pathBase == string.Empty) return;

                 // A null _dbKey makes this line throw, and the exception is logged by the catch
                 // below.
                 pathBase = Path.Combine(pathBase, _dbKey.Key);

                //通过记录内部存储的地址查看
                var path = Path.Combine(pathBase, model.LogFileName + JW_OperationLog.Suffix);
                // The file name stored on the record is tried first. Process.Start then hands the
                // file to the system to open.
                if (File.Exists(path))
                {
                    Process.Start(path);
                    return;
                }

                //通过UUID查看
                path = Path.Combine(pathBase, model.UUID.ToString() + JW_OperationLog.Suffix);

                if (File.Exists(path))
                {
                    Process.Start(path);
                }
                else
                {
                    // A dialog is shown only when neither file exists.
                    MessageDialog.Show("未找到相应的操作日志记录", "提示");
                }
            }
            catch (Exception exception)
            {
                Log.Print.Error(exception);
            }
        }

        #endregion
        #region 过滤条件
        /// <summary>
        ///    清除过滤内容
        /// </summary>
        public void FilterClear()
        {
            // Removes every operation-log filter, reloads, and then hides all header filter labels
            // so the display matches the empty filter.
            FilterManager.CloseAll(EDataType.OperationLog);
            RefreshLogData(_dbKey);
            _operationLog.Filter_LabelControl.FilterHeaderVisibilityAll(Visibility.Collapsed);
        }

        /// <summary>
        /// 移除选中的表头搜索
        /// </summary>
        /// <param name="headerKey"></param>
        private void FilterRemoveHeaderSearch(string headerKey)
        {
            // Removes only the header filter stored under this key. Other header filters and the
            // text search stay in place.
            FilterManager.CloseHeaderSearch(EDataType.OperationLog, headerKey);
            RefreshLogData(_dbKey);
        }


        /// <summary>
        /// 清除全文搜索
        /// </summary>
        private void FilterClearTextSearch()
        {
            // Removes only the full-text search. Header filters stay in place.
            FilterManager.CloseTextSearch(EDataType.OperationLog);
            RefreshLogData(_dbKey);
        }

        #endregion

        #region 事件

        /// <summary>
        /// 过滤条件清除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Filter_LabelControl_FilterClearEvent(object sender, RoutedEventArgs e)
        {
            try
            {
                // Wraps FilterClear so that an exception from an event is logged instead of passed
                // back to the control.
                FilterClear();
            }
            catch (Exception exception)
            {
                Log.Print.Error(exception);
            }
        }

        /// <summary>
        /// 表头过滤条件关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Filter_LabelControl_FilterHeaderCloseEvent(object sender, RoutedEventArgs e)
        {
            try
            {
                // The sender's string form is used as the header filter key, the same key that
                // FilterHeaderSure registers as the header's Uuid.
                FilterRemoveHeaderSearch(sender.ToString());
            }
            catch (Exception exception)
            {
                Log.Print.Error(exception);
            }
        }

        /// <summary>
        /// 过滤条件清除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Filter_LabelControl_FilterTextCloseEvent(object sender, RoutedEventArgs e)
        {
            try
            {
                // The label's text-close event removes the full-text search and reloads.
                FilterClearTextSearch();
            }
            catch (Exception exception)
            {
                Log.Print.Error(exception);
            }
        }

        /// <summary>
        /// 过滤表头条件确认
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sign"></param>
        /// <param name="list"></param>
        /// <param name="fType"></param>
        /// <param name="columnName"></param>
        private void FilterHeaderSure(string key, FilterSign sign, List<FilterItem> list, FilterEnum fType, string columnName)
        {
            // Called as the popup's confirm delegate. It turns the chosen items and sign into the
            // search types used by FilterManager.
            var items = HeaderSearchFilterConvert.HeaderItemToControlItem(list);
            var item = HeaderSearchFilterConvert.HeaderSignToSearchSign(sign);

            var search = new MHeaderSearchItem();

            // Columns listed in the group union or report column sets get an empty table name. All
            // other columns are qualified with the operation-log table.
            if (DataGridConfig.Group.UnionColumns.Contains(key)
                || DataGridConfig.Group.ReportColumns.Contains(key))
            {
                search.TableName = "";
            }
            else
            {
                search.TableName = JW_OperationLog.TableName;
            }

            search.SearchName = key;
            search.SearchType = EDataType.OperationLog;
            search.SearchSign = item;
            search.ValueList = new List<object>();
            search.TextList = new List<string>();

            // Items without a value are skipped, so ValueList and TextList keep the same length
            // and order.
            foreach (CommonControlItem item1 in items)
            {
                if (item1 == null || item1.Value == null) continue;
                search.ValueList.Add(item1.Value);

                search.TextList.Add(item1.Text.ToString());
            }

            //表头显示文本框内容
            string Content = string.Empty;

            // Builds the label text. Contain and NotContain show the first value, and BetweenAnd
            // needs at least two. If a case has too few values, the text stays empty.
            switch (item)
            {
                case ESqlSearchSign.Contain:
                    {
                        if (search.ValueList.Count >= 1)
                        {
                            Content = $"{columnName}：含 {search.TextList[0]}";
                        }
                        break;
                    }
                case ESqlSearchSign.NotContain:
                    {
                        if (search.ValueList.Count >= 1)
                        {
                            Content = $"{columnName}：非含 {search.TextList[0]}";
                        }
                        break;
                    }
                case ESqlSearchSign.BetweenAnd:
                    {
                        // Example: a time column "时间" with texts ["a", "b"] gives "时间：介于 a值 b". A
                        // single value leaves the label empty.
                        if (search.ValueList.Count > 1)
                        {
                            Content = $"{columnName}：介于 {search.TextList[0]}值 {search.TextList[1]}";
                        }
                        break;
                    }
                default:
                    {
                        // Other signs join all texts with commas after the sign's attached text.
                        // For example, texts A and B give "columnName：<sign text> A,B".
                        if (search.ValueList.Count > 0)
                        {
                            var value = string.Join(",", search.TextList.ToArray());

                            Content = $"{columnName}：{item.GetAttachBinderData()} {value}";
                        }

                        break;
                    }
            }

            var header = new MHeaderSearch();
            header = new MHeaderSearch();
            // The search is registered under the column key as its Uuid, so a later header close
            // with that key removes it.
            header.Name = Content;
            header.SearchItems = new List<MHeaderSearchItem> { search };
            header.Uuid = key;

            //界面显示效果
            _operationLog.Filter_LabelControl.FilterHeaderContext(key, Content);
            // The label is shown first. The search is then stored in FilterManager before the
            // reload, because LIFOExecuteAction reads its filters from FilterManager.
            FilterManager.SetHeaderLogSearch(EDataType.OperationLog, header, key, Content);
            //重新刷新
            RefreshLogData(_dbKey);
        }

        /// <summary>
        /// 表头过滤器点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_Header_ToggleButton_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only toggle buttons named as the header option button open a filter. The Checked
                // event of any other toggle inside the grid is ignored.
                var elemSender = e.OriginalSource as ToggleButton;
                if (elemSender != null && elemSender.Name == LanguageDefault.Grid.OptionButton)
                {
                    // The button's Tag must hold its column header. Without a header or column,
                    // nothing happens.
                    DataGridColumnHeader header = elemSender.Tag as DataGridColumnHeader;
                    if (header == null) return;
                    DataGridColumn column = header.Column;
                    if (column == null) return;
                    // The lowercased sort member path is passed to the popup as the binding name
                    // of the filtered column.
                    string bindingName = column.SortMemberPath.ToLower();
                    string headerName = column.Header.ToString();

                    ConcurrentDictionary<string, MHeaderSearch> searchList = new ConcurrentDictionary<string, MHeaderSearch>();

                    //popup委托事件
                    _popupFilter.Sure_Delegate = FilterHeaderSure;

                    // The popup's confirm delegate is set to FilterHeaderSure before the switch.
                    // The header caption picks the filter kind, and columns with any other caption
                    // open no popup.
                    switch (headerName)
                    {
                        case "名称":
                            {
                                // "名称" and "时间" are the only cases that pass true for the popup's
                                // boolean argument. The other text columns pass false.
                                _popupFilter.FilterSignSource = HeaderSearchFilterConvert.SearchSignToHeaderSign(CommonDataSource.HeaderSearchSign);
                                _popupFilter.Popup(bindingName, headerName, elemSender, FilterEnum.TextFilter, 2, true, null, EDataType.OperationLog);
                                break;
                            }
                        case "时间":
                            {
                                _popupFilter.FilterSignSource = HeaderSearchFilterConvert.SearchSignToHeaderSign(CommonDataSource.HeaderSearchSign);
                                _popupFilter.Popup(bindingName, headerName, elemSender, FilterEnum.DateFilter, 2, true, null, EDataType.OperationLog);
                                break;
                            }
                        case "类型":
                            {
                                _popupFilter.FilterSignSource = HeaderSearchFilterConvert.SearchSignToHeaderSign(CommonDataSource.HeaderSearchSign);
                                _popupFilter.Popup(bindingName, headerName, elemSender, FilterEnum.TextFilter, 2, false, null, EDataType.OperationLog);
                                break;
                            }
                        case "操作功能":
                            {
                                // "操作功能" is the only enum filter, and its choices come from the
                                // operation-function list instead of the search-sign list.
                                _popupFilter.FilterItemSource = HeaderSearchFilterConvert.ControlItemToHeaderItem(CommonDataSource.OperationFunction);
                                _popupFilter.Popup(bindingName, headerName, elemSender, FilterEnum.EnumFilter, 2, false, null, EDataType.OperationLog);
                                break;
                            }
                        case "日志编号":
                            {
                                _popupFilter.FilterSignSource = HeaderSearchFilterConvert.SearchSignToHeaderSign(CommonDataSource.HeaderSearchSign);
                                _popupFilter.Popup(bindingName, headerName, elemSender, FilterEnum.TextFilter, 2, false, null, EDataType.OperationLog);
                                break;
                            }
                        case "操作人名称":
                            {
                                _popupFilter.FilterSignSource = HeaderSearchFilterConvert.SearchSignToHeaderSign(CommonDataSource.HeaderSearchSign);
                                _popupFilter.Popup(bindingName, headerName, elemSender, FilterEnum.TextFilter, 2, false, null, EDataType.OperationLog);
                                break;
                            }
                        case "备注":
                            {
                                _popupFilter.FilterSignSource = HeaderSearchFilterConvert.SearchSignToHeaderSign(CommonDataSource.HeaderSearchSign);
                                _popupFilter.Popup(bindingName, headerName, elemSender, FilterEnum.TextFilter, 2, false, null, EDataType.OperationLog);
                                break;
                            }
                    }
                }



            }
            catch(Exception exception)
            {
                Log.Print.Error(exception);
            }
        }


        #endregion
    }
}
