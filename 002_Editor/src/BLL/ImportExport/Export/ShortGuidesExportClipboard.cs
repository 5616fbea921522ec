/*
 * Copies the selected short-guide records to the clipboard as tab-separated text: a header line,
 * then one line per record. The constructor stores the export options and opens a database
 * connection; ExportToClipboard builds the header, queries the records in batches of ids, and
 * turns each reader row into an MShortGuides model. GetRowValues turns that model into cell
 * strings in the same column order as the header. Cancellation is checked before the queries start
 * and before each row is handled, and every cell string goes through one shared string cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Export;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System.Data.Common;
using System.Windows;

namespace Editor.BLL.ImportExport.Export
{
    public class ShortGuidesExportClipboard
    {
        TaskCommand _AsyncComm;
        DBKey _DBKey;
        /// <summary>
        /// The ids to export: its count is the progress total, and it is split into batches for the
        /// queries.
        /// </summary>
        List<long> _SelectUUIDCollect;
        ExportSelectModel _ExportData;
        DbConnection _SQLConn;
        ExportHelper ExportHelper;
        /// <summary>
        /// Every cell text passes through GetReference on this instance before it is added to a
        /// row.
        /// </summary>
        Domain.Common.StringCache.StringReference _StrDBRef;

        public ShortGuidesExportClipboard(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ExportSelectModel aData)
        {
            ExportHelper = new ExportHelper();
            _DBKey = aKey;
            _ExportData = aData;
            _AsyncComm = aComm;
            _SelectUUIDCollect = aSelectedUuid;
            // The connection is fetched once here and reused by every batch command in
            // ExportToClipboard.
            _SQLConn = DalFactory.DBManager.DBConn.GetConn(aKey);
            _StrDBRef = new Editor.Domain.Common.StringCache.StringReference();
        }

        /// <summary>
        /// Returns true only if every batch's reader ran to its end. It returns false on
        /// cancellation or on an exception caught in a batch or in the outer try.
        /// </summary>
        public bool ExportToClipboard()
        {
            try
            {
                if (_AsyncComm.IsCancel)
                {
                    return false;
                }
                int _TaskTotalCount = _SelectUUIDCollect.Count;
                int _TaskCurrentCount = 0;
                StringBuilder _ExportSB = new StringBuilder();
                // PName and GName come first in the output. They are not selected as table
                // columns; each row reads them from the reader by name.
                List<string> SublinkColumn = new List<string>() {
                    "PName","GName"
                };
                SublinkColumn.AddRange(ExportColumnConfig.ShortGuides_Basic);
                List<string> ReportColumn = new List<string>();
                ReportColumn.AddRange(ExportColumnConfig.Report_Basic);

                if (_ExportData.NeedID)
                {
                    _ExportSB.Append("ID");
                    _ExportSB.Append("\t");
                }

                for (int i = 0; i < SublinkColumn.Count; i++)
                {
                    _ExportSB.Append(ExportColumnSource.ShortGuidesColumn[SublinkColumn[i]].Title);
                    if (i != SublinkColumn.Count - 1)
                    {
                        _ExportSB.Append("\t");
                    }
                }

                // The blank header cell sits above the date range that GetRowValues adds to each
                // row. With NeedID set, the header reads ID, the guide column titles, a blank
                // cell, then the report titles.
                if (_ExportData.ReportFilter.IsShowReport)
                {
                    _ExportSB.Append("\t");
                    _ExportSB.Append("");
                    _ExportSB.Append("\t");
                    for (int i = 0; i < ReportColumn.Count; i++)
                    {
                        _ExportSB.Append(ExportColumnSource.ReportColumn[ReportColumn[i]].Title);
                        if (i != ReportColumn.Count - 1)
                        {
                            _ExportSB.Append("\t");
                        }
                    }
                }

                // A second cancel check comes after the header is built and before any query runs.
                if (_AsyncComm.IsCancel)
                {
                    return false;
                }

                // Task_UUID and ConnectID are always selected ahead of the basic columns. They are
                // not in SublinkColumn, so they get no output cell of their own.
                List<SqlColumn> _SublinkSelectColumn = new List<SqlColumn>();
                _SublinkSelectColumn.Add(new SqlColumn()
                {
                    ColumnName = "Task_UUID",
                    TableName = JW_ShortGuides.TableName
                });
                _SublinkSelectColumn.Add(new SqlColumn()
                {
                    ColumnName = "ConnectID",
                    TableName = JW_ShortGuides.TableName
                });
                foreach (string key in SublinkColumn)
                {
                    if (key != "PName" && key != "GName")
                    {
                        _SublinkSelectColumn.Add(new SqlColumn()
                        {
                            ColumnName = key,
                            TableName = JW_ShortGuides.TableName
                        });
                    }
                }
                //开始SQl查询
                List<List<long>> lstCollections = Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(_SelectUUIDCollect, Domain.Config.EditorConfig.TaskCount);
                // Each batch runs its own query, and rows are appended to the one shared builder
                // in batch order.
                foreach (List<long> lstPer in lstCollections)
                {
                    try
                    {
                        List<SqlWhere> _SelectWhere = new List<SqlWhere>();
                        SqlWhere _UUIDWhere;
                        // Restricts this query to the Task_UUID values in the current batch.
                        _UUIDWhere = DalFactory.EditorDB.Windows.GetWhereContain(ESqlConnectionSign.And, "Task_UUID", lstPer);
                        _SelectWhere.Add(_UUIDWhere);
                        DbCommand _SelectSQLCommand = null;
                        // The report command takes the filter's dates and device type. Rows from
                        // it are read for the Report_* columns below, and those reads happen only
                        // when IsShowReport is set.
                        if (_ExportData.ReportFilter.IsShowReport)
                        {
                            _SelectSQLCommand = DalFactory.EditorDB.ShortGuides.GetSelectFullCommand(_SQLConn, _ExportData.ReportFilter.StartDate, _ExportData.ReportFilter.EndDate, _ExportData.ReportFilter.DeviceType,
                              _SelectWhere, null, null, _SublinkSelectColumn.ToArray());
                        }
                        else
                        {
                            _SelectSQLCommand = DalFactory.EditorDB.ShortGuides.GetSelectUnionCommand(_SQLConn, _SelectWhere, null, null, _SublinkSelectColumn.ToArray());
                        }

                        // GetDataReader only logs a failing query or row, so a batch whose reader
                        // did not run to its end makes the export return false.
                        bool _BatchRead = false;
                        BShortGuides.GetDataReader(_SelectSQLCommand, delegate (DbDataReader _Reader)
                        {
                            while (_Reader.Read())
                            {
                                // The newline goes before each row's cells, so the header line
                                // ends before the first row and the text has no trailing newline.
                                _ExportSB.AppendLine();
                                // This return ends the current batch's reader callback before its
                                // end, so the export returns false.
                                if (_AsyncComm.IsCancel)
                                {
                                    return;
                                }
                                MShortGuides _Search = new MShortGuides();
                                // Fills the model from the selected columns in the array order;
                                // the two name columns are set separately.
                                BShortGuides.ReaderToModel(_Reader, _Search, _SublinkSelectColumn.ToArray());
                                _Search.PName = _Reader["PName"].ToString();
                                _Search.GName = _Reader["GName"].ToString();

                                if (_ExportData.ReportFilter.IsShowReport)
                                {
                                    object _O = null;

                                    // A DBNull value leaves the model's field at its default, so
                                    // GetRowValues formats that default.
                                    _O = _Reader["Report_Ctr"];
                                    if (_O != DBNull.Value)
                                    {
                                        _Search.RCtr = MyConvert.ToDouble(_O);
                                    }

                                    _O = _Reader["Report_Impression"];
                                    if (_O != DBNull.Value)
                                    {
                                        // An unboxing cast needs the boxed value to be exactly
                                        // long. Any other stored type throws InvalidCastException
                                        // inside the callback, so the batch does not finish.
                                        _Search.RImpression = (long)_O;
                                    }

                                    _O = _Reader["Report_Click"];
                                    if (_O != DBNull.Value)
                                    {
                                        _Search.RClick = (long)_O;
                                    }
                                    _O = _Reader["Report_Cpc"];
                                    if (_O != DBNull.Value)
                                    {
                                        _Search.RCpc = MyConvert.ToDouble(_O);
                                    }
                                    _O = _Reader["Report_Cost"];
                                    if (_O != DBNull.Value)
                                    {
                                        _Search.RCost = MyConvert.ToDouble(_O);
                                    }
                                }
                                List<string> _DataInfo = this.GetRowValues(_Search, SublinkColumn, ReportColumn);
                                for (int i = 0; i < _DataInfo.Count; i++)
                                {
                                    _ExportSB.Append(_DataInfo[i]);
                                    if (i != _DataInfo.Count - 1)
                                    {
                                        _ExportSB.Append("\t");
                                    }
                                }
                                // Progress counts rows across all batches against the selection
                                // count. With 250 ids, the third row reports 3 of 250.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                _AsyncComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                            _BatchRead = true;
                        });
                        // Batches after a failed one are not queried.
                        if (!_BatchRead)
                        {
                            return false;
                        }
                        // The clipboard is set on the UI thread after every batch, each time with
                        // all the text so far. If a later batch fails, the clipboard keeps the
                        // earlier batches' rows.
                        InvokeHelper.Invoke(Application.Current, delegate ()
                        {
                            Pro.Common.MyClipboard.SetDataObject(_ExportSB.ToString());
                        });
                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                        return false;
                    }
                }
                // If the split yields no batches, this returns true without touching the
                // clipboard.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Builds the cells for one row: the optional ID, then the text of each guide column, then,
        /// when IsShowReport is set, the date range and report columns. It returns null for a null
        /// model or on an exception, which it logs.
        /// </summary>
        private List<string> GetRowValues(MShortGuides aModel, List<string> aSublinkColumn, List<string> aReportColumn)
        {
            try
            {
                if (aModel == null)
                {
                    return null;
                }
                List<string> List = new List<string>();
                if (_ExportData.NeedID)
                {
                    // Matches the ID header cell, which is written only under the same NeedID
                    // flag.
                    List.Add(aModel.ID.ToString());
                }
                foreach (string key in aSublinkColumn)
                {
                    // ShortGuides_GetText resolves the text for each column key, including PName
                    // and GName.
                    List.Add(_StrDBRef.GetReference(ExportHelper.ShortGuides_GetText(_DBKey, aModel, key)));
                }
                List<string> _ReportList = new List<string>();

                if (_ExportData.ReportFilter.IsShowReport)
                {
                    // The report list repeats the basic cells, then adds the filter's date range
                    // under the blank header cell, then the report values. Its length matches the
                    // full header.
                    _ReportList.AddRange(List);
                    _ReportList.Add(_ExportData.ReportFilter.GetDateRange());
                    foreach (string key in aReportColumn)
                    {
                        _ReportList.Add(_StrDBRef.GetReference(ExportHelper.ShortGuides_GetText(_DBKey, aModel, key)));
                    }
                }

                // Only one of the two lists is returned, so basic-only exports never carry the
                // date or report cells.
                if (_ExportData.ReportFilter.IsShowReport)
                {
                    return _ReportList;
                }
                return List;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
