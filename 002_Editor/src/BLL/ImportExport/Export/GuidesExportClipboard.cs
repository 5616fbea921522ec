/*
 * Builds a comma-separated text of the selected guides and puts it on the clipboard, with report
 * figures added when the export's report filter asks for them. ExportToClipboard writes a header
 * line first, then splits the selected UUIDs into batches by EditorConfig.TaskCount and runs one
 * query per batch. Each row is read into an MGuides model and turned into cell strings by
 * Guides_ToListString. The header and every row are appended to one shared builder. The cancel
 * flag of the TaskCommand is checked before the query work, per row and after each batch.
 */
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Export;
using Editor.Domain.Common.StringCache;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System.Collections.Generic;
using System;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using Pro.Common;
using App.Logging;

namespace Editor.BLL.ImportExport.Export
{
    public class GuidesExportClipboard
    {
        /// <summary>
        /// Supplies the cancel flag checked throughout the export and receives progress reports.
        /// </summary>
        TaskCommand _Comm;
        DBKey _Key;
        List<long> _SelectedUuid;
        ExportSelectModel _ExportData;
        /// <summary>
        /// Opened once in the constructor for _Key and reused by the command of every batch.
        /// </summary>
        System.Data.Common.DbConnection _Conn;
        /// <summary>
        /// Shared by all rows to turn a model and a column key into cell text.
        /// </summary>
        ExportHelper _Helper = new ExportHelper();
        private StringReference _StringRef;

        public GuidesExportClipboard(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ExportSelectModel aData)
        {
            _Key = aKey;
            _ExportData = aData;
            _Comm = aComm;
            _SelectedUuid = aSelectedUuid;

            // The connection is taken here, so a GuidesExportClipboard is tied to the database of
            // the key it was built with.
            _Conn = DalFactory.DBManager.DBConn.GetConn(aKey);
            _StringRef = new StringReference();
        }

        /// <summary>
        /// Returns true only when every batch was read to its end without cancellation;
        /// cancellation, an exception or an unfinished reader returns false. The clipboard may
        /// already hold the text of earlier batches by then.
        /// </summary>
        public bool ExportToClipboard()
        {
            try
            {
                if (_Comm.IsCancel)
                    return false;

                // Progress is counted in rows read against the number of selected UUIDs.
                int _TaskTotalCount = _SelectedUuid.Count;
                int _TaskCurrentCount = 0;

                StringBuilder _ExportSB = new StringBuilder();

                // PName and GName always lead the guide columns, followed by the configured basic
                // guide columns. Guides_ToListString walks this same list, so header and row cells
                // line up.
                List<string> SublinkColumn = new List<string>() { "PName", "GName" };
                SublinkColumn.AddRange(ExportColumnConfig.Guides_Basic);
                List<string> ReportColumn = new List<string>();
                ReportColumn.AddRange(ExportColumnConfig.Report_Basic);

                // The optional ID cell comes first in every row as well, matching
                // Guides_ToListString.
                if (_ExportData.NeedID)
                {
                    _ExportSB.Append("ID");
                    _ExportSB.Append(",");
                }
                for (int i = 0; i < SublinkColumn.Count; i++)
                {
                    _ExportSB.Append(ExportColumnSource.GuidesColumn[SublinkColumn[i]].Title);

                    // A comma goes between titles only, so the guide header has no trailing comma;
                    // the report part adds its own leading comma.
                    if (i != SublinkColumn.Count - 1)
                        _ExportSB.Append(",");
                }
                // For example, with NeedID set, one basic guide column A and report columns X and
                // Y, the header is ID, PName title, GName title, A title, 日期, X title, Y title.
                if (_ExportData.ReportFilter.IsShowReport)
                {
                    _ExportSB.Append(",");
                    // Header of the column that each row fills with ReportFilter.GetDateRange().
                    _ExportSB.Append("日期");
                    _ExportSB.Append(",");
                    for (int i = 0; i < ReportColumn.Count; i++)
                    {
                        _ExportSB.Append(ExportColumnSource.ReportColumn[ReportColumn[i]].Title);

                        if (i != ReportColumn.Count - 1)
                            _ExportSB.Append(",");
                    }
                }
                if (_Comm.IsCancel)
                    return false;

                //导出查询
                List<SqlColumn> _SublinkSelectColumn = new List<SqlColumn>();
                // UUID and GroupUUID are always selected, whatever columns are exported.
                _SublinkSelectColumn.Add(new SqlColumn() { ColumnName = "UUID", TableName = JW_Guides.TableName });
                _SublinkSelectColumn.Add(new SqlColumn() { ColumnName = "GroupUUID", TableName = JW_Guides.TableName });
                // PName and GName are not read from the guides table; the reader loop fills them
                // from the planName and groupName result columns. For this reason they are left
                // out of the select list.
                foreach (string Column in SublinkColumn)
                {
                    if (Column == "PName" || Column == "GName")
                        continue;
                    _SublinkSelectColumn.Add(new SqlColumn() { ColumnName = Column, TableName = JW_Guides.TableName });
                }

                // Each batch becomes one query whose UUID filter holds only that batch's ids.
                List<List<long>> _SplitTask = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
                foreach (List<long> _Task in _SplitTask)
                {
                    // A failing batch is logged and the export returns false.
                    try
                    {
                        #region CBLL
                        List<SqlWhere> _Where = new List<SqlWhere>();
                        SqlWhere IDWhere = DalFactory.EditorDB.Guides.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", _Task);
                        _Where.Add(IDWhere);
                        System.Data.Common.DbCommand Command = null;
                        // The report command takes the filter's date range and device type and
                        // must yield the Ctr, Impression, Click, Cpc and Cost columns read below.
                        // Both commands must also yield planName and groupName.
                        if (_ExportData.ReportFilter.IsShowReport)
                        {
                            Command = DalFactory.EditorDB.Guides.GetSelectFullCommand(_Conn, _ExportData.ReportFilter.StartDate, _ExportData.ReportFilter.EndDate, _ExportData.ReportFilter.DeviceType,
                               _Where, null, null, _SublinkSelectColumn.ToArray());
                        }
                        else
                        {
                            Command = DalFactory.EditorDB.Guides.GetSelectUnionCommand(_Conn,
                                _Where, null, null, _SublinkSelectColumn.ToArray());
                        }

                        // GetDataReader only logs a failing query or row, so a batch whose reader
                        // did not run to its end makes the export return false.
                        bool _BatchRead = false;
                        BGuides.GetDataReader(Command,
                            (_Reader) =>
                            {
                                while (_Reader.Read())
                                {
                                    // The line break is written before each row, so the header
                                    // stays on the first line and the text does not end with an
                                    // empty line.
                                    _ExportSB.AppendLine();
                                    // This return leaves only the reader callback for the current
                                    // batch; the flag is checked again after the reader, before
                                    // the clipboard is set.
                                    if (_Comm.IsCancel)
                                        return;
                                    MGuides _M = new MGuides();
                                    BGuides.ReaderToModel(_Reader, _M, _SublinkSelectColumn.ToArray());
                                    // Read by name from the command's result, so both command
                                    // variants must return these columns.
                                    _M.PName = _Reader["planName"].ToString();
                                    _M.GName = _Reader["groupName"].ToString();
                                    if (_ExportData.ReportFilter.IsShowReport)
                                    {
                                        object value = null;
                                        value = _Reader["Ctr"];
                                        if (value != DBNull.Value)
                                        {
                                            _M.RCtr = MyConvert.ToDouble(value);
                                        }
                                        value = _Reader["Impression"];
                                        if (value != DBNull.Value)
                                        {
                                            // A direct unboxing cast, so the reader must return
                                            // this column as a 64-bit integer; any other type
                                            // throws and the export returns false.
                                            _M.RImpression = (long)value;
                                        }
                                        value = _Reader["Click"];
                                        if (value != DBNull.Value)
                                        {
                                            _M.RClick = (long)value;
                                        }
                                        value = _Reader["Cpc"];
                                        if (value != DBNull.Value)
                                        {
                                            _M.RCpc = MyConvert.ToDouble(value);
                                        }
                                        value = _Reader["Cost"];
                                        if (value != DBNull.Value)
                                        {
                                            _M.RCost = MyConvert.ToDouble(value);
                                        }
                                    }
                                    // Guides_ToListString returns null when it fails. Count then
                                    // throws inside the reader callback, the batch flag stays
                                    // unset and the export returns false.
                                    List<string> _StrList = Guides_ToListString(_M, SublinkColumn, ReportColumn);
                                    for (int i = 0; i < _StrList.Count; i++)
                                    {
                                        _ExportSB.Append(_StrList[i]);

                                        if (i != _StrList.Count - 1)
                                            _ExportSB.Append(",");
                                    }
                                    // Progress is reported after each row, so with 250 selected
                                    // UUIDs the third row reports 3 of 250.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    _Comm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                }
                                _BatchRead = true;
                            });
                        if (_Comm.IsCancel || !_BatchRead)
                            return false;
                        #endregion
                        #region MyClipboard.SetDataObject
                        // The clipboard is written through the application dispatcher rather than
                        // from the calling thread. The full text gathered so far is set after each
                        // batch, so the last batch leaves the whole export there.
                        InvokeHelper.Invoke(Application.Current, new Action(() =>
                        {
                            MyClipboard.SetDataObject(_ExportSB.ToString());
                        }), DispatcherPriority.Normal);
                        #endregion
                    }
                    catch (Exception err)
                    {
                        LogContext.GetLogger().Print.Error(err);
                        return false;
                    }
                }

                // True is returned once every batch was read to its end.
                return true;
            }
            catch (Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }

        /// <summary>
        /// Returns the cells of one row in header order. Without a report these are the optional ID
        /// and then the SublinkColumn values. With a report they are the same cells followed by the
        /// date range and the ReportColumn values. Every text cell passes through
        /// _StringRef.GetReference.
        /// </summary>
        List<string> Guides_ToListString(MGuides Target, List<string> SublinkColumn, List<string> ReportColumn)
        {
            try
            {
                // A null model gives null rather than an empty row; the caller does not expect
                // null, so the batch fails.
                if (Target == null) return null;
                List<string> _Result = new List<string>();
                if (_ExportData.NeedID)
                {
                    _Result.Add(Target.ID.ToString());
                }
                foreach (string _Str in SublinkColumn)
                {
                    _Result.Add(_StringRef.GetReference(_Helper.Guides_GetText(_Key, Target, _Str)));
                }
                List<string> _ReportResult = new List<string>();
                if (_ExportData.ReportFilter.IsShowReport)
                {
                    // The report row copies the guide cells first, so the guide columns keep the
                    // same positions with and without the report.
                    _ReportResult.AddRange(_Result);
                    _ReportResult.Add(_ExportData.ReportFilter.GetDateRange());
                    foreach (string _Str in ReportColumn)
                    {
                        _ReportResult.Add(_StringRef.GetReference(_Helper.Guides_GetText(_Key, Target, _Str)));
                    }
                }
                if (_ExportData.ReportFilter.IsShowReport)
                {
                    return _ReportResult;
                }
                return _Result;
            }
            catch (Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return null;
            }
        }
    }
}
