/*
 * Exports mobile short sublink records to a CSV file at the path given in the ExportSelectModel,
 * with optional report columns. The constructor opens a database connection and starts a
 * background writer thread. That thread takes row lists from a blocking queue and writes each one
 * as a CSV record until it takes a null. ToMobileShortSublinksExport picks the all-columns path or
 * the selected-columns path; each queues a header row and then one row per record. It then queues
 * the null and polls until the writer sets the completion flag or the command is cancelled or
 * completed. The writer thread and the row-building methods share the queue, the string cache and
 * the TaskCommand, whose IsCancel flag either side can set or act on.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading;
using Editor.DalSQLite;
using Pro.Common;
using System.IO;
using Editor.Domain.Common;
using Editor.Domain.Common.StringCache;
using Editor.Domain.SQL.Model;
using CsvHelper;
using Editor.BLL.Factory;
using Editor.Domain.EditorDB;
using Editor.BLL.EditorDB;
using Editor.Domain.Common.Export;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.SQL.Enum;
using App.Logging;

namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// 移动端短链CSV导出
    /// </summary>
    public class MobileShortSublinksExportCsv
    {
        #region 公共参数
        /// <summary>
        /// Carries cancellation and progress; it is checked before and during each step, and the
        /// writer thread sets it to cancelled when writing fails.
        /// </summary>
        private TaskCommand _Command;

        /// <summary>
        /// Supplies the output path, export type, NeedID flag and report filter; both the writer
        /// thread and the row builders read it.
        /// </summary>
        private ExportSelectModel _ExportData;

        /// <summary>
        /// Database key used to open _Conn and passed to the list queries and to the text helper.
        /// </summary>
        private DBKey _Key;


        #endregion

        #region 系统数据

        /// <summary>
        /// Record identifiers to export; their count is the progress total, and an empty list
        /// yields a file with only the header row.
        /// </summary>
        internal List<long> _SelectUuid;

        /// <summary>
        /// Obtained once in the constructor and used only to build the chunked commands of the
        /// selected-columns export.
        /// </summary>
        private DbConnection _Conn;

        /// <summary>
        /// Header index where the DateRange column sits in the selected-columns export with report
        /// data; rows are padded with empty fields up to it. It stays 0 otherwise.
        /// </summary>
        private int _LineIndex = 0;

        #endregion

        private ExportHelper _ExportHelper = new ExportHelper();

        /// <summary>
        /// Set by the writer thread only after the CSV writer is disposed, so true means the file
        /// is closed; ToMobileShortSublinksExport resets it and polls it.
        /// </summary>
        private bool _ExportIsComplete;

        /// <summary>
        /// Holds the most recently built row per data type; each new row overwrites the previous
        /// one.
        /// </summary>
        private ConcurrentDictionary<EDataType, List<string>> _RecDict = new ConcurrentDictionary<EDataType, List<string>>();

        /// <summary>
        /// Every text field of a row passes through this cache before it is queued; it is created
        /// in CreateWriteCSV.
        /// </summary>
        private StringReference _StringCache;

        /// <summary>
        /// Stores the GetAttachBinderData value per data type so it is fetched once and reused as
        /// the first field of every row.
        /// </summary>
        private ConcurrentDictionary<EDataType, string> _BinderDataCache = new ConcurrentDictionary<EDataType, string>();
        #region IO参数
        /// <summary>
        /// 队列-IO
        /// </summary>
        private BlockingCollection<List<string>> _Queue_Write;


        /// <summary>
        /// 线程-IO
        /// </summary>
        private Thread _Thread_Write;
        #endregion
        #region 构造函数
        /// <summary>
        /// The writer thread starts here, so the output file is opened as soon as the object
        /// exists, before any export call.
        /// </summary>
        public MobileShortSublinksExportCsv(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ExportSelectModel aData)
        {
            _Key = aKey;
            _ExportData = aData;
            _Command = aComm;
            _SelectUuid = aSelectedUuid;
            _Conn = DalFactory.DBManager.DBConn.GetConn(aKey);
            // Must run after _ExportData is assigned, because the writer thread reads FilePath as
            // soon as it starts.
            CreateWriteCSV(aData);
        }
        #endregion

        //IO 线程
        private void WriteOperation()
        {
            try
            {
                // FileMode.Create overwrites any existing file at FilePath.
                using (FileStream stream = new FileStream(_ExportData.FilePath, FileMode.Create))
                {
                    using (StreamWriter writer = new StreamWriter(stream, Encoding.Default))
                    {
                        using (CsvWriter csv = new CsvWriter(writer, System.Globalization.CultureInfo.InvariantCulture, false))
                        {
                            // CsvHelper writes no header of its own here; the header row arrives
                            // through the queue like any other row.
                            while (true)
                            {
                                // Take blocks until a row is queued, so the thread waits idle
                                // between rows; fields are written in list order.
                                List<string> rec = _Queue_Write.Take();
                                // 入队 null 时，线程终止
                                if (rec == null)
                                {
                                    break;
                                }
                                for (int i = 0; i < rec.Count; i++)
                                {
                                    csv.WriteField(rec[i]);
                                }
                                csv.NextRecord();
                            }
                            csv.Dispose();   // closes the writers and the file before the wait ends
                            _ExportIsComplete = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A write failure marks the command cancelled, so the wait loop in
                // ToMobileShortSublinksExport returns false instead of waiting for a completion
                // flag that is never set.
                LogContext.GetLogger().Print.Error(ex);
                _Command.IsCancel = true;
            }
        }

        #region 外部方法
        /// <summary>
        /// 创建移动端短链CSV
        /// </summary>
        /// <param name="GetColumns"></param>
        #region 创建MobileShortSublinksCSV
        public bool ToMobileShortSublinksExport(Func<EDataType, List<string>> GetColumns = null)
        {
            try
            {
                // Cleared before rows are built, so only the writer finishing after the null below
                // can end the wait.
                _ExportIsComplete = false;
                bool result = false;
                // The All type uses the configurable full column set read in one query; any other
                // type uses the fixed basic columns read in chunks.
                if (_ExportData.ExportType == EExportSelectType.All)
                {
                    result = CreateMobileShortSublinksCsv1(GetColumns);
                }
                else
                {
                    result = CreateMobileShortSublinksCsv();
                }
                // The null sentinel tells the writer to stop; it is queued even when building
                // failed, so the file still gets closed.
                _Queue_Write.Add(null);
                // Each pass sleeps 1 ms and calls DoEventHelper.DoEvent until the writer reports
                // completion.
                while (!_ExportIsComplete)
                {
                    // A cancelled or completed command ends the wait early with false, even if the
                    // writer is still draining the queue.
                    if (_Command.IsCancel || _Command.IsComplate)
                    {
                        //主动返回
                        return false;
                    }
                    Thread.Sleep(1);
                    DoEventHelper.DoEvent();
                }
                // A cancellation that arrives while or after the writer finishes still turns the
                // result into false.
                if (_Command.IsCancel)
                {
                    return false;
                }
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion


        #region 创建MobileShortSublinksCSV
        private bool CreateMobileShortSublinksCsv()
        {
            try
            {
                if (_Command.IsCancel)
                {
                    return false;
                }
                // The progress total is the number of selected identifiers, while the counter
                // advances once per row read.
                int statisticsColumnTotal = _SelectUuid.Count;
                int statisticsColumnCurrent = 0;
                //i18n:[zh: 产品名称] [en: ProductName]
                //i18n:[zh: 广告组名称] [en: AdvertGroupName]

                //i18n:[zh: 序号] [en: Serial number]

                List<string> selectColumns = new List<string> { "PName", "GName" };
                List<string> recColumn = new List<string>();

                // PName and GName come first; they are filled from columns the command returns by
                // name, not from this table's columns.
                selectColumns.AddRange(ExportColumnConfig.MobileShortSublinks_Basic);

                List<string> allColumns = new List<string>();
                // The first header column pairs with the attach-binder field that starts every
                // row; ID follows only when NeedID is set.
                allColumns.Add("_SerialNumber");
                if (_ExportData.NeedID)
                {
                    allColumns.Add("ID");
                }
                foreach (var item in selectColumns)
                {
                    allColumns.Add(ExportColumnSource.MobileShortSublinksColumn[item].Title);
                }
                if (_ExportData.ReportFilter.IsShowReport)
                {
                    // Example: with NeedID true and three basic columns the header holds
                    // _SerialNumber, ID, PName, GName and three titles, so _LineIndex is 7 and
                    // DateRange lands at index 7.
                    _LineIndex = allColumns.Count;
                    recColumn.AddRange(ExportColumnConfig.Report_Full);
                    //i18n:[zh: 数据日期范围] [en: Data date range]

                    allColumns.Add("DateRange");
                    foreach (var item in recColumn)
                    {
                        allColumns.Add(ExportColumnSource.ReportColumn[item].Title);
                    }
                }
                // The header is queued before any query, so it is always the first record, even
                // when no rows follow.
                _Queue_Write.Add(allColumns);

                if (_Command.IsCancel)
                {
                    return false;
                }

                // ID and GroupUuid are always selected; PName and GName are skipped below because
                // they are read by name instead.
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn { ColumnName = "ID", TableName = JW_MobileShortSublinks.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = "GroupUuid", TableName = JW_MobileShortSublinks.TableName });

                foreach (var item in selectColumns)
                {
                    if (item != "PName" && item != "GName")
                    {
                        _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_MobileShortSublinks.TableName });
                    }
                }
                // With no identifiers the file holds only the header and the export counts as
                // successful.
                if (_SelectUuid == null || _SelectUuid.Count == 0)
                {
                    return true;
                }
                //移动端短链
                // 将数据分成多个块
                foreach (var selectuuids in TaskSplitHelper<long>.SplitCollectionsByPer(_SelectUuid, EditorConfig.TaskCount))
                {
                    // Each chunk gets its own ID filter from GetWhereContain, so one query covers
                    // one chunk of identifiers.
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = DalFactory.EditorDB.MobileShortSublinks.GetWhereContain(ESqlConnectionSign.And, "ID", selectuuids);
                    wheres.Add(where);
                    DbCommand command = null;
                    //等值导出
                    if (_ExportData.ReportFilter.IsShowReport)
                    {
                        // With report data the full command takes the filter's start date, end
                        // date and device type, and its reader supplies the R* columns read below.
                        command = DalFactory.EditorDB.MobileShortSublinks.GetSelectFullCommand(_Conn, _ExportData.ReportFilter.StartDate, _ExportData.ReportFilter.EndDate, _ExportData.ReportFilter.DeviceType, wheres, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        // Without report data only the columns listed in _SelectColumn are
                        // requested.
                        command = DalFactory.EditorDB.MobileShortSublinks.GetSelectUnionCommand(_Conn, wheres, null, null, _SelectColumn.ToArray());
                    }
                    // GetDataReader only logs a failing query or row, so a chunk whose reader
                    // did not run to its end makes the export return false.
                    bool _BatchRead = false;
                    EditorDB.BMobileShortSublinks.GetDataReader(command, (_Reader) =>
                    {
                        while (_Reader.Read())
                        {
                            // Returning leaves this chunk's callback before its end, so the
                            // export returns false.
                            if (_Command.IsCancel)
                            {
                                return;
                            }
                            // ReaderToModel fills the selected table columns; PName and GName are
                            // read by name right after.
                            MMobileShortSublinks model = new MMobileShortSublinks();
                            EditorDB.BMobileShortSublinks.ReaderToModel(_Reader, model, _SelectColumn.ToArray());

                            model.PName = _Reader["PName"].ToString();
                            model.GName = _Reader["GName"].ToString();
                            if (_ExportData.ReportFilter.IsShowReport)
                            {
                                // Each report value is assigned only when it is not DBNull, so a
                                // missing value leaves the model's default.
                                object ooo = null;
                                ooo = _Reader["RCtr"];
                                if (ooo != DBNull.Value)
                                {
                                    model.RCtr = MyConvert.ToDouble(ooo);
                                }
                                ooo = _Reader["RImpression"];
                                if (ooo != DBNull.Value)
                                {
                                    // This cast unboxes, so the reader must return Int64 here. Any
                                    // other numeric type throws InvalidCastException, and the
                                    // export returns false.
                                    model.RImpression = (long)(ooo);
                                }
                                ooo = _Reader["RClick"];
                                if (ooo != DBNull.Value)
                                {
                                    model.RClick = (long)(ooo);
                                }
                                ooo = _Reader["RCpc"];
                                if (ooo != DBNull.Value)
                                {
                                    model.RCpc = MyConvert.ToDouble(ooo);
                                }
                                ooo = _Reader["RCost"];
                                if (ooo != DBNull.Value)
                                {
                                    model.RCost = MyConvert.ToDouble(ooo);
                                }
                                ooo = _Reader["RCost"];
                                if (ooo != DBNull.Value)
                                {
                                    model.RCost = MyConvert.ToDouble(ooo);
                                }
                            }
                            // The row is queued for the writer thread, so file writing overlaps
                            // with reading the next rows.
                            CreateMobileShortSublinksLine(model, selectColumns, recColumn);
                            // Progress is reported after every row against the identifier total.
                            MyTools.CountIncrement(ref statisticsColumnCurrent);
                            _Command.ReportValue(statisticsColumnCurrent, statisticsColumnTotal);
                        }
                        _BatchRead = true;
                    });
                    // Stopping at the first incomplete chunk leaves all later chunks unqueried.
                    if (!_BatchRead)
                    {
                        return false;
                    }
                }
                // Catches a cancellation raised after the last chunk's reader has finished.
                if (_Command.IsCancel)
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
        #endregion

        #region  简单导出
        /// <summary>
        /// 移动端短链-简单导出
        /// </summary>
        /// <param name="GetColumns"></param>
        /// <returns></returns>
        private bool CreateMobileShortSublinksCsv1(Func<EDataType, List<string>> GetColumns = null)
        {
            try
            {
                if (_Command.IsCancel)
                {
                    return false;
                }
                int statisticsColumnTotal = _SelectUuid.Count;
                int statisticsColumnCurrent = 0;
                List<string> columns = new List<string>();
                #region 表头
                List<string> all = new List<string>();
                
                // The candidate list is all table columns, then the full report columns, then the
                // extra columns; _ExportHelper.GetColumns, given the optional callback, turns it
                // into the keys that drive both the header and every row.
                all.AddRange(ExportColumnConfig.MobileShortSublinks_All);
                //后台替换
                all.AddRange(ExportColumnConfig.Report_Full);
                //额外的2列
                all.AddRange(ExportColumnConfig.MobileShortSublinks_Excess);
                columns = _ExportHelper.GetColumns(all, EDataType.MobileShortSublinks, GetColumns);
                List<string> lines = new List<string>();
                //i18n:[zh: 序号] [en: Serial number]

                lines.Add("_SerialNumber");
                foreach (var item in columns)
                {
                    //i18n:[zh: 产品名称] [en: ProductName]

                    //i18n:[zh: 广告组名称] [en: AdvertGroupName]
                    if (ExportColumnSource.MobileShortSublinksColumn.ContainsKey(item))
                    {
                        lines.Add(ExportColumnSource.MobileShortSublinksColumn[item].Title);
                    }
                    if (ExportColumnSource.ReportColumn.ContainsKey(item))
                    {
                        lines.Add(ExportColumnSource.ReportColumn[item].Title);
                    }
                }
                _Queue_Write.Add(lines);
                if (_Command.IsCancel)
                {
                    return false;
                }

                #endregion
                #region 数据SQL
                List<MMobileShortSublinks> list = null;
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn { ColumnName = "ID", TableName = JW_MobileShortSublinks.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = "GroupUuid", TableName = JW_MobileShortSublinks.TableName });

                foreach (var item in columns)
                {
                    // Report keys, ConvertColumn keys and GroupUuid stay out of the SELECT list;
                    // GroupUuid is excluded because it was already added above.
                    if (!ExportColumnSource.ReportColumn.ContainsKey(item)
                        && !ExportHelper.ConvertColumn.ContainsKey(item)
                        && item != "GroupUuid")
                    {
                        _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_MobileShortSublinks.TableName });
                    }
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                // As in the selected-columns export, no identifiers means a header-only file.
                if (_SelectUuid == null || _SelectUuid.Count == 0)
                {
                    return true;
                }
                else
                {
                    // All identifiers go into one UUID filter and one query, unlike the chunked
                    // path, so the whole result list is held in memory.
                    SqlWhere where = DalFactory.EditorDB.MobileShortSublinks.GetWhereContain(ESqlConnectionSign.And, "UUID", _SelectUuid);
                    wheres.Add(where);
                    if (_ExportData.ReportFilter.IsShowReport)
                    {
                        // GetListFull receives the whole report filter; GetListUnion is used when
                        // report data is off.
                        list = EditorDB.BMobileShortSublinks.GetListFull(_Key, wheres, _ExportData.ReportFilter, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        list = EditorDB.BMobileShortSublinks.GetListUnion(_Key, wheres, null, null, _SelectColumn.ToArray());
                    }
                    #region 循环写
                    // An empty result still counts as success and leaves a header-only file.
                    if (list == null || list.Count == 0)
                    {
                        return true;
                    }
                    if (_Command.IsCancel)
                    {
                        return false;
                    }
                    foreach (var item in list)
                    {
                        // Cancellation is checked before each row, so a cancelled export stops
                        // queueing rows immediately.
                        if (_Command.IsCancel)
                        {
                            return false;
                        }
                        CreateMobileShortSublinksLine1(item, columns);
                        MyTools.CountIncrement(ref statisticsColumnCurrent);
                        _Command.ReportValue(statisticsColumnCurrent, statisticsColumnTotal);
                    }
                    #endregion
                    return true;
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 写行
        /// </summary>
        /// <param name="model"></param>
        /// <param name="columns"></param>
        private void CreateMobileShortSublinksLine1(MMobileShortSublinks model, List<string> columns)
        {
            try
            {
                // A null model produces no row, but the caller still advances the progress counter
                // for it.
                if (model == null)
                {
                    return;
                }
                List<string> lines = new List<string>();

                // The binder value is fetched on first use and reused for every later row.
                if (!_BinderDataCache.ContainsKey(EDataType.MobileShortSublinks))
                {
                    _BinderDataCache[EDataType.MobileShortSublinks] = EDataType.MobileShortSublinks.GetAttachBinderData();
                }
                lines.Add(_StringCache.GetReference(_BinderDataCache[EDataType.MobileShortSublinks]));
                
                foreach (var item in columns)
                {
                    // MobileShortSublinks_GetText turns each key, report or table, into text in
                    // the same order as the header.
                    lines.Add(_StringCache.GetReference(_ExportHelper.MobileShortSublinks_GetText(_Key, model, item)));
                }
                // Only the latest row is kept in _RecDict.
                _RecDict[EDataType.MobileShortSublinks] = lines;
                _Queue_Write.Add(lines);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Rethrowing after logging makes the caller's catch return false for the whole
                // export.
                throw;
            }
        }
        #endregion

        /// <summary>
        /// 写行
        /// </summary>
        /// <param name="model"></param>
        /// <param name="columns"></param>
        /// <param name="recColumn"></param>
        private void CreateMobileShortSublinksLine(MMobileShortSublinks model, List<string> columns, List<string> recColumn)
        {
            try
            {
                if (model == null)
                {
                    return;
                }
                List<string> lines = new List<string>();

                if (!_BinderDataCache.ContainsKey(EDataType.MobileShortSublinks))
                {
                    _BinderDataCache[EDataType.MobileShortSublinks] = EDataType.MobileShortSublinks.GetAttachBinderData();
                }
                lines.Add(_StringCache.GetReference(_BinderDataCache[EDataType.MobileShortSublinks]));
                // The ID field appears only when NeedID is set, matching the optional ID header
                // column.
                if (_ExportData.NeedID)
                {
                    lines.Add($"{model.ID}");
                }
                foreach (var item in columns)
                {
                    lines.Add(_StringCache.GetReference(_ExportHelper.MobileShortSublinks_GetText(_Key, model, item)));
                }

                // In report mode the row is rebuilt as line so the date range and the report
                // fields can follow the basic fields.
                List<string> line = new List<string>();
                if (_ExportData.ReportFilter.IsShowReport)
                {
                    line.AddRange(lines);
                    // Pads with empty fields when the basic part is shorter than _LineIndex,
                    // keeping DateRange under its header; with 7 basic fields and _LineIndex 7
                    // nothing is added.
                    for (int i = line.Count; i < _LineIndex; i++)
                    {
                        line.Add("");
                    }
                    //i18n:[zh: 数据日期范围] [en: Data date range]

                    line.Add(_ExportData.ReportFilter.GetDateRange());
                    foreach (var item in recColumn)
                    {
                        line.Add(_StringCache.GetReference(_ExportHelper.MobileShortSublinks_GetText(_Key, model, item)));
                    }
                }
                // Only one list is queued per record: line when report data is shown, lines
                // otherwise.
                if (_ExportData.ReportFilter.IsShowReport)
                {
                    _Queue_Write.Add(line);                    
                }
                else
                {
                    _Queue_Write.Add(lines);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Rethrown so the exception leaves the reader callback before _BatchRead is set.
                throw;
            }
        }
        #endregion
        #region 内部方法
        /// <summary>
        /// 创建写入线程
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool CreateWriteCSV(ExportSelectModel data)
        {
            try
            {
                // The cache and queue must exist before the thread starts, because WriteOperation
                // calls Take on the queue immediately.
                _StringCache = new StringReference();
                _Queue_Write = new BlockingCollection<List<string>>();
                // The null check stops a second writer thread from starting on the same queue.
                if (_Thread_Write == null)
                {
                    _Thread_Write = new Thread(WriteOperation);
                    // As a background thread it does not keep the process alive if the export is
                    // abandoned.
                    _Thread_Write.IsBackground = true;
                    _Thread_Write.Start();
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            // Start failures are only logged; the method returns true in every case.
            return true;
        }
        #endregion
    }
}
