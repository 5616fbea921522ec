/*
 * Exports the selected PCShortSublinks records to a CSV file, with the calling thread producing
 * rows and one background thread writing them. The constructor starts WriteData on its own thread;
 * it takes string lists from the shared BlockingCollection and writes each one as a CSV record
 * until it takes a null. ToPCShortSublinksExport runs the basic or the full export on the calling
 * thread. That export queues a header row and then one row per record, and the caller then queues
 * the null and polls until the writer sets _IsEnd. Both sides read _Task.IsCancel, and the writer
 * also sets it when writing fails. The writer is started only once and stops at the first null, so
 * each instance can finish only one export.
 */
namespace Editor.BLL.ImportExport.Export
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.IO;
    using System.Text;
    using System.Threading;
    using App.Logging;
    using CsvHelper;
    using Editor.BLL.EditorDB;
    using Editor.BLL.Factory;
    using Editor.Domain.CommEnum;
    using Editor.Domain.Common;
    using Editor.Domain.Common.Export;
    using Editor.Domain.Common.StringCache;
    using Editor.Domain.Config;
    using Editor.Domain.EditorDB;
    using Editor.Domain.SQL.Enum;
    using Editor.Domain.SQL.Model;
    using Pro.Common;

    /// <summary>
    /// BLL层，PCShortSublinksCSV导出
    /// </summary>
    public class PCShortSublinksExportCsv
    {
        /// <summary>
        /// 命令
        /// </summary>
        private TaskCommand _Task;
        /// <summary>
        /// 导出条件
        /// </summary>
        private ExportSelectModel _ExportData;
        /// <summary>
        /// 数据库KEY
        /// </summary>
        private DBKey _Key;
        /// <summary>
        /// 选中的列表
        /// </summary>
        private List<long> _SelectedUuid;
        /// <summary>
        /// 数据库连接
        /// </summary>
        private DbConnection _Conn;
        /// <summary>
        /// 报表列之前的表头列数
        /// </summary>
        private int _TaskCount;
        /// <summary>
        /// CSV导出帮助类
        /// </summary>
        private ExportHelper _ExportHelper = new ExportHelper();
        /// <summary>
        /// 导出完成的标记
        /// </summary>
        private bool _IsEnd = false;

        /// <summary>
        /// 需要缓存的导出列表
        /// </summary>
        private ConcurrentDictionary<EDataType, List<string>> DicExportColumns = new ConcurrentDictionary<EDataType, List<string>>();
        /// <summary>
        /// 缓存字符串生成的引用，减少string实例重复创建
        /// </summary>
        private StringReference Str;
        /// <summary>
        /// 缓存数据类型有关的附加数据
        /// </summary>
        private ConcurrentDictionary<EDataType, string> DicDataTypeExtra = new ConcurrentDictionary<EDataType, string>();
        /// <summary>
        /// 任务列表
        /// </summary>
        private BlockingCollection<List<string>> BlockTaskData;
        /// <summary>
        /// 导出任务处理线程
        /// </summary>
        private Thread _StreamTask;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="aComm">命令</param>
        /// <param name="aKey">数据库KEY</param>
        /// <param name="aSelectedUuid">选中ID列表</param>
        /// <param name="aData">导出配置项</param>
        public PCShortSublinksExportCsv(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ExportSelectModel aData)
        {
            _Key = aKey;
            _ExportData = aData;
            _Task = aComm;
            _SelectedUuid = aSelectedUuid;
            // The connection is opened here and kept for the life of the instance. Only the basic
            // export builds commands on it; the full export passes _Key to the list methods
            // instead.
            _Conn = DalFactory.DBManager.DBConn.GetConn(aKey);
            // InitStream must run last because it creates the queue and starts the writer. The
            // writer creates or truncates the target file at once, so the file exists as soon as
            // the object is built.
            InitStream(aData);
        }

        /// <summary>
        /// 同步线程任务数据到文件
        /// </summary>
        private void WriteData()
        {
            try
            {
                // FileMode.Create makes a new file or truncates an existing one. Encoding.Default
                // is the runtime's default encoding, so how the Chinese header titles are encoded
                // depends on that default.
                using (var stream = new FileStream(_ExportData.FilePath, FileMode.Create))
                using (var stream2 = new StreamWriter(stream, Encoding.Default))
                using (var csv = new CsvWriter(stream2, System.Globalization.CultureInfo.InvariantCulture, false))
                {
                    while (true)
                    {
                        // Take blocks until a row is queued. No shown code marks the queue
                        // complete, so the null that ToPCShortSublinksExport queues is the only
                        // way out of this loop.
                        List<string> words = BlockTaskData.Take();
                        if (words == null)
                        {
                            break;
                        }
                        // The strings of each list become the fields of one record, in order, and
                        // CsvHelper quotes any field that holds the delimiter, a quote or a line
                        // break.
                        for (int i = 0; i < words.Count; i++)
                        {
                            csv.WriteField(words[i]);
                        }
                        csv.NextRecord();
                    }
                    csv.Dispose();   // closes the writers and the file before the wait ends
                    _IsEnd = true;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Setting IsCancel is how a write failure reaches the waiting caller: its polling
                // loop sees the flag and returns false, and the producers stop at their next
                // cancel check.
                _Task.IsCancel = true;
            }
        }

        /// <summary>
        /// 导出到CSV文件并写入文件
        /// </summary>
        /// <returns>true成功 false 失败</returns>
        public bool ToPCShortSublinksExport(Func<EDataType, List<string>> GetColumns = null)
        {
            try
            {
                // This is reset before the run, and the writer sets it only after the file has
                // been closed.
                _IsEnd = false;
                bool isop_success = false;
                // Only EExportSelectType.All takes the full path, and every other type uses the
                // basic column set. The optional GetColumns callback is passed only to the full
                // export.
                if (_ExportData.ExportType == EExportSelectType.All)
                {
                    isop_success = OpPCShortSublinks_All(GetColumns);
                }
                else
                {
                    isop_success = OpPCShortSublinks_Basic();
                }
                // The null terminator is queued whatever the export returned. The writer therefore
                // still closes the file, which holds the header and any rows queued before a
                // failure or early return.
                BlockTaskData.Add(null);
                // Polls every millisecond until the writer finishes. A cancel or IsComplate flag
                // on the task ends the wait early with false, without waiting for the file to
                // close.
                while (!_IsEnd)
                {
                    if (_Task.IsCancel)
                        return false;
                    if (_Task.IsComplate)
                        return false;
                    Thread.Sleep(1);
                    DoEventHelper.DoEvent();
                }
                // A cancel raised at any point, even after the file was finished, turns the result
                // into false.
                if (_Task.IsCancel)
                {
                    return false;
                }
                return isop_success;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 简版-导出基本列
        /// </summary>
        private bool OpPCShortSublinks_Basic()
        {
            try
            {
                if (_Task.IsCancel)
                {
                    return false;
                }
                // Progress is counted against the number of selected IDs, not rows returned. For
                // example, 1000 selected IDs report 1 of 1000 after the first row is queued.
                int TaskTotalCount = _SelectedUuid.Count;
                int TaskCurrentCount = 0;                
                List<string> Columns = new List<string>();
                List<string> ReportColumn = new List<string>();
                // PName and GName lead every basic row and are read by alias from the joined
                // result. The remaining names come from the basic column config.
                Columns.Add("PName");
                Columns.Add("GName");
                Columns.AddRange(ExportColumnConfig.PCShortSublinks_Basic);

                //表头处理
                List<string> ExportHead = new List<string>();
                // The header starts with the sequence-number title, then an ID title only when
                // NeedID is set, then one title per column. The dictionary is indexed directly, so
                // a configured name missing from PCShortSublinksColumn throws and the export
                // returns false.
                ExportHead.Add("序号");
                if (_ExportData.NeedID == true)
                    ExportHead.Add("ID");
                foreach (var keyValue in Columns)
                {
                    ExportHead.Add(ExportColumnSource.PCShortSublinksColumn[keyValue].Title);
                }
                // With the report shown, _TaskCount records how many header cells come before the
                // report block. For example, with NeedID set and 5 basic config columns it is 1 +
                // 1 + 2 + 5 = 9, so the selected-date cell is column 10.
                if (_ExportData.ReportFilter.IsShowReport == true)
                {
                    //CSV只保存报表的核心数据
                    _TaskCount = ExportHead.Count;
                    ReportColumn.AddRange(ExportColumnConfig.Report_Full);
                    ExportHead.Add("选定日期");
                    foreach (var it in ReportColumn)
                    {
                        ExportHead.Add(ExportColumnSource.ReportColumn[it].Title);
                    }
                }
                // The header is queued before any query runs, so a run that fails or is cancelled
                // later still leaves a header in the file.
                BlockTaskData.Add(ExportHead);
                if (_Task.IsCancel)
                {
                    return false;
                }
                //添加查询的列
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                // ID and GroupUUID are always queried. PName and GName are skipped below because
                // they are read by alias from the joined result, not from this table.
                _SelectColumn.Add(new SqlColumn() { ColumnName = "ID", TableName = JW_PCShortSublinks.TableName });
                _SelectColumn.Add(new SqlColumn() { ColumnName = "GroupUUID", TableName = JW_PCShortSublinks.TableName });
                foreach (var ColumnName in Columns)
                {
                    if (ColumnName == "PName" || ColumnName == "GName") continue;
                    _SelectColumn.Add(new SqlColumn() { ColumnName = ColumnName, TableName = JW_PCShortSublinks.TableName });
                }

                // An empty selection succeeds with only the header row queued.
                if (_SelectedUuid == null || _SelectedUuid.Count == 0)
                    return true;
                // The selection is split by TaskSplitHelper using EditorConfig.TaskCount. Each
                // resulting list gets its own UUID condition, command and reader pass.
                List<List<long>> ListSplit = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
                foreach (var SplitList in ListSplit)
                {
                    List<SqlWhere> _Where = new List<SqlWhere>();
                    SqlWhere _SqlWhere = DalFactory.EditorDB.PCShortSublinks.GetWhereContain(ESqlConnectionSign.And, "UUID", SplitList);
                    _Where.Add(_SqlWhere);
                    DbCommand _Command = null;
                    // With the report shown, the command gets the filter's start date, end date
                    // and device type. Either command must return columns named PName and GName,
                    // because every row reads them by name.
                    if (_ExportData.ReportFilter.IsShowReport == true)
                    {
                        _Command = DalFactory.EditorDB.PCShortSublinks.GetSelectFullCommand(_Conn,_ExportData.ReportFilter.StartDate,_ExportData.ReportFilter.EndDate,_ExportData.ReportFilter.DeviceType, _Where, null,null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        _Command = DalFactory.EditorDB.PCShortSublinks.GetSelectUnionCommand(_Conn, _Where, null,null, _SelectColumn.ToArray());
                    }
                    // GetDataReader only logs a failing query or row, so a chunk whose reader
                    // did not run to its end makes the export return false.
                    bool _BatchRead = false;
                    BPCShortSublinks.GetDataReader(_Command, delegate (DbDataReader _Reader)
                    {
                        while (_Reader.Read())
                        {
                            // This returns from the reader callback before its end, so the
                            // export returns false.
                            if (_Task.IsCancel)
                            {
                                return;
                            }
                            MPCShortSublinks _Model = new MPCShortSublinks();
                            BPCShortSublinks.ReaderToModel(_Reader, _Model, _SelectColumn.ToArray());
                            // These two are read after ReaderToModel because they were kept out of
                            // the select list. A DBNull here becomes an empty string through
                            // ToString.
                            _Model.PName = _Reader["PName"].ToString();
                            _Model.GName = _Reader["GName"].ToString();

                            if (_ExportData.ReportFilter.IsShowReport == true)
                            {
                                // Each report value is copied only when it is not DBNull, so a
                                // record without report data keeps the model's default for that
                                // field.
                                object tempValue = null;
                                tempValue = _Reader[Editor.BLL.EditorDB.DReportAlias.RCost];
                                if (tempValue != DBNull.Value)
                                {
                                    _Model.RCost = MyConvert.ToDouble(tempValue);
                                }
                                tempValue = _Reader[Editor.BLL.EditorDB.DReportAlias.RCpc];
                                if (tempValue != DBNull.Value)
                                {
                                    _Model.RCpc = MyConvert.ToDouble(tempValue);
                                }
                                tempValue = _Reader[Editor.BLL.EditorDB.DReportAlias.RClick];
                                if (tempValue != DBNull.Value)
                                {
                                    // The direct cast needs the provider to return Int64, as
                                    // SQLite integers do. Any other type throws and the export
                                    // returns false.
                                    _Model.RClick = (long)tempValue;
                                }
                                tempValue = _Reader[Editor.BLL.EditorDB.DReportAlias.RImpression];
                                if (tempValue != DBNull.Value)
                                {
                                    _Model.RImpression = (long)tempValue;
                                }
                                tempValue = _Reader[Editor.BLL.EditorDB.DReportAlias.RCtr];
                                if (tempValue != DBNull.Value)
                                {
                                    _Model.RCtr = MyConvert.ToDouble(tempValue);
                                }
                            }
                            // The row is queued from inside the reader callback, so the writer can
                            // write it while later rows are still being read. The queue has no
                            // capacity bound, so Add never waits.
                            BlockArrayTaskData(_Model, Columns, ReportColumn);
                            MyTools.CountIncrement(ref TaskCurrentCount);
                            _Task.ReportValue(TaskCurrentCount, TaskTotalCount);
                        }
                        _BatchRead = true;
                    });
                    if (!_BatchRead)
                    {
                        return false;
                    }

                }
                // A cancel raised after the last chunk finished still makes the export fail.
                if (_Task.IsCancel)
                {
                    return false;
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
        /// 完整版-导出所有列
        /// </summary>
        private bool OpPCShortSublinks_All(Func<EDataType, List<string>> GetColumns = null)
        {
            try
            {
                if (_Task.IsCancel)
                {
                    return false;
                }
                int TaskTotalCount = _SelectedUuid.Count;
                int TaskCurrentCount = 0;

                List<string> Columns = new List<string>();

                List<string> _AddColumns = new List<string>();
                // The full export offers the complete record columns, the full report columns and
                // the extra columns to ExportHelper.GetColumns, with the optional caller callback.
                // It then exports the names that call returns, in that order.
                _AddColumns.AddRange(ExportColumnConfig.PCShortSublinks_All);
                _AddColumns.AddRange(ExportColumnConfig.Report_Full);
                _AddColumns.AddRange(ExportColumnConfig.PCShortSublinks_Excess);

                Columns = _ExportHelper.GetColumns(_AddColumns, EDataType.PCShortSublinks, GetColumns);

                List<string> ExportHead = new List<string>();
                // The full header never has an ID title, whatever NeedID says. Each name's title
                // is looked up in the record title dictionary and in the report title dictionary.
                ExportHead.Add("序号");
                foreach (var keyValue in Columns)
                {
                    if (ExportColumnSource.PCShortSublinksColumn.ContainsKey(keyValue))
                    {
                        ExportHead.Add(ExportColumnSource.PCShortSublinksColumn[keyValue].Title);
                    }
                    if (ExportColumnSource.ReportColumn.ContainsKey(keyValue))
                    {
                        ExportHead.Add(ExportColumnSource.ReportColumn[keyValue].Title);
                    }
                }
                BlockTaskData.Add(ExportHead);
                if (_Task.IsCancel)
                {
                    return false;
                }
                List<MPCShortSublinks> _RetList = null;
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn() { ColumnName = "ID", TableName = JW_PCShortSublinks.TableName });
                _SelectColumn.Add(new SqlColumn() { ColumnName = "GroupUUID", TableName = JW_PCShortSublinks.TableName });
                foreach (var ColumnName in Columns)
                {
                    // Report names, names listed in ExportHelper.ConvertColumn, and GName are kept
                    // out of the select list. Their cells come only from the text
                    // PCShortSublinks_GetText builds from the loaded model.
                    if (!ExportColumnSource.ReportColumn.ContainsKey(ColumnName) && !ExportHelper.ConvertColumn.ContainsKey(ColumnName) && ColumnName != "GName")
                    {
                        _SelectColumn.Add(new SqlColumn() { ColumnName = ColumnName, TableName = JW_PCShortSublinks.TableName });
                    }
                }

                List<SqlWhere> _Where = new List<SqlWhere>();
                if (_SelectedUuid == null || _SelectedUuid.Count == 0)
                    return true;
                // Unlike the basic export, all selected IDs go into one condition and one query,
                // and the whole result is loaded into a list before any row is queued.
                SqlWhere _SqlWhere = DalFactory.EditorDB.PCShortSublinks.GetWhereContain(ESqlConnectionSign.And, "UUID", _SelectedUuid);
                _Where.Add(_SqlWhere);
                if (_ExportData.ReportFilter.IsShowReport == true)
                {
                    // GetListFull receives the whole report filter, while GetListUnion takes no
                    // report arguments.
                    _RetList = BPCShortSublinks.GetListFull(_Key, _Where, _ExportData.ReportFilter, null,null, _SelectColumn.ToArray());
                }
                else
                {
                    _RetList = BPCShortSublinks.GetListUnion(_Key, _Where, null,null, _SelectColumn.ToArray());
                }
                // An empty result still succeeds and leaves just the header in the file.
                if (_RetList == null || _RetList.Count == 0)
                    return true;
                if (_Task.IsCancel)
                {
                    return false;
                }
                // Progress again counts against the selected IDs, so the final value can differ
                // from the total when the query returns a different number of rows.
                foreach (var _Model in _RetList)
                {
                    if (_Task.IsCancel)
                    {
                        return false;
                    }
                    BlockSingleTaskData(_Model, Columns);
                    MyTools.CountIncrement(ref TaskCurrentCount);
                    _Task.ReportValue(TaskCurrentCount, TaskTotalCount);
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
        /// 堵塞形式加入任务到队列(简单赋值)
        /// </summary>
        private void BlockArrayTaskData(MPCShortSublinks _Model, List<string> Columns, List<string> ReportColumns)
        {
            try
            {
                // A null model queues nothing, so no row is written for it.
                if (_Model == null)
                    return;

                List<string> NewList = new List<string>();

                // The attachment text for the data type is computed on first use and cached for
                // later rows. It fills the first cell, under the sequence-number title.
                if (!DicDataTypeExtra.ContainsKey(EDataType.PCShortSublinks))
                    DicDataTypeExtra[EDataType.PCShortSublinks] = EnumExtensions.GetAttachBinderData(EDataType.PCShortSublinks);

                NewList.Add(Str.GetReference(DicDataTypeExtra[EDataType.PCShortSublinks]));

                // The ID cell is written only when NeedID is set, which matches the optional ID
                // title in the basic header.
                if (_ExportData.NeedID == true)
                    NewList.Add($"{_Model.ID}");
                foreach (var Column in Columns)
                {
                    NewList.Add(Str.GetReference(_ExportHelper.PCShortSublinks_GetText(_Key, _Model, Column)));
                }

                List<string> List2 = new List<string>();
                if (_ExportData.ReportFilter.IsShowReport == true)
                {
                    // The row is copied, padded with empty strings up to _TaskCount, then given
                    // the selected date range and one cell per report column. NewList and the
                    // header follow the same NeedID flag and columns, so with 9 cells against a
                    // _TaskCount of 9 no padding is added.
                    List2.AddRange(NewList);
                    for (int i = List2.Count; i < _TaskCount; i++)
                    {
                        List2.Add("");
                    }
                    List2.Add(_ExportData.ReportFilter.GetDateRange());
                    foreach (var Column in ReportColumns)
                    {
                        List2.Add(Str.GetReference(_ExportHelper.PCShortSublinks_GetText(_Key, _Model, Column)));
                    }
                }
                if (_ExportData.ReportFilter.IsShowReport == true)
                {
                    BlockTaskData.Add(List2);
                }
                else
                {
                    BlockTaskData.Add(NewList);
                }
            }
            catch (Exception ex)
            {
                // A failure while building one row is logged and rethrown, so the export returns
                // false.
                LogContext.GetLogger().Print.Error(ex);
                throw;
            }
        }
        /// <summary>
        /// 堵塞形式加入任务到队列(按导出列取值)
        /// </summary>
        private void BlockSingleTaskData(MPCShortSublinks _Model, List<string> Columns)
        {

            try
            {
                if (_Model == null)
                    return;

                List<string> NewList = new List<string>();

                if (!DicDataTypeExtra.ContainsKey(EDataType.PCShortSublinks))
                    DicDataTypeExtra[EDataType.PCShortSublinks] = EnumExtensions.GetAttachBinderData(EDataType.PCShortSublinks);

                NewList.Add(Str.GetReference(DicDataTypeExtra[EDataType.PCShortSublinks]));

                // Each exported column gives one cell and there is no ID cell, so the row is one
                // cell longer than the column list.
                foreach (var ColumnName in Columns)
                {
                    NewList.Add(Str.GetReference(_ExportHelper.PCShortSublinks_GetText(_Key, _Model, ColumnName)));
                }

                // DicExportColumns keeps only the latest row for this data type, overwritten on
                // every call.
                DicExportColumns[EDataType.PCShortSublinks] = NewList;
                BlockTaskData.Add(NewList);
            }
            catch (Exception ex)
            {
                // A failure while building one row is logged and rethrown, so the export returns
                // false.
                LogContext.GetLogger().Print.Error(ex);
                throw;
            }
        }
        /// <summary>
        /// 初始化CSV流操作
        /// </summary>
        private void InitStream(ExportSelectModel _Model)
        {
            try
            {
                // InitStream is called only by the constructor, where _StreamTask is still null,
                // so each instance starts exactly one writer thread.
                Str = new StringReference();
                // The queue must exist before the thread starts, because WriteData takes from it
                // at once.
                BlockTaskData = new BlockingCollection<List<string>>();
                if (_StreamTask == null)
                {
                    _StreamTask = new Thread(WriteData);
                    // A background thread does not keep the process alive, so a writer still
                    // waiting on Take ends when the process exits.
                    _StreamTask.IsBackground = true;
                    _StreamTask.Start();
                }
            }
            catch (Exception ex)
            {
                // A failure here is only logged and not rethrown, so the constructor still
                // returns.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }

}
