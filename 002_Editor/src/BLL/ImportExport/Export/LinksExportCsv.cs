/*
 * Writes links to a CSV file through a producer and a consumer. The constructor opens a database
 * connection, creates a blocking queue and starts a background thread that takes rows from the
 * queue and writes each one as a CSV record until it takes null. ToLinksExport runs one of two
 * producers, which queue a header row and then one row per link read for the selected UUIDs. It
 * then queues the null end marker and polls until the writer has closed the file. A failure in the
 * writer sets the task's cancel flag, which both the producers and the wait check.
 */
using App.Logging;
using CsvHelper;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Common.Export;
using Editor.Domain.Common.StringCache;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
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

namespace Editor.BLL.ImportExport.Export
{
	/// <summary>
	/// Each instance serves one export to one file path: the writer thread starts once, in the
	/// constructor, and stops at the first null it takes.
	/// </summary>
	public class LinksExportCsv
    {
        private TaskCommand _TaskCommand;

        private ExportSelectModel _ExportData;

        private DBKey _DBKey;

        private List<long> _SelectedUuid;

        /// <summary>
        /// Opened from the DB key in the constructor. Only the select export builds its per-chunk
        /// commands on it; the list export queries through _DBKey.
        /// </summary>
        private DbConnection _DbConn;

        /// <summary>
        /// Index of the Date cell in a select-export header with report figures, equal to the
        /// number of header cells before Date. Report rows are padded up to it.
        /// </summary>
        private int _ReportStartColumn = 0;

        private ExportHelper _Helper = new ExportHelper();

        /// <summary>
        /// Set true by the writer thread after the file is closed. ToLinksExport resets it and then
        /// polls it.
        /// </summary>
        private bool _CompleteFlag = false;

        private ConcurrentDictionary<Domain.CommEnum.EDataType, List<string>> _DataCacheDictionary = new ConcurrentDictionary<Domain.CommEnum.EDataType, List<string>>();

        private StringReference _StringCache;

        /// <summary>
        /// Holds the GetAttachBinderData text per data type. It is computed on the first row and
        /// reused as the first cell of every row.
        /// </summary>
        private ConcurrentDictionary<Domain.CommEnum.EDataType, string> _AttachBinderData = new ConcurrentDictionary<Domain.CommEnum.EDataType, string>();

        /// <summary>
        /// Unbounded queue between the producers and the writer thread. A null entry marks the end
        /// and stops the writer.
        /// </summary>
        private BlockingCollection<List<string>> _DataQueue;

        /// <summary>
        /// A background thread, so an unfinished export does not keep the process alive.
        /// </summary>
        private Thread _Call;

        public LinksExportCsv(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ExportSelectModel aData)
        {
            _DBKey = aKey;
            _ExportData = aData;
            _TaskCommand = aComm;
            _SelectedUuid = aSelectedUuid;
            // The writer thread starts inside _CsvInit and creates the output file at once, before
            // any row is queued.
            _DbConn = DalFactory.DBManager.DBConn.GetConn(aKey);
            _CsvInit(aData);
        }

		private void _Call_Do()
		{
            try
            {
                // FileMode.Create overwrites an existing file at the path.
                using (FileStream fs = new FileStream(_ExportData.FilePath, FileMode.Create))
                {
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.Default))
                    {
                        using (CsvWriter cw = new CsvWriter(sw, CultureInfo.InvariantCulture, false))
                        {
                            while (true)
                            {
                                // Blocks until a producer queues a row.
                                var data = _DataQueue.Take();

                                if (data == null)
                                {
                                    break;
                                }

                                // Each list becomes one record with its strings written as fields
                                // in order, so header and data rows must line up by index.
                                for (int i = 0; i < data.Count; i++)
                                {
                                    cw.WriteField(data[i]);
                                }
                                cw.NextRecord();
                            }
                            cw.Dispose();   // closes the writers and the file before the wait ends
                            _CompleteFlag = true;
                            return;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

                // Setting the cancel flag is how a write failure reaches the producers and the
                // wait loop in ToLinksExport, which would otherwise keep queueing and waiting.
                _TaskCommand.IsCancel = true;
            }

        }
        
        /// <summary>
        /// Runs the chosen producer on the calling thread and then waits for the writer. It returns
        /// true only when the producer succeeded, the file was closed and the task was not
        /// cancelled.
        /// </summary>
        public bool ToLinksExport(Func<Domain.CommEnum.EDataType, List<string>> GetColumns = null)
        {
            try
            {
                _CompleteFlag = false;
                bool complete = false;
                // An All export uses the callback's column choice. Any other type exports
                // fixed PName, GName and basic columns, with an optional ID and optional report
                // figures.
                if(_ExportData.ExportType == Domain.CommEnum.EExportSelectType.All)
                {
                    complete = _ToLinksListExport(GetColumns);
                }
                else
                {
                    complete = _ToLinksSelectExport();
                }

                // The end marker is queued even when the producer returned false, so the writer
                // still closes the file with whatever rows were queued, possibly just the header.
                _DataQueue.Add(null);
                // Polls every millisecond. A cancelled or completed task ends the wait with false
                // without waiting for the file to close.
                while (!_CompleteFlag)
                {
                    if (_TaskCommand.IsCancel || _TaskCommand.IsComplate)
                    {
                        return false;
                    }

                    Thread.Sleep(1);
                    DoEventHelper.DoEvent();
                }

                // A cancel that arrives after the writer has finished still makes the export
                // report failure.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }

                return complete;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

                return false;
            }
        }

		/// <summary>
		/// Rows are streamed from a data reader chunk by chunk, so each link is queued as soon as
		/// it is read.
		/// </summary>
		private bool _ToLinksSelectExport()
		{
			try
            {
				if (_TaskCommand.IsCancel)
                {
                    return false;
                }

                // Progress counts rows read against the number of selected UUIDs.
                int _TaskTotalCount = (null == _SelectedUuid) ? 0 : _SelectedUuid.Count;
                int _TaskCurrentCount = 0;

                // columns holds the keys of the exported link fields: PName and GName first, then
                // the configured basic columns.
                List<string> columns = new List<string>() { "PName", "GName" };
                List<string> reportColumn = new List<string>();
                columns.AddRange(ExportColumnConfig.Links_Basic);
                // The header starts with a literal PName cell, then ID when requested, then one
                // title per column. For example, with NeedID and three basic columns it has 1 + 1
                // + 5 = 7 cells, so _ReportStartColumn is 7 and Date lands at index 7.
                List<string> none = new List<string>();
                none.Add("PName");

                if (_ExportData.NeedID)
                {
                    none.Add("ID");
                }
                foreach (var i in columns)
                {
                    none.Add(ExportColumnSource.LinksColumn[i].Title);
                }
                if (_ExportData.ReportFilter.IsShowReport)
                {
                    _ReportStartColumn = none.Count;
                    reportColumn.AddRange(ExportColumnConfig.Report_Full);
                    none.Add("Date");

                    foreach (var i in reportColumn)
                    {
                        none.Add(ExportColumnSource.ReportColumn[i].Title);
                    }
                }

                _DataQueue.Add(none);   //先添加标题

                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                // UUID and GroupUUID are always selected. The loop skips PName and GName, which
                // are read from the reader by name.
                _SelectColumn.Add(new SqlColumn { ColumnName = "UUID", TableName = JW_Links.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = "GroupUUID", TableName = JW_Links.TableName });
                foreach (var i in columns)
                {
                    if (i == "PName" || i == "GName")
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn { ColumnName = i, TableName = JW_Links.TableName });
                }

                // An empty or null selection still succeeds. The header is already queued, so the
                // file holds just that row.
                if ((null == _SelectedUuid) || (_SelectedUuid.Count == 0))
                {
                    return true;
                }

                // The selected UUIDs are split by EditorConfig.TaskCount into lists, and each list
                // gets its own UUID condition and its own command.
                List<List<long>> taskData = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
                
                foreach (List<long> selectedUuid in taskData)
                {
                    List<SqlWhere> _Where = new List<SqlWhere>();
                    SqlWhere s1 = DalFactory.EditorDB.Links.GetWhereContain(ESqlConnectionSign.And, "UUID", selectedUuid);
                    _Where.Add(s1);

                    DbCommand _Command = null;
                    // With report figures, the full command also takes the filter's start date,
                    // end date and device type. Otherwise the union command returns only link
                    // fields.
                    if (_ExportData.ReportFilter.IsShowReport)
                    {
                        _Command = DalFactory.EditorDB.Links.GetSelectFullCommand(_DbConn, _ExportData.ReportFilter.StartDate, _ExportData.ReportFilter.EndDate, _ExportData.ReportFilter.DeviceType, _Where, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        _Command = DalFactory.EditorDB.Links.GetSelectUnionCommand(_DbConn, _Where, null, null, _SelectColumn.ToArray());
                    }

                    // GetDataReader only logs a failing query or row, so a chunk whose reader
                    // did not run to its end makes the export return false.
                    bool _BatchRead = false;
                    BLinks.GetDataReader(_Command, (OnData) => 
                    {
                        while (OnData.Read())
                        {
                            // A cancel stops reading this chunk, but _BatchRead is still set; the
                            // cancel check after the loop turns it into false.
                            if (_TaskCommand.IsCancel)
                            {
                                break;
                            }
                            MLinks aData = new MLinks();

                            // The same column array that built the command maps the reader into
                            // the model, so the two must stay in step. PName and GName are then
                            // read by name.
                            BLinks.ReaderToModel(OnData, aData, _SelectColumn.ToArray());
                            aData.PName = OnData["PName"].ToString();
                            aData.GName = OnData["GName"].ToString();

                            if (_ExportData.ReportFilter.IsShowReport)
                            {
                                // Report figures come from underscore-prefixed result columns, and
                                // a DBNull leaves the model's value unset. Impressions and clicks
                                // are cast straight to long, so the reader must return them as
                                // 64-bit integers.
                                object obj = null;
                                obj = OnData["_RCtr"];
                                if (obj != System.DBNull.Value)
                                {
                                    aData.RCtr = MyConvert.ToDouble(obj);
                                }
                                obj = OnData["_RImpression"];
                                if (obj != System.DBNull.Value)
                                {
                                    aData.RImpression = (long)obj;
                                }
                                obj = OnData["_RClick"];
                                if (obj != System.DBNull.Value)
                                {
                                    aData.RClick = (long)obj;
                                }
                                obj = OnData["_RCpc"];
                                if (obj != System.DBNull.Value)
                                {
                                    aData.RCpc = MyConvert.ToDouble(obj);
                                }
                                obj = OnData["_RCost"];
                                if (obj != System.DBNull.Value)
                                {
                                    aData.RCost = MyConvert.ToDouble(obj);
                                }
                                obj = OnData["_RCost"];
                                if (obj != System.DBNull.Value)
                                {
                                    aData.RCost = MyConvert.ToDouble(obj);
                                }
                            }

                            _SelectExport_AddRow(aData, columns, reportColumn);     //把数据写入lst

                            // The count runs across all chunks, not per chunk.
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

                if (_TaskCommand.IsCancel)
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
		/// Used for the All type. All links are loaded by one query before any row is queued.
		/// </summary>
		private bool _ToLinksListExport(Func<Domain.CommEnum.EDataType, List<string>> GetColumns = null)
        {
            try
            {
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }

                // Progress counts rows returned against the number of selected UUIDs.
                int _TotalCount = (null == _SelectedUuid) ? 0 : _SelectedUuid.Count;
                int _CurrentCount = 0;

                // The candidates are all link, report and extra columns. _Helper.GetColumns picks
                // the exported columns from them using the callback, and its order sets the order
                // of header and row cells.
                List<string> allColumns = new List<string>();
                allColumns.AddRange(ExportColumnConfig.Links_All);
                allColumns.AddRange(ExportColumnConfig.Report_Full);
                allColumns.AddRange(ExportColumnConfig.Links_Excess);
                List<string> columns = _Helper.GetColumns(allColumns, Domain.CommEnum.EDataType.Links, GetColumns);

                // The header has a literal PName cell first, then a title for each column found in
                // the link or report column tables.
                List<string> none = new List<string>();
                none.Add("PName");
                foreach (var i in columns)
                {
                    if (ExportColumnSource.LinksColumn.ContainsKey(i))
                    {
                        none.Add(ExportColumnSource.LinksColumn[i].Title);
                    }
                    if (ExportColumnSource.ReportColumn.ContainsKey(i))
                    {
                        none.Add(ExportColumnSource.ReportColumn[i].Title);
                    }
                }

                _DataQueue.Add(none);   //先添加标题

                if (_TaskCommand.IsCancel)
                {
                    return false;
                }

                List<MLinks> items = null;

                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn { ColumnName = "UUID", TableName = JW_Links.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = "GroupUUID", TableName = JW_Links.TableName });
                foreach (var i in columns)
                {
                    // Report figures and columns listed in ExportHelper.ConvertColumn are not
                    // selected from JW_Links. GName is skipped: it is read from the reader by
                    // name.
                    if (ExportColumnSource.ReportColumn.ContainsKey(i) || ExportHelper.ConvertColumn.ContainsKey(i) || i == "GName")
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn { ColumnName = i, TableName = JW_Links.TableName });
                }

                List<SqlWhere> _Where = new List<SqlWhere>();
                if ((null == _SelectedUuid) || (_SelectedUuid.Count == 0))
                {
                    return true;
                }

                // All selected UUIDs go into one condition and one query, run through the DB key
                // rather than the shared connection. The whole result is loaded into a list before
                // any row is queued.
                SqlWhere s1 = DalFactory.EditorDB.Links.GetWhereContain(ESqlConnectionSign.And, "UUID", _SelectedUuid);
                _Where.Add(s1);

                if (_ExportData.ReportFilter.IsShowReport)
                {
                    items = BLinks.GetListFull(_DBKey, _Where, _ExportData.ReportFilter, null, null, _SelectColumn.ToArray());
                }
                else
                {
                    items = BLinks.GetListUnion(_DBKey, _Where, null, null, _SelectColumn.ToArray());
                }

                // No matching links still counts as success, leaving a header-only file.
                if (null == items || items.Count == 0)
                {
                    return true;
                }

                if (_TaskCommand.IsCancel)
                {
                    return false;
                }

                foreach (var item in items)
                {
                    // Cancel is checked before each row, so a cancelled task stops queueing
                    // partway through the list.
                    if (_TaskCommand.IsCancel)
                    {
                        return false;
                    }

                    _ListExport_AddRow(item, columns);     //把数据写入lst

                    MyTools.CountIncrement(ref _CurrentCount);
                    _TaskCommand.ReportValue(_CurrentCount, _TotalCount);
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        #region     添加数据行
        /// <summary>
        /// 准备数据, 从链接列表导出
        /// </summary>
        /// <param name="aData"></param>
        /// <param name="Columns"></param>
        private void _ListExport_AddRow(MLinks aData, List<string> Columns)
        {
            try
            {
                //基础数据
                if (null == aData)
                {
                    return;
                }

                // A row holds the attach-binder text first, then one cell per column from
                // Links_GetText, report columns included. Every value passes through the string
                // cache.
                List<string> lst = new List<string>();
                if(!_AttachBinderData.ContainsKey(Domain.CommEnum.EDataType.Links))
                {
                    _AttachBinderData[Domain.CommEnum.EDataType.Links] = Domain.CommEnum.EDataType.Links.GetAttachBinderData();
                }
                lst.Add(_StringCache.GetReference(_AttachBinderData[Domain.CommEnum.EDataType.Links]));

                foreach (var i in Columns)
                {
                    lst.Add(_StringCache.GetReference(_Helper.Links_GetText(_DBKey, aData, i)));
                }

                _DataCacheDictionary[Domain.CommEnum.EDataType.Links] = lst;

                _DataQueue.Add(lst);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Rethrowing ends the producer: its catch logs again and returns false, and no
                // further rows are queued.
                throw;
            }
        }

        /// <summary>
        /// 准备数据, selectExoprt
        /// </summary>
        /// <param name="aData"></param>
        /// <param name="Columns"></param>
        /// <param name="reportColumns"></param>
        private void _SelectExport_AddRow(MLinks aData, List<string> Columns, List<string> reportColumns)
        {
            try
            {
                //基础数据
                if (null == aData)
                {
                    return;
                }

                // Cell order here must match the header built in _ToLinksSelectExport: binder
                // text, optional ID, then the fixed columns.
                List<string> lst = new List<string>();
                List<string> reportLst = new List<string>();
                if (!_AttachBinderData.ContainsKey(Domain.CommEnum.EDataType.Links))
                {
                    _AttachBinderData[Domain.CommEnum.EDataType.Links] = Domain.CommEnum.EDataType.Links.GetAttachBinderData();
                }
                lst.Add(_StringCache.GetReference(_AttachBinderData[Domain.CommEnum.EDataType.Links]));

                // The ID cell depends on the same NeedID flag as the ID header cell, which keeps
                // the two aligned.
                if (_ExportData.NeedID)
                {
                    lst.Add(aData.ID.ToString());
                }

                foreach (var i in Columns)
                {
                    lst.Add(_StringCache.GetReference(_Helper.Links_GetText(_DBKey, aData, i)));
                }

                // With report figures, the queued row is a copy of the base cells padded with
                // empty strings up to _ReportStartColumn, then the filter's date range under Date,
                // then one cell per report column. Header and base cells come from the same
                // columns, so in the example above the base already has 7 cells and no padding is
                // added.
                reportLst = new List<string>();
                if (_ExportData.ReportFilter.IsShowReport)
                {
                    reportLst.AddRange(lst);
                    for(int i =reportLst.Count; i < _ReportStartColumn; i ++)
                    {
                        reportLst.Add("");
                    }
                    reportLst.Add(_ExportData.ReportFilter.GetDateRange());

                    foreach (var i in reportColumns)
                    {
                        reportLst.Add(_StringCache.GetReference(_Helper.Links_GetText(_DBKey, aData, i)));
                    }
                }

                // Only one of the two lists is queued per link.
                if (_ExportData.ReportFilter.IsShowReport)
                {
                    _DataQueue.Add(reportLst);
                }
                else
                {
                    _DataQueue.Add(lst);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Inside the reader callback, the rethrow skips the line that sets _BatchRead, so
                // the chunk makes the select export return false.
                throw;
            }
        }
        #endregion

        #region     初始化
        /// <summary>
		/// 初始化
		/// </summary>
		private void _CsvInit(ExportSelectModel aData)
        {
            try
            {
                // The queue must exist before the thread starts, because _Call_Do takes from it
                // immediately.
                _StringCache = new StringReference();
                _DataQueue = new BlockingCollection<List<string>>();
                if (null == _Call)
                {
                    _Call = new Thread(_Call_Do);
                    _Call.IsBackground = true;
                    _Call.Start();
                }
                
            }
            catch (Exception ex)
            {
                // A failure here is only logged, and the constructor still completes.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
    }
}
