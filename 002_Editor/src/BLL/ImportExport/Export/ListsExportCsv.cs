/*
 * Exports selected rows of the editor database's lists table to a CSV file through a producer and
 * consumer pair. The constructor opens a database connection and starts a background thread that
 * creates the target file and writes each row it takes from a blocking queue until it takes a
 * null. ToListsExport runs one of two producers, which each queue a header row and then one row
 * per record. It then adds the null and polls until the writer reports completion or the shared
 * TaskCommand is cancelled or completed. The writer thread exits after its first null, so one
 * instance serves one export.
 */
using CsvHelper;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Editor.Domain.Common.Export;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Editor.BLL.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.StringCache;
using App.Logging;

namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// 广告组导出至Csv
    /// </summary>
    public class ListsExportCsv
    {
        /// <summary>
        /// Shared by the caller, the producers and the writer thread: producers poll IsCancel and
        /// report progress through ReportValue, and the writer sets IsCancel when writing fails.
        /// </summary>
        private TaskCommand _TaskCommand;
        private ExportSelectModel _SelectModel;
        private DBKey _DBKey;
        private List<long> _SelectUuid;
        private DbConnection _DBConn;
        /// <summary>
        /// Number of header cells before the "Date" cell in the full export with report data;
        /// ToListsDataReader pads report rows to this width so the date range lands under its
        /// header.
        /// </summary>
        private int _ReportCount;
        private ExportHelper _ExportHelper = new ExportHelper();
        /// <summary>
        /// Set by the writer thread only after the file is closed; ToListsExport polls it to know
        /// the data is on disk.
        /// </summary>
        private bool _IsCompleted = false;
        /// <summary>
        /// Holds the most recently queued row per data type, each new row replacing the previous
        /// one.
        /// </summary>
        private ConcurrentDictionary<EDataType, List<string>> _MLD = new ConcurrentDictionary<EDataType, List<string>>();
        private StringReference _ReferenceMgr;
        /// <summary>
        /// Caches the first-column value per data type, so GetAttachBinderData runs once per
        /// instance.
        /// </summary>
        private ConcurrentDictionary<EDataType, string> _MLN = new ConcurrentDictionary<EDataType, string>();
        /// <summary>
        /// Unbounded queue from the producers to the writer thread; a null entry marks the end of
        /// data and stops the writer.
        /// </summary>
        private BlockingCollection<List<string>> _BlockingCollection;
        private Thread _WriteCsvThread;

        /// <summary>
        /// 广告组导出至CSV
        /// </summary>
        /// <param name="aComm">传输帮助类</param>
        /// <param name="aKey">连接密钥</param>
        /// <param name="aSelectedUuid">广告组选择集</param>
        /// <param name="aData">自选导出选择Model</param>
        public ListsExportCsv(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ExportSelectModel aData)
        {
            _DBKey = aKey;
            _SelectModel = aData;
            _TaskCommand = aComm;
            _SelectUuid = aSelectedUuid;
            // Only the full export builds its commands on this connection; the column-selection
            // export queries through _DBKey instead.
            _DBConn = DalFactory.DBManager.DBConn.GetConn(aKey);
            // Because the writer starts here, the target file is created, or emptied if it exists,
            // as soon as the object is built, before any export call.
            Init_Queue(aData);
        }

        /// <summary>
        /// 写CSV文件的线程
        /// </summary>
        private void WriteCsvThreadFunc()
        {
            try
            {
                using (FileStream fs = new FileStream(_SelectModel.FilePath, FileMode.Create))
                {
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.Default))
                    {
                        // Fields are formatted with the invariant culture, and each queued list
                        // becomes one record, with CsvHelper quoting fields where needed.
                        using (var csv = new CsvWriter(sw, CultureInfo.InvariantCulture, false))
                        {
                            while (true)
                            {
                                // Take blocks until a producer adds a row, so the thread waits
                                // without spinning between rows.
                                var r = _BlockingCollection.Take();
                                // The queue is first-in first-out, so every row queued before the
                                // null marker is written before the loop ends.
                                if (r == null) { break; }
                                for (int i = 0; i < r.Count; i++)
                                {
                                    csv.WriteField(r[i]);
                                }

                                csv.NextRecord();
                            }
                            csv.Dispose();   // closes the writers and the file before the wait ends
                            // Set only after the file is closed, so a caller that sees true can
                            // open the finished file.
                            _IsCompleted = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // This is how a write failure reaches ToListsExport: _IsCompleted stays false, and
                // the wait loop sees the cancel and returns false.
                _TaskCommand.IsCancel = true;
            }
        }

        /// <summary>
        /// 广告组导出至Csv
        /// </summary>
        /// <param name="GetColumns">获取列名方法</param>
        /// <returns></returns>
        public bool ToListsExport(Func<EDataType, List<string>> GetColumns = null)
        {
            // The writer exits after its first null marker, so a second call on the same instance
            // would wait until the task is cancelled or completed; each export needs its own
            // instance.
            try
            {
                //重置导出准备完成
                _IsCompleted = false;
                bool _Result = false;
                // ExportType All goes to DbSelectToCsvDataMark, which picks columns through
                // _ExportHelper.GetColumns and the GetColumns callback; any other type goes to
                // DbSelectAllToCsvData, which writes the fixed basic columns with optional ID and
                // report columns.
                if (_SelectModel.ExportType == EExportSelectType.All)
                {
                    _Result = DbSelectToCsvDataMark(GetColumns);
                }
                else
                {
                    _Result = DbSelectAllToCsvData();
                }
                //标记导出数据完成
                _BlockingCollection.Add(null);
                //等待写入完成
                while (!_IsCompleted)
                {
                    //判断取消/导出完成情况
                    if (_TaskCommand.IsCancel || _TaskCommand.IsComplate) { return false; }
                    // The null marker is queued even when the producer failed or was cancelled, so
                    // the writer always closes the file; it can only set _IsCompleted after taking
                    // that marker, so leaving this loop means every queued row was written.
                    Thread.Sleep(1);
                    DoEventHelper.DoEvent();
                }
                //取消判断,如果导出执行失败,仍返回失败.
                if (_TaskCommand.IsCancel) { return false; }
                // A false result from the producer is returned even though the rows it queued were
                // written, so a partial file can remain on a false result.
                return _Result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 数据导出至Csv全量源数据皆可导出
        /// </summary>
        /// <returns></returns>
        private bool DbSelectAllToCsvData()
        {
            try
            {
                if (_TaskCommand.IsCancel) { return false; }
                // Progress is measured against the number of selected UUIDs and advances once per
                // row the reader returns.
                int _TaskTotalCount = _SelectUuid.Count;
                int _TaskCurrentCount = 0;

                // PName and GName lead the column keys; they get header titles and cells like
                // other keys, but their values come from reader fields of those names, not from
                // the select list.
                List<string> Columns = new List<string>()
                {
                    "PName","GName"
                };

                List<string> ReportColumn = new List<string>();
                Columns.AddRange(ExportColumnConfig.Lists_Basic);
                List<string> _ColumnTitle = new List<string>();
                // Header layout: literal "PName", optional "ID", one title per column key, then,
                // with report data, "Date" and one title per report column. Example: NeedID set
                // and three basic columns give 1 + 1 + 5 = 7 cells before Date.
                _ColumnTitle.Add("PName");
                if (_SelectModel.NeedID)
                {
                    _ColumnTitle.Add("ID");
                }

                foreach (var item in Columns)
                {
                    _ColumnTitle.Add(ExportColumnSource.ListsColumn[item].Title);
                }

                if (_SelectModel.ReportFilter.IsShowReport)
                {
                    // Taken before "Date" is added, so in the example above _ReportCount is 7.
                    _ReportCount = _ColumnTitle.Count;
                    ReportColumn.AddRange(ExportColumnConfig.Report_Full);
                    _ColumnTitle.Add("Date");

                    foreach (var item in ReportColumn)
                    {
                        _ColumnTitle.Add(ExportColumnSource.ReportColumn[item].Title);
                    }
                }
                // The header is queued before the empty-selection check, so an empty selection
                // still yields a file with only the header row and a true result.
                _BlockingCollection.Add(_ColumnTitle);
                if (_TaskCommand.IsCancel) { return false; }

                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                // UUID and GroupID are selected whatever the configured columns are; the loop
                // skips PName and GName because the reader supplies them under their own names.
                _SelectColumn.Add(new SqlColumn() { ColumnName = "UUID", TableName = JW_Lists.TableName });
                _SelectColumn.Add(new SqlColumn() { ColumnName = "GroupID", TableName = JW_Lists.TableName });
                foreach (var item in Columns)
                {
                    if (item == "PName" ||
                        item == "GName")
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn() { ColumnName = item, TableName = JW_Lists.TableName });
                }

                if (_SelectUuid == null || _SelectUuid.Count == 0)
                {
                    return true;
                }
                //如果不存在导出数据,则直接导出表头
                List<List<long>> _SplitList = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectUuid, EditorConfig.TaskCount);
                // The selection is split with TaskSplitHelper and EditorConfig.TaskCount, and each
                // chunk becomes one query whose UUID condition lists only that chunk's values.
                foreach (var item in _SplitList)
                {
                    List<SqlWhere> _SelectSqlWheres = new List<SqlWhere>();
                    SqlWhere _UuidSqlWhere = DalFactory.EditorDB.Lists.GetWhereContain(ESqlConnectionSign.OR, "UUID", item);
                    _SelectSqlWheres.Add(_UuidSqlWhere);

                    DbCommand _DbCommand = null;
                    // With report data the full command also takes the filter's start date, end
                    // date and device type; without it the union command selects only the list
                    // columns.
                    if (_SelectModel.ReportFilter.IsShowReport)
                    {
                        _DbCommand = DalFactory.EditorDB.Lists.GetSelectFullCommand(_DBConn,
                            _SelectModel.ReportFilter.StartDate, _SelectModel.ReportFilter.EndDate,
                            _SelectModel.ReportFilter.DeviceType,
                            _SelectSqlWheres, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        _DbCommand = DalFactory.EditorDB.Lists.GetSelectUnionCommand(_DBConn, _SelectSqlWheres, null, null, _SelectColumn.ToArray());
                    }

                    //单个广告组数据组织写入_BlockingCollection中即可,不需要转换
                    // GetDataReader only logs a failing query or row, so a chunk whose reader
                    // did not run to its end makes the export return false.
                    bool _BatchRead = false;
                    BLists.GetDataReader(_DbCommand, (_Reader) =>
                    {
                        //当未取消并没有结束连接时,进行循环处理数据
                        while (_Reader.Read())
                        {
                            // A cancel stops this chunk but still marks it read; later chunks
                            // still run their query and stop at their first row, and the check
                            // after the loop returns false.
                            if (_TaskCommand.IsCancel) { break; }
                            MLists _MLists = new MLists();
                            //将reader数据填充至ad_Lists
                            BLists.ReaderToModel(_Reader, _MLists, _SelectColumn.ToArray());
                            _MLists.PName = _Reader["PName"].ToString();
                            _MLists.GName = _Reader["GName"].ToString();

                            if (_SelectModel.ReportFilter.IsShowReport)
                            {
                                Object _ObjectValue = null;
                                // 0 点击率(%) Ctr
                                _ObjectValue = _Reader["R_Ctr"];
                                // Each report value is copied only when it is not DBNull, so a row
                                // without report data keeps the model's default for that field.
                                if (_ObjectValue != DBNull.Value)
                                {
                                    _MLists.RCtr = MyConvert.ToDouble(_ObjectValue);
                                }
                                // 1 展现量 Impression
                                _ObjectValue = _Reader["R_Impression"];
                                if (_ObjectValue != DBNull.Value)
                                {
                                    // The cast needs the value boxed as a long, which is how
                                    // System.Data.SQLite returns INTEGER columns. Any other type
                                    // throws InvalidCastException, and the export then ends with
                                    // false.
                                    _MLists.RImpression = (long)_ObjectValue;
                                }
                                // 2 点击量 Click
                                _ObjectValue = _Reader["R_Click"];
                                if (_ObjectValue != DBNull.Value)
                                {
                                    _MLists.RClick = (long)_ObjectValue;
                                }
                                // 3 平均点击价格(元) CPC
                                _ObjectValue = _Reader["R_Cpc"];
                                if (_ObjectValue != DBNull.Value)
                                {
                                    _MLists.RCpc = MyConvert.ToDouble(_ObjectValue);
                                }
                                // 4 消耗 Cost
                                _ObjectValue = _Reader["R_Cost"];
                                if (_ObjectValue != DBNull.Value)
                                {
                                    _MLists.RCost = MyConvert.ToDouble(_ObjectValue);
                                }
                                _ObjectValue = _Reader["R_Cost"];
                                if (_ObjectValue != DBNull.Value)
                                {
                                    _MLists.RCost = MyConvert.ToDouble(_ObjectValue);
                                }
                            }

                            // Rows are rendered and queued inside the reader callback, so the
                            // writer receives them while the query is still being read.
                            ToListsDataReader(_MLists, Columns, ReportColumn);
                            //计数累加并更新进度
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            _TaskCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        }
                        _BatchRead = true;
                    });
                    if (!_BatchRead)
                    {
                        return false;
                    }
                }
                // Catches a cancel that arrived during the last chunk, after its rows were already
                // queued.
                if (_TaskCommand.IsCancel) { return false; }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        ///通过表筛选数据
        /// </summary>
        /// <param name="GetColumns">选择的表头</param>
        /// <returns></returns>
        private bool DbSelectToCsvDataMark(Func<EDataType, List<string>> GetColumns)
        {
            try
            {
                if (_TaskCommand.IsCancel) { return false; }
                int _TaskTotalCount = _SelectUuid.Count;
                int _TaskCurrentCount = 0;

                List<string> Columns = new List<string>();
                List<string> AllColumns = new List<string>();
                //所有列的大合
                AllColumns.AddRange(ExportColumnConfig.Lists_All);
                AllColumns.AddRange(ExportColumnConfig.Report_Full);
                AllColumns.AddRange(ExportColumnConfig.Lists_Excess);

                Columns = _ExportHelper.GetColumns(AllColumns, EDataType.Lists, GetColumns);

                List<string> _ColumnTitle = new List<string>();
                _ColumnTitle.Add("PName");
                // One title is added per map that holds the key, while ToListsDataRow writes one
                // cell per key, so header and rows line up only when each chosen key is in exactly
                // one of ListsColumn and ReportColumn.
                foreach (var item in Columns)
                {
                    if (ExportColumnSource.ListsColumn.ContainsKey(item))
                    {
                        _ColumnTitle.Add(ExportColumnSource.ListsColumn[item].Title);
                    }
                    if (ExportColumnSource.ReportColumn.ContainsKey(item))
                    {
                        _ColumnTitle.Add(ExportColumnSource.ReportColumn[item].Title);
                    }
                }
                _BlockingCollection.Add(_ColumnTitle);
                //计划列名写入
                if (_TaskCommand.IsCancel) { return false; }

                List<MLists> _ModelClass = null;
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn() { ColumnName = "UUID", TableName = JW_Lists.TableName });
                _SelectColumn.Add(new SqlColumn() { ColumnName = "GroupID", TableName = JW_Lists.TableName });
                foreach (var item in Columns)
                {
                    // Report columns and ExportHelper.ConvertColumn keys are not requested as
                    // lists-table columns, and GroupID is skipped because it was added above.
                    if (ExportColumnSource.ReportColumn.ContainsKey(item) ||
                        ExportHelper.ConvertColumn.ContainsKey(item) ||
                        item == "GroupID")
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn() { ColumnName = item, TableName = JW_Lists.TableName });
                }

                List<SqlWhere> _SelectSqlWheres = new List<SqlWhere>();
                if (_SelectUuid == null || _SelectUuid.Count == 0)
                {
                    return true;
                }
                else
                {
                    // Unlike the full export, the whole selection goes into one UUID condition and
                    // one query, and all models are loaded before any row is queued.
                    SqlWhere _UuidSqlWhere = DalFactory.EditorDB.Lists.GetWhereContain(ESqlConnectionSign.OR, "UUID", _SelectUuid);
                    _SelectSqlWheres.Add(_UuidSqlWhere);
                    if (_SelectModel.ReportFilter.IsShowReport)
                    {
                        // GetListFull receives the whole report filter and, like GetListUnion,
                        // works from _DBKey rather than the constructor's connection.
                        _ModelClass = BLists.GetListFull(_DBKey, _SelectSqlWheres, _SelectModel.ReportFilter, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        _ModelClass = BLists.GetListUnion(_DBKey, _SelectSqlWheres, null, null, _SelectColumn.ToArray());
                    }


                    // An empty result leaves only the header row queued, and the export still
                    // reports success.
                    if (_ModelClass == null || _ModelClass.Count == 0)
                    {
                        return true;
                    }
                    if (_TaskCommand.IsCancel) { return false; }

                    foreach (var item in _ModelClass)
                    {
                        // Cancel is checked before each row; rows already queued are still written
                        // by the writer thread after ToListsExport adds the end marker.
                        if (_TaskCommand.IsCancel) { return false; }
                        ToListsDataRow(item, Columns);
                        //计数累加并更新进度
                        MyTools.CountIncrement(ref _TaskCurrentCount);
                        _TaskCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 数据组织写入导出队列
        /// </summary>
        /// <param name="item">广告组数据</param>
        /// <param name="Columns">导出列名</param>
        private void ToListsDataRow(MLists item, List<string> Columns)
        {
            try
            {
                // A null model adds no row and no progress to the file, though the caller still
                // counts it.
                if (item == null)
                {
                    return;
                }
                List<string> _RowData = new List<string>();
                // The first cell comes from GetAttachBinderData for Lists, cached in _MLN on first
                // use, and sits under the literal "PName" header.
                if (!_MLN.ContainsKey(EDataType.Lists))
                {
                    _MLN[EDataType.Lists] = EDataType.Lists.GetAttachBinderData();
                }

                _RowData.Add(_ReferenceMgr.GetReference(_MLN[EDataType.Lists]));
                foreach (var item1 in Columns)
                {
                    // Each cell is produced by Lists_GetText from the model and column key, then
                    // passed through _ReferenceMgr.GetReference before queueing.
                    _RowData.Add(_ReferenceMgr.GetReference(_ExportHelper.Lists_GetText(_DBKey, item, item1)));
                }


                _MLD[EDataType.Lists] = _RowData;
                _BlockingCollection.Add(_RowData);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Rethrown so the calling producer's catch logs it again and returns false.
                throw;
            }
        }

        /// <summary>
        /// 数据组织 reader
        /// </summary>
        /// <param name="item"></param>
        /// <param name="Columns"></param>
        private void ToListsDataReader(MLists item, List<string> Columns, List<string> ReportColumn)
        {
            try
            {
                if (item == null)
                {
                    return;
                }
                List<string> _RowData = new List<string>();
                if (!_MLN.ContainsKey(EDataType.Lists))
                {
                    _MLN[EDataType.Lists] = EDataType.Lists.GetAttachBinderData();
                }

                _RowData.Add(_ReferenceMgr.GetReference(_MLN[EDataType.Lists]));
                // The ID cell matches the "ID" header that DbSelectAllToCsvData adds only when
                // NeedID is set; this cell is written as-is, not through _ReferenceMgr.
                if (_SelectModel.NeedID)
                {
                    _RowData.Add(item.ID.ToString());
                }
                foreach (var item1 in Columns)
                {
                    _RowData.Add(_ReferenceMgr.GetReference(_ExportHelper.Lists_GetText(_DBKey, item, item1)));
                }
                List<string> _ReportData = new List<string>();
                if (_SelectModel.ReportFilter.IsShowReport)
                {
                    // The report row copies the list cells, pads with empty strings up to
                    // _ReportCount, then adds the date range and the report values. Example: 7
                    // list cells with _ReportCount 7 need no padding and put the date range at
                    // index 7, under "Date".
                    _ReportData.AddRange(_RowData);
                    for (int i = _ReportData.Count; i < _ReportCount; i++)
                    {
                        _ReportData.Add("");
                    }
                    _ReportData.Add(_SelectModel.ReportFilter.GetDateRange());

                    foreach (var item1 in ReportColumn)
                    {
                        _ReportData.Add(_ReferenceMgr.GetReference(_ExportHelper.Lists_GetText(_DBKey, item, item1)));
                    }
                }

                // With report data only the extended row is queued, so each record gives exactly
                // one CSV line either way.
                if (_SelectModel.ReportFilter.IsShowReport)
                {
                    _BlockingCollection.Add(_ReportData);
                }
                else
                {
                    _BlockingCollection.Add(_RowData);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                throw;
            }
        }

        /// <summary>
        /// 初始化队列
        /// </summary>
        /// <param name="aData"></param>
        private void Init_Queue(ExportSelectModel aData)
        {
            try
            {
                _ReferenceMgr = new StringReference();
                _BlockingCollection = new BlockingCollection<List<string>>();
                // Guards against starting a second writer on the same queue if this is ever called
                // again.
                if (_WriteCsvThread == null)
                {
                    _WriteCsvThread = new Thread(WriteCsvThreadFunc);
                    // As a background thread the writer does not keep the process alive if the
                    // application exits during an export.
                    _WriteCsvThread.IsBackground = true;
                    _WriteCsvThread.Start();
                }
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the object can be left without a queue or a
                // running writer.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
