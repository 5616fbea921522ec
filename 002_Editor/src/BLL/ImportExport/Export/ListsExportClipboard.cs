/*
 * Copies the selected list rows, optionally with report figures, to the clipboard as tab-separated
 * text. The constructor stores the task command, database key, selected UUIDs and export options,
 * and gets a connection for the key. ExportToClipboard writes a header row, splits the UUIDs into
 * batches and queries each batch. Each reader row becomes an MLists model, and
 * GetStringCollectionCore turns that model into cells in the same order as the header. After every
 * batch, the whole text built so far is placed on the clipboard through the application
 * dispatcher. Cancellation or a failure ends the export with false, and progress is reported once
 * per row.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Export;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Prilarix.Common;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using MyClipboard = Pro.Common.MyClipboard;

namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// 列表数据导出到剪切板
    /// </summary>
    public class ListsExportClipboard
    {
        /// <summary>
        /// Source of the cancel flag that is checked between steps and for each row, and the
        /// receiver of per-row progress reports.
        /// </summary>
        TaskCommand _TaskCommand = null;
        DBKey _DBKey = null;
        /// <summary>
        /// UUIDs to export. Their count is the progress total, and a null list fails at Count
        /// inside the outer try, so the export returns false.
        /// </summary>
        List<long> _SelectedUuid = null;
        ExportSelectModel _ExportSelectModel = null;

        /// <summary>
        /// Obtained once in the constructor and reused for every batch's command.
        /// </summary>
        DbConnection _Connection = null;

        public ListsExportClipboard(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ExportSelectModel aData)
        {
            _DBKey = aKey;
            _ExportSelectModel = aData;
            this._TaskCommand = aComm;
            this._SelectedUuid = aSelectedUuid;
            _Connection = DalFactory.DBManager.DBConn.GetConn(aKey);

            // Every cell text from GetStringCollectionCore passes through this cache, which is
            // shared by all rows and batches of this exporter.
            m_StrReference = new Editor.Domain.Common.StringCache.StringReference();
        }

        ExportHelper exportHelper = new ExportHelper();

        public bool ExportToClipboard()
        {
            try
            {
                // A cancel before any work returns false and leaves the clipboard untouched.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }

                int _TaskTotalCount = _SelectedUuid.Count;
                int _TaskCurrentCount = 0;

                // Holds the header and all rows. It is never cleared between batches, so each
                // clipboard write carries every row read so far.
                StringBuilder _ExportSB = new StringBuilder();

                //链接列表选中的列
                List<string> SublinkColumn = new List<string>() { "PName", "GName" };
                // PName and GName always lead the list columns, followed by the configured basic
                // columns. This order fixes both the header titles and each row's cells.
                SublinkColumn.AddRange(ExportColumnConfig.Lists_Basic);

                //报表列表选中的列
                List<string> ReportColumn = new List<string>();
                ReportColumn.AddRange(ExportColumnConfig.Report_Basic);

                // The header follows the order in which GetStringCollectionCore emits cells:
                // optional ID, then list columns, then the date-range label, then report columns.
                if (_ExportSelectModel.NeedID)
                {
                    _ExportSB.Append("ID");
                    _ExportSB.Append("\t");
                }
                for (int i = 0; i < SublinkColumn.Count; i++)
                {
                    _ExportSB.Append(ExportColumnSource.ListsColumn[SublinkColumn[i]].Title);
                    // No tab follows the last list title, so the report block below adds its own
                    // leading tab.
                    if (i != SublinkColumn.Count - 1)
                    {
                        _ExportSB.Append("\t");
                    }
                }
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _ExportSB.Append("\t");
                    // The title for the cell that GetStringCollectionCore fills with
                    // ReportFilter.GetDateRange().
                    _ExportSB.Append("日期段");
                    _ExportSB.Append("\t");
                    for (int j = 0; j < ReportColumn.Count; j++)
                    {
                        _ExportSB.Append(ExportColumnSource.ReportColumn[ReportColumn[j]].Title);
                        if (j != ReportColumn.Count - 1)
                        {
                            _ExportSB.Append("\t");
                        }
                    }
                }

                // A cancel during header building also returns false before any query runs.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }

                // UUID and GroupUUID are always selected, whatever columns the user picked. PName and
                // GName stay out of this list and are read from the reader by name after
                // ReaderToModel.
                List<SqlColumn> _SublinkSelectColumn = new List<SqlColumn>();
                _SublinkSelectColumn.Add(new SqlColumn { ColumnName = "UUID", TableName = JW_Lists.TableName });
                _SublinkSelectColumn.Add(new SqlColumn { ColumnName = "GroupUUID", TableName = JW_Lists.TableName });
                foreach (String selectSource in SublinkColumn)
                {
                    if ((selectSource == "PName") || (selectSource == "GName"))
                    {
                        continue;
                    }
                    else
                    {
                        _SublinkSelectColumn.Add(new SqlColumn { ColumnName = selectSource, TableName = JW_Lists.TableName });
                    }
                }

                // Each batch of UUIDs gets its own query, and the batch size comes from
                // EditorConfig.TaskCount.
                List<List<long>> _Splits = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
                foreach (List<long> lists in _Splits)
                {
                    try
                    {
                        List<SqlWhere> _SqlWhere = new List<SqlWhere>();

                        // Restricts this batch's query to its own UUIDs.
                        SqlWhere _SqlWhereItem = DalFactory.EditorDB.Lists.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", lists);
                        _SqlWhere.Add(_SqlWhereItem);

                        DbCommand command = null;
                        // With reports shown, the full command also takes the filter's start date,
                        // end date and device type, and the report alias columns are read from its
                        // rows. Otherwise the union command is used, and only list columns are
                        // read.
                        if (_ExportSelectModel.ReportFilter.IsShowReport)
                        {
                            command = DalFactory.EditorDB.Lists.GetSelectFullCommand(_Connection, this._ExportSelectModel.ReportFilter.StartDate, this._ExportSelectModel.ReportFilter.EndDate, this._ExportSelectModel.ReportFilter.DeviceType, _SqlWhere, null, null, _SublinkSelectColumn.ToArray());
                        }
                        else
                        {
                            command = DalFactory.EditorDB.Lists.GetSelectUnionCommand(_Connection, _SqlWhere, null, null, _SublinkSelectColumn.ToArray());
                        }

                        // GetDataReader only logs a failing query or row, so a batch whose reader
                        // did not run to its end makes the export return false.
                        bool _BatchRead = false;
                        EditorDB.BLists.GetDataReader(command, delegate (DbDataReader _Reader)
                        {
                            while (_Reader.Read())
                            {
                                // Every row starts with a line break, so the header stays the
                                // first line and the text ends without a trailing newline.
                                _ExportSB.AppendLine();

                                // A cancel leaves the delegate before _BatchRead is set, so the
                                // export returns false. The line break just appended stays in the
                                // builder.
                                if (_TaskCommand.IsCancel)
                                {
                                    return;
                                }


                                MLists _MLists = new MLists();
                                // Fills the model from the selected columns only. PName and GName
                                // are then read by name because they were left out of that list.
                                EditorDB.BLists.ReaderToModel(_Reader, _MLists, _SublinkSelectColumn.ToArray());
                                _MLists.PName = _Reader["PName"].ToString();
                                _MLists.GName = _Reader["GName"].ToString();

                                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                                {
                                    object value = null;
                                    // When a report column is DBNull, the model keeps its default
                                    // value for that figure.
                                    value = _Reader[EditorDB.DReportAlias.RCtr];
                                    if (value != DBNull.Value)
                                    {
                                        _MLists.RCtr = MyConvert.ToDouble(value);
                                    }

                                    value = _Reader[EditorDB.DReportAlias.RImpression];
                                    if (value != DBNull.Value)
                                    {
                                        // A direct cast only works if the provider boxes the value
                                        // as Int64; a boxed Int32 or decimal would throw and the
                                        // export returns false.
                                        _MLists.RImpression = (long)value;
                                    }

                                    value = _Reader[EditorDB.DReportAlias.RClick];
                                    if (value != DBNull.Value)
                                    {
                                        _MLists.RClick = (long)value;
                                    }

                                    value = _Reader[EditorDB.DReportAlias.RCpc];
                                    if (value != DBNull.Value)
                                    {
                                        _MLists.RCpc = MyConvert.ToDouble(value);
                                    }

                                    value = _Reader[EditorDB.DReportAlias.RCost];
                                    if (value != DBNull.Value)
                                    {
                                        _MLists.RCost = MyConvert.ToDouble(value);
                                    }

                                }


                                // cur holds one cell per header column. A null result from a
                                // failing model throws at cur.Count, which counts as a failing
                                // row, so the batch is not marked as read.
                                List<string> cur = GetStringCollectionCore(_MLists, SublinkColumn, ReportColumn);
                                for (int i = 0; i < cur.Count; i++)
                                {
                                    _ExportSB.Append(cur[i]);
                                    if (i != cur.Count - 1)
                                    {
                                        _ExportSB.Append("\t");
                                    }
                                }

                                // The counter runs across all batches, so progress moves from zero
                                // to the full selection count rather than restarting per batch.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                _TaskCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                            // Reached only when the reader is exhausted without a cancel or an
                            // exception inside the loop.
                            _BatchRead = true;
                        }
                                    );
                        if (!_BatchRead)
                        {
                            return false;
                        }

                        // The clipboard is written through the application dispatcher at Normal
                        // priority. Because it is rewritten after each batch with the cumulative
                        // text, a later failing batch returns false but leaves the earlier
                        // batches' rows on the clipboard.
                        InvokeHelper.Invoke(Application.Current, delegate
                        {
                            MyClipboard.SetDataObject(_ExportSB.ToString());

                        },
                                    DispatcherPriority.Normal
                                    );
                    }
                    catch (Exception exc)
                    {
                        // A failing batch is logged and the export returns false.
                        LogContext.GetLogger().Print.Error(exc);
                        return false;
                    }

                }

                // True only after every batch has been read and copied.
                return true;
            }
            catch (Exception exc)
            {
                // Catches failures outside the batch loop, such as header building or batch
                // splitting, logs them and returns false.
                LogContext.GetLogger().Print.Error(exc);
                return false;
            }
        }

        private Editor.Domain.Common.StringCache.StringReference m_StrReference = null;

        /// <summary>
        /// Builds one row's cells in header order. It starts with the optional ID, then adds the
        /// text that exportHelper.Lists_GetText gives for each list column, passed through
        /// m_StrReference. With reports shown, it copies those cells into a second list and appends
        /// the filter's date range and each report column's text. It returns null for a null model,
        /// or after logging an exception.
        /// </summary>
        private List<string> GetStringCollectionCore(MLists aModel, List<string> SublinkColumn, List<string> ReportColumn)
        {
            try
            {
                if (aModel == null)
                {
                    return null;
                }

                List<string> _sublinkOut = new List<string>();
                if (this._ExportSelectModel.NeedID)
                {
                    _sublinkOut.Add(aModel.ID.ToString());
                }
                foreach (string column in SublinkColumn)
                {
                    _sublinkOut.Add(m_StrReference.GetReference(exportHelper.Lists_GetText(_DBKey, aModel, column)));
                }

                List<string> _reportOut = new List<string>();
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    // The report row repeats the list cells first, so its layout matches the
                    // header's order: list titles, date-range label, report titles.
                    _reportOut.AddRange(_sublinkOut);
                    _reportOut.Add(_ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (string column in ReportColumn)
                    {
                        _reportOut.Add(m_StrReference.GetReference(exportHelper.Lists_GetText(_DBKey, aModel, column)));
                    }
                }

                // Only one of the two lists is returned. When reports are off, _reportOut stays
                // empty and is dropped.
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    return _reportOut;
                }
                else
                {
                    return _sublinkOut;
                }
            }
            catch (Exception exc)
            {
                LogContext.GetLogger().Print.Error(exc);
                return null;
            }
        }
    }

}
