/*
 * Writes selected phone records to a CSV file as a producer and consumer pair. The constructor
 * starts a background thread that takes string rows from a blocking queue and writes them through
 * CsvHelper. ToPhoneExport runs on the calling thread, queries the database and queues a header
 * row followed by one row per record. The export type picks the query path: one loads all records
 * at once with caller-chosen columns, and the other reads fixed columns chunk by chunk through a
 * data reader, optionally adding report figures. A null queue entry stops the writer, which then
 * sets a completion flag that ToPhoneExport polls.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Common.Export;
using Editor.Domain.Common.StringCache;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using log4net;
using Pro.Common;
using CsvHelper;

namespace Editor.BLL.ImportExport.Export
{
    public class PhoneExportCsv
    {
        /// <summary>
        /// Shared with the caller: its IsCancel flag stops both the producer and the writer,
        /// IsComplate ends the wait in ToPhoneExport, and ReportValue receives progress.
        /// </summary>
        private TaskCommand aComm;
        private ExportSelectModel selectData;
        private DBKey aKey;
        /// <summary>
        /// UUIDs of the records to export; their count is the progress total, and an empty list
        /// yields a file that holds only the header.
        /// </summary>
        private List<long> SelectedUuid;
        private DbConnection aDbConnection;

        /// <summary>
        /// 列数量
        /// </summary>
        private int columnCount = 0;

        private ExportHelper ExportHelper = new ExportHelper();
        /// <summary>
        /// Set by the writer thread only after the file has been closed; ToPhoneExport polls it to
        /// know that every queued row is on disk.
        /// </summary>
        private bool IsComplete = false;
        /// <summary>
        /// Holds only the last row built by ToData, keyed by data type, and is overwritten for each
        /// record.
        /// </summary>
        private ConcurrentDictionary<EDataType, List<string>> _Caching = new ConcurrentDictionary<EDataType, List<string>>();
        private StringReference _StringReference;
        /// <summary>
        /// Caches the leading-field text per data type, so GetAttachBinderData runs once per
        /// instance rather than once per row.
        /// </summary>
        private ConcurrentDictionary<EDataType, string> _AttachBinderData = new ConcurrentDictionary<EDataType, string>();
        /// <summary>
        /// Queue between the export methods, which add rows, and CsvWriteRun, which writes them;
        /// each item is one CSV record and a null item marks the end.
        /// </summary>
        private BlockingCollection<List<string>> _BlockCollector;
        private Thread TaskThread;

        /// <summary>
        /// The writer thread starts here, so the target file is created, replacing any existing
        /// one, before ToPhoneExport is called; one instance serves one export because the queue
        /// and thread are never recreated.
        /// </summary>
        public PhoneExportCsv(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ExportSelectModel aData)
        {
            this.aKey = aKey;
            this.selectData = aData;
            this.aComm = aComm;
            this.SelectedUuid = aSelectedUuid;
            this.aDbConnection = DalFactory.DBManager.DBConn.GetConn(aKey);
            InitCsvWriter(aData);
        }

        /// <summary>
        /// Runs on the background thread: Take blocks until a row arrives, so the loop waits while
        /// the producer queries, and each list element becomes one field, quoted by CsvHelper as
        /// needed.
        /// </summary>
        private void CsvWriteRun()
        {
            try
            {
                // FileMode.Create truncates an existing file at FilePath rather than appending to
                // it.
                using (FileStream fs = new FileStream(selectData.FilePath, FileMode.Create))
                {
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.Default))
                    using (var csv = new CsvWriter(sw, CultureInfo.InvariantCulture, leaveOpen: false))
                    {
                        while (true)
                        {
                            List<string> val = _BlockCollector.Take();
                            // The queue is first-in first-out, so every row added before the null
                            // sentinel is written before the loop ends.
                            if (val == null)
                            {
                                break;
                            }
                            for (int i = 0; i < val.Count; i++)
                            {
                                csv.WriteField(val[i]);
                            }
                            csv.NextRecord();
                        }
                        csv.Dispose();   // closes the writers and the file before the wait ends
                        IsComplete = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // If writing fails, IsComplete stays false; raising IsCancel is what lets the wait
                // loop in ToPhoneExport exit and return false.
                LogContext.GetLogger().Print.Error(ex);
                aComm.IsCancel = true;
            }
        }

        /// <summary>
        /// Runs one producer, then waits for the writer to finish. GetColumns is only passed on
        /// when ExportType is All; the other path uses fixed column lists. Returns true only when
        /// the producer succeeded, the file was closed and no cancel was raised.
        /// </summary>
        public bool ToPhoneExport(Func<EDataType, List<string>> GetColumns = null)
        {
            try
            {
                IsComplete = false;
                bool isComplate = false;
                if (selectData.ExportType == EExportSelectType.All)
                {
                    isComplate = ImportData(GetColumns);
                }
                else
                {
                    isComplate = AllData();
                }
                // The sentinel is added even when the producer returned false early, so the writer
                // still ends and closes the file with whatever rows were queued.
                _BlockCollector.Add(null);
                // Polls every millisecond and calls DoEventHelper.DoEvent between checks; a cancel
                // or the command's IsComplate flag stops the wait and returns false without
                // waiting for the file to close.
                while (!IsComplete)
                {
                    if (aComm.IsCancel || aComm.IsComplate)
                    {
                        return false;
                    }
                    Thread.Sleep(1);
                    DoEventHelper.DoEvent();
                }
                // Checked once more after the writer finishes, so a cancel raised during the
                // export is never reported as success.
                if (aComm.IsCancel)
                {
                    return false;
                }
                return isComplate;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 导出全部电话数据
        /// </summary>
        private bool AllData()
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                int _TaskTotalCount = SelectedUuid.Count;
                int _TaskCurrentCount = 0;

                List<string> Columns = new List<string>()
                {
                    JW_Phone.PName,
                    JW_Phone.GName
                };
                List<string> ReportColumn = new List<string>();
                Columns.AddRange(ExportColumnConfig.Phone_Basic);
                //导出列头
                List<string> _Header = new List<string>();
                //序号列
                _Header.Add(LangModelPhone.ROWNUM);
                //ID列
                if (selectData.NeedID)
                {
                    // The ID title is added only when NeedID is set; ToPhoneData adds the ID field
                    // under the same condition, so fields stay under their titles.
                    _Header.Add("操作ID");
                }

                foreach (string info in Columns)
                {
                    _Header.Add(ExportColumnSource.PhoneColumn[info].Title);
                }

                if (selectData.ReportFilter.IsShowReport)
                {
                    // columnCount is the width of the basic header before the report titles;
                    // ToPhoneData pads basic rows to this width. Example: row number + ID + PName
                    // + GName + 3 basic columns gives columnCount 7.
                    columnCount = _Header.Count;
                    ReportColumn.AddRange(ExportColumnConfig.Report_Full);
                    // 添加报表时间
                    _Header.Add("报表时间");

                    foreach (string info in ReportColumn)
                    {
                        _Header.Add(ExportColumnSource.ReportColumn[info].Title);
                    }
                }
                _BlockCollector.Add(_Header);

                if (aComm.IsCancel)
                {
                    return false;
                }

                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn() { ColumnName = JW_Phone.PName, TableName = JW_Phone.TableName });
                _SelectColumn.Add(new SqlColumn() { ColumnName = JW_Phone.GName, TableName = JW_Phone.TableName });
                // PName and GName are already the first two select columns, so they are skipped
                // here to avoid selecting them twice.
                foreach (string info in Columns)
                {
                    if (info == JW_Phone.PName || info == JW_Phone.GName)
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn() { ColumnName = info, TableName = JW_Phone.TableName });
                }
                // Checked after the header is queued, so an empty selection still produces a file
                // with a single header record.
                if (SelectedUuid == null || SelectedUuid.Count == 0)

                {
                    return true;
                }

                // TaskSplitHelper splits the UUIDs using EditorConfig.TaskCount, and each
                // resulting list becomes one query with a contains condition on UUID.
                List<List<long>> uuidList = TaskSplitHelper<long>.SplitCollectionsByPer(SelectedUuid, EditorConfig.TaskCount);
                foreach (List<long> uuid in uuidList)
                {
                    List<SqlWhere> _Where = new List<SqlWhere>();

                    SqlWhere _SqlWhere = DalFactory.EditorDB.Phone.GetWhereContain(ESqlConnectionSign.And, MPhone.EqualsField.UUID, uuid);
                    _Where.Add(_SqlWhere);

                    DbCommand _Command = null;
                    // With report shown, the full command also takes the filter's start date, end
                    // date and device type; otherwise the union command selects only the listed
                    // phone columns.
                    if (selectData.ReportFilter.IsShowReport)
                    {
                        _Command = DalFactory.EditorDB.Phone.GetSelectFullCommand(aDbConnection, selectData.ReportFilter.StartDate, selectData.ReportFilter.EndDate, selectData.ReportFilter.DeviceType,
                              _Where, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        _Command = DalFactory.EditorDB.Phone.GetSelectUnionCommand(aDbConnection, _Where, null, null, _SelectColumn.ToArray());
                    }
                    // GetDataReader only logs a failing query or row, so a chunk whose reader
                    // did not run to its end makes the export return false.
                    bool _BatchRead = false;
                    BPhone.GetDataReader(_Command, _Reader =>
                    {
                        while (_Reader.Read())
                        {
                            if (aComm.IsCancel)
                            {
                                // Leaves this batch's reader before its end, so the export
                                // returns false.
                                return;
                            }
                            MPhone _Model = new MPhone();
                            BPhone.ReaderToModel(_Reader, _Model, _SelectColumn.ToArray());
                            // Read by name after ReaderToModel and converted with ToString, so a
                            // DBNull name becomes an empty string.
                            _Model.PName = _Reader[JW_Phone.PName].ToString();
                            _Model.GName = _Reader[JW_Phone.GName].ToString();
                            if (selectData.ReportFilter.IsShowReport)
                            {
                                object value = null;
                                // Each report figure is set only when its column is not DBNull, so
                                // a record without report data keeps the model defaults;
                                // impressions and clicks are unboxed straight to long, which
                                // throws unless the column value is a 64-bit integer.
                                value = _Reader[JW_ReportPhone.RCtr]; if (value != DBNull.Value) { _Model.RCtr = MyConvert.ToDouble(value); }
                                value = _Reader[JW_ReportPhone.RImpression]; if (value != DBNull.Value) { _Model.RImpression = (long)value; }
                                value = _Reader[JW_ReportPhone.RClick]; if (value != DBNull.Value) { _Model.RClick = (long)value; }
                                value = _Reader[JW_ReportPhone.RCpc]; if (value != DBNull.Value) { _Model.RCpc = MyConvert.ToDouble(value); }
                                value = _Reader[JW_ReportPhone.RCost]; if (value != DBNull.Value) { _Model.RCost = MyConvert.ToDouble(value); }
                                value = _Reader[JW_ReportPhone.RCost]; if (value != DBNull.Value) { _Model.RCost = MyConvert.ToDouble(value); }
                            }
                            ToPhoneData(_Model, Columns, ReportColumn);
                            // Progress counts rows against the number of selected UUIDs, so it
                            // reaches the total only when each UUID yields exactly one row.
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                        }
                        _BatchRead = true;
                    });
                    if (!_BatchRead)
                    {
                        return false;
                    }
                }
                if (aComm.IsCancel)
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
        /// ExportHelper.GetColumns receives the candidate list (Phone_All, Report_Full,
        /// Phone_Excess) and the callback, and the order it returns sets the field order of header
        /// and rows. All matching records are loaded into one list before any row is queued.
        /// </summary>
        private bool ImportData(Func<EDataType, List<string>> c)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                int _TaskTotalCount = SelectedUuid.Count;
                int _TaskCurrentCount = 0;

                List<string> Columns = new List<string>();
                List<string> ExcessColumn = new List<string>();
                ExcessColumn.AddRange(ExportColumnConfig.Phone_All);
                ExcessColumn.AddRange(ExportColumnConfig.Report_Full);
                ExcessColumn.AddRange(ExportColumnConfig.Phone_Excess);
                Columns = ExportHelper.GetColumns(ExcessColumn, EDataType.Phone, c);

                List<string> _Header = new List<string>();
                _Header.Add(LangModelPhone.ROWNUM);
                // A title is added for each of the phone and report column dictionaries that
                // contains the key, in the order GetColumns returned.
                foreach (string info in Columns)
                {
                    if (ExportColumnSource.PhoneColumn.ContainsKey(info))
                    {
                        _Header.Add(ExportColumnSource.PhoneColumn[info].Title);
                    }
                    if (ExportColumnSource.ReportColumn.ContainsKey(info))
                    {
                        _Header.Add(ExportColumnSource.ReportColumn[info].Title);
                    }
                }
                _BlockCollector.Add(_Header);

                if (aComm.IsCancel)
                {
                    return false;
                }

                List<MPhone> mList = null;

                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn() { ColumnName = JW_Phone.PName, TableName = JW_Phone.TableName });
                _SelectColumn.Add(new SqlColumn() { ColumnName = JW_Phone.GName, TableName = JW_Phone.TableName });
                // Report columns and ConvertColumn keys are not selected from the phone table, and
                // GName is skipped because it is already the second select column; ToData still
                // asks Phone_GetText for text for each of these columns.
                foreach (string info in Columns)
                {
                    if (ExportColumnSource.ReportColumn.ContainsKey(info))
                    {
                        continue;
                    }
                    if (ExportHelper.ConvertColumn.ContainsKey(info))
                    {
                        continue;
                    }
                    if (info == JW_Phone.GName)
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn() { ColumnName = info, TableName = JW_Phone.TableName });
                }
                List<SqlWhere> _Where = new List<SqlWhere>();

                if (SelectedUuid == null || SelectedUuid.Count == 0)
                {
                    return true;
                }
                SqlWhere _SqlWhere = DalFactory.EditorDB.Phone.GetWhereContain(ESqlConnectionSign.And, MPhone.EqualsField.UUID, SelectedUuid);
                _Where.Add(_SqlWhere);
                // Unlike AllData, this path passes the whole ReportFilter to GetListFull and runs
                // a single query for every selected UUID.
                if (selectData.ReportFilter.IsShowReport)
                {
                    mList = BPhone.GetListFull(aKey, _Where, selectData.ReportFilter, null, null, _SelectColumn.ToArray());
                }
                else
                {
                    mList = BPhone.GetListUnion(aKey, _Where, null, null, _SelectColumn.ToArray());
                }

                if (mList == null || mList.Count == 0)
                {
                    return true;
                }
                if (aComm.IsCancel)
                {
                    return false;
                }
                // Cancel is checked before each row, so a cancel stops further rows from being
                // queued; rows already queued are still written once the sentinel arrives.
                foreach (MPhone info in mList)
                {
                    if (aComm.IsCancel)
                    {
                        return false;
                    }
                    ToData(info, Columns);
                    MyTools.CountIncrement(ref _TaskCurrentCount);
                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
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
        /// Builds one row for ImportData: the cached leading field, then the Phone_GetText result
        /// for each chosen column, each passed through the shared StringReference before the row is
        /// queued.
        /// </summary>
        private void ToData(MPhone _Model, List<string> Columns)
        {
            try
            {
                if (_Model == null)
                {
                    return;
                }
                List<string> _Row = new List<string>();

                if (!_AttachBinderData.ContainsKey(EDataType.Phone))
                {
                    _AttachBinderData[EDataType.Phone] = EnumExtensions.GetAttachBinderData(EDataType.Phone);
                }
                _Row.Add(_StringReference.GetReference(_AttachBinderData[EDataType.Phone]));
                foreach (string info in Columns)
                {
                    _Row.Add(_StringReference.GetReference(ExportHelper.Phone_GetText(aKey, _Model, info)));
                }
                _Caching[EDataType.Phone] = _Row;
                _BlockCollector.Add(_Row);
            }
            catch (Exception ex)
            {
                // A failing record is logged and rethrown, so the export returns false.
                LogContext.GetLogger().Print.Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Builds one row for AllData: the leading field, the optional ID, then the basic columns;
        /// with report shown, a copy gets the report time and report figures appended, and only
        /// that copy is queued.
        /// </summary>
        private void ToPhoneData(MPhone _Model, List<string> Columns, List<string> reportColumn)
        {
            try
            {
                if (_Model == null)
                {
                    return;
                }
                List<string> _Row = new List<string>();

                if (!_AttachBinderData.ContainsKey(EDataType.Phone))
                {
                    _AttachBinderData[EDataType.Phone] = EnumExtensions.GetAttachBinderData(EDataType.Phone);
                }
                _Row.Add(_StringReference.GetReference(_AttachBinderData[EDataType.Phone]));
                if (selectData.NeedID)
                {
                    _Row.Add(_Model.ID.ToString());
                }
                foreach (string info in Columns)
                {
                    _Row.Add(_StringReference.GetReference(ExportHelper.Phone_GetText(aKey, _Model, info)));
                }

                List<string> _ReportRow = new List<string>();
                if (selectData.ReportFilter.IsShowReport)
                {
                    //添加基础信息
                    _ReportRow.AddRange(_Row);
                    // Adds empty fields until the copy is columnCount wide. With the header built
                    // in AllData the row normally matches already; for example, columnCount 7 and
                    // a 7-field row add nothing, so the report time stays under its title.
                    for (int i = _ReportRow.Count; i < columnCount; i++)
                    {
                        _ReportRow.Add("");
                    }
                    // 添加报表时间
                    _ReportRow.Add(selectData.ReportFilter.GetDateRange());
                    // 添加报表信息
                    foreach (string info in reportColumn)
                    {
                        _ReportRow.Add(_StringReference.GetReference(ExportHelper.Phone_GetText(aKey, _Model, info)));
                    }
                }
                if (selectData.ReportFilter.IsShowReport)
                {
                    // Only one of the two lists is queued, so each record gives exactly one CSV
                    // record whichever mode is active.
                    _BlockCollector.Add(_ReportRow);
                }
                else
                {
                    _BlockCollector.Add(_Row);
                }
            }
            catch (Exception ex)
            {
                // A failing record is logged and rethrown, so the export returns false.
                LogContext.GetLogger().Print.Error(ex);
                throw;
            }
        }

        //初始化导出
        private void InitCsvWriter(ExportSelectModel data)
        {
            try
            {
                // The queue is created before the thread starts because CsvWriteRun calls Take on
                // it immediately.
                _StringReference = new StringReference();

                _BlockCollector = new BlockingCollection<List<string>>();
                if (TaskThread == null)
                {
                    TaskThread = new Thread(CsvWriteRun);
                    // A background thread does not keep the process alive, so closing the
                    // application ends an unfinished write.
                    TaskThread.IsBackground = true;
                    TaskThread.Start();
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
