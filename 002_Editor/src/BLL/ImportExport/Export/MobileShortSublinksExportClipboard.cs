/*
 * Copies the selected mobile short sublink rows to the clipboard as tab-separated text, optionally
 * with date-ranged report figures. ExportToClipboard first builds a header line from the
 * configured column lists, then builds the SQL select list. It then queries the selected IDs batch
 * by batch and turns each reader row into a model, then into cells through ParseColumn, which must
 * keep the header's column order. All rows accumulate in one StringBuilder shared across batches,
 * and the clipboard is set on the UI dispatcher after each batch. Cancellation through the
 * TaskCommand is checked before setup, before querying and for every row, and a cancel, failed
 * batch or exception gives false.
 */
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Common.Export;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Pro.Common;
using System.Text;
using Editor.Domain.Common.StringCache;
using System.Windows;
using System.Windows.Threading;
using App.Logging;

namespace Editor.BLL.ImportExport.Export
{
    public class MobileShortSublinksExportClipboard
    {

        /// <summary>
        /// The connection for aKey is fetched once here and every batch command runs on it.
        /// aSelectedUuid supplies both the IDs to query and the progress total.
        /// </summary>
        public MobileShortSublinksExportClipboard(TaskCommand aComm, DBKey aKey,  
            List<long> aSelectedUuid, ExportSelectModel aData)
        {
            _ExportHelper = new ExportHelper();
            this._Key = aKey;
            this._Data = aData;
            this._Command = aComm;
            this._SelectedUuid = aSelectedUuid;
            _Conn = DalFactory.DBManager.DBConn.GetConn(aKey);
            _referenceString = new StringReference();
        }
        private TaskCommand _Command;
        private DBKey _Key;
        private List<long> _SelectedUuid;
        private ExportSelectModel _Data;
        private DbConnection _Conn;
        private ExportHelper _ExportHelper;

        /// <summary>
        /// Every cell text from ParseColumn passes through GetReference before it is added to a
        /// row.
        /// </summary>
        private StringReference _referenceString;

        /// <summary>
        /// Returns false when cancelled, when setup throws or when a batch fails.
        /// </summary>
        public bool ExportToClipboard()
        {
            try
            {
                if (_Command.IsCancel)
                {
                    return false;
                }
                // The progress total is the number of selected IDs, not the number of rows the
                // queries return.
                int _TaskTotalCount = _SelectedUuid.Count;
                int _TaskCurrentCount = 0;
                StringBuilder _ExportSB = new StringBuilder();

                //列出选中的列
                List<string> SublinkColumn = new List<string>()
                {
                    "PName","GName",
                };
                // Column order is PName, GName, then the configured basic columns. The header, the
                // select list and ParseColumn all walk this same list, so changing it changes all
                // three together.
                SublinkColumn.AddRange(ExportColumnConfig.MobileShortSublinks_Basic);

                List<string> ReportColumn = new List<string>();
                ReportColumn.AddRange(ExportColumnConfig.Report_Basic);

                //构造标题
                if (_Data.NeedID)
                {
                    _ExportSB.Append("ID");
                    _ExportSB.Append("\t");
                }
                // Tabs go only between titles, with no trailing tab. When ID is on, its own tab
                // already precedes the first title.
                for (int i = 0; i < SublinkColumn.Count; i++)
                {
                    _ExportSB.Append(ExportColumnSource.MobileShortSublinksColumn[SublinkColumn[i]].Title);
                    if (i != SublinkColumn.Count - 1)
                    {
                        _ExportSB.Append("\t");
                    }
                }
                // The report block opens with a tab, then "Date", then the report titles. This
                // matches the date-range cell that ParseColumn inserts after the sublink cells.
                if (_Data.ReportFilter.IsShowReport)
                {
                    _ExportSB.Append("\t");
                    _ExportSB.Append("Date");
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
                if (_Command.IsCancel)
                {
                    return false;
                }
                //查询列
                List<SqlColumn> _SublinkSelectColumn = new List<SqlColumn>();
                // Columns 1 and 19 are always selected ahead of the configured ones. Column 1 is
                // also the column the batch filter matches IDs against.
                _SublinkSelectColumn.Add(new SqlColumn
                {
                    ColumnName = "JW_MobileShortSublinks1",
                    TableName = JW_MobileShortSublinks.TableName
                });
                _SublinkSelectColumn.Add(new SqlColumn
                {
                    ColumnName = "JW_MobileShortSublinks19",
                    TableName = JW_MobileShortSublinks.TableName
                });
                // PName and GName are kept out of the select list and read by name from each
                // reader row instead, so the command must still return fields with those names.
                foreach (var item in SublinkColumn)
                {
                    switch (item)
                    {
                        case "PName":
                        case "GName":
                            break;
                        default:
                            _SublinkSelectColumn.Add(new SqlColumn
                            {
                                ColumnName = item,
                                TableName = JW_MobileShortSublinks.TableName
                            });
                            break;
                    }
                }


                //批量任务
                var _TaskListID = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
                // Each batch is a separate query, but its rows append to the same _ExportSB, so
                // the text grows across batches.
                foreach (var _TaskSplit in _TaskListID)
                {
                    // A failing batch is logged and the export returns false.
                    try
                    {
                        List<SqlWhere> _whereGroup = new List<SqlWhere>();

                        // Restricts the query to the IDs of the current batch, joined with And.
                        SqlWhere where = DalFactory.EditorDB.MobileShortSublinks.GetWhereContain(
                            ESqlConnectionSign.And, "JW_MobileShortSublinks1", _TaskSplit);
                        _whereGroup.Add(where);
                        DbCommand selectCmd = null;
                        // With the report shown, the filter's start date, end date and device type
                        // go into GetSelectFullCommand, and the reader must also return Ctr,
                        // Impression, Click, Cpc and Cost. Otherwise GetSelectUnionCommand runs
                        // with the same filter and columns.
                        if (_Data.ReportFilter.IsShowReport)
                        {
                            selectCmd = DalFactory.EditorDB.MobileShortSublinks.GetSelectFullCommand(_Conn,
                                _Data.ReportFilter.StartDate, _Data.ReportFilter.EndDate,
                             _Data.ReportFilter.DeviceType, _whereGroup, null, null, _SublinkSelectColumn.ToArray());
                        }
                        else
                        {
                            selectCmd = DalFactory.EditorDB.MobileShortSublinks.GetSelectUnionCommand(_Conn,
                             _whereGroup, null, null, _SublinkSelectColumn.ToArray());
                        }
                        // GetDataReader only logs a failing query or row, so a batch whose reader
                        // did not run to its end makes the export return false.
                        bool _BatchRead = false;
                        BMobileShortSublinks.GetDataReader(selectCmd, _Reader =>
                        {
                            while (_Reader.Read())
                            {
                                // A newline is written before each row, so the header line ends
                                // and the text has no trailing newline. On cancel, this newline is
                                // already written before the check.
                                _ExportSB.AppendLine();
                                if (_Command.IsCancel)
                                {
                                    // This only leaves the reader callback for the current batch.
                                    // The loop then stops without copying to the clipboard.
                                    return;
                                }
                                var _SublinkModel = new MMobileShortSublinks();
                                // ReaderToModel receives the same column array that built the
                                // query.
                                BMobileShortSublinks.ReaderToModel(_Reader, _SublinkModel, _SublinkSelectColumn.ToArray());
                                _SublinkModel.PName = _Reader["PName"].ToString();
                                _SublinkModel.GName = _Reader["GName"].ToString();

                                if (_Data.ReportFilter.IsShowReport)
                                {
                                    object _ResultTmp = null;
                                    _ResultTmp = _Reader["Ctr"];
                                    if (_ResultTmp != DBNull.Value)
                                    {
                                        // A DBNull report value leaves that model field
                                        // unassigned.
                                        _SublinkModel.RCtr = MyConvert.ToDouble(_ResultTmp);
                                    }

                                    _ResultTmp = _Reader["Impression"];
                                    if (_ResultTmp != DBNull.Value)
                                    {
                                        // This is an unboxing cast, so the reader must return a
                                        // boxed Int64 here. Any other numeric type throws and
                                        // the export returns false.
                                        _SublinkModel.RImpression = (Int64)(_ResultTmp);
                                    }
                                    _ResultTmp = _Reader["Click"];
                                    if (_ResultTmp != DBNull.Value)
                                    {
                                        _SublinkModel.RClick = (Int64)(_ResultTmp);
                                    }

                                    _ResultTmp = _Reader["Cpc"];
                                    if (_ResultTmp != DBNull.Value)
                                    {
                                        _SublinkModel.RCpc = MyConvert.ToDouble(_ResultTmp);
                                    }

                                    _ResultTmp = _Reader["Cost"];
                                    if (_ResultTmp != DBNull.Value)
                                    {
                                        _SublinkModel.RCost = MyConvert.ToDouble(_ResultTmp);
                                    }
                                }

                                // If ParseColumn logs an exception it returns null, so the Count
                                // below throws inside the callback. _BatchRead then stays false.
                                List<string> _Result = ParseColumn(_SublinkModel, SublinkColumn, ReportColumn);
                                for (int i = 0; i < _Result.Count; i++)
                                {
                                    _ExportSB.Append(_Result[i]);
                                    if (i != _Result.Count - 1)
                                    {
                                        _ExportSB.Append("\t");
                                    }
                                }
                                // The counter spans all batches and is reported against the
                                // selected-ID count; for example, 3 rows read out of 10 selected
                                // IDs reports 3 of 10.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                _Command.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                            _BatchRead = true;
                        });
                        // IsCancel may have been set inside the callback, and !_BatchRead covers a
                        // reader that stopped early or never ran.
                        if (_Command.IsCancel || !_BatchRead)
                        {
                            return false;
                        }
                        //切换线程,进行UI操作
                        InvokeHelper.Invoke(Application.Current, () =>
                        {
                            // Each call passes the whole accumulated text, so after the last batch
                            // the clipboard holds the header and every row.
                            Pro.Common.MyClipboard.SetDataObject(_ExportSB.ToString());
                        }, DispatcherPriority.Normal);
                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                        return false;
                    }
                }
                // Reached only when every batch succeeded; if the split yields no batches, true is
                // returned without touching the clipboard.
                return true;
            }
            catch (Exception ex)
            {
                // Setup failures, such as a title lookup that throws while the header is built,
                // are logged here and give false.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 查询结果按Column排序
        /// </summary>
        private List<string> ParseColumn(MMobileShortSublinks paramSublink,
            List<string> SublinkColumn, List<string> ReportColumn)
        {
            try
            {
                // A null model yields null, which the caller cannot iterate.
                if (paramSublink == null)
                {
                    return null;
                }
                List<string> _Result = new List<string>();
                // Cells follow the header order: ID when NeedID is set, then the sublink columns,
                // then (with the report) the date range and the report columns. For example, with
                // ID, 2 name columns, 3 basic columns and 5 report columns, 1+5+1+5 gives 12 cells
                // against 12 header titles.
                if (_Data.NeedID)
                {
                    _Result.Add(paramSublink.ID.ToString());
                }
                foreach (var column in SublinkColumn)
                {
                    _Result.Add(_referenceString.GetReference(
                        _ExportHelper.MobileShortSublinks_GetText(_Key, paramSublink, column)));
                }
                List<string> _ResultReport = new List<string>();
                if (_Data.ReportFilter.IsShowReport)
                {
                    _ResultReport.AddRange(_Result);
                    // The date-range cell comes from the filter, so it is identical on every row.
                    _ResultReport.Add(_Data.ReportFilter.GetDateRange());
                    foreach (var column in ReportColumn)
                    {
                        _ResultReport.Add(_referenceString.GetReference(
                            _ExportHelper.MobileShortSublinks_GetText(_Key, paramSublink, column)));
                    }
                }
                // With the report, the result is a copy of the base cells extended with report
                // cells; without it, the base list is returned.
                if (_Data.ReportFilter.IsShowReport)
                {
                    return _ResultReport;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                // Any exception from a text lookup is logged and gives null, which then makes the
                // batch fail in the caller.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
