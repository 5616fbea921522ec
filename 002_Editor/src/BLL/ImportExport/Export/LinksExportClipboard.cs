/*
 * Builds a tab-separated text table of the selected links and puts it on the clipboard, optionally
 * with report figures for a date range. The constructor captures the selection, the export options
 * and a database connection, and ExportToClipboard uses them in order. It first writes one header
 * line, then queries the selected UUIDs in batches. Each row read becomes an MLinks model, which
 * ToStringCollections turns into cell strings in the same column order as the header. The task
 * command's cancel flag is checked throughout, and progress is reported per row.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Editor.Domain.EditorDB;
using Editor.Domain.Config;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using Editor.BLL.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Pro.Common;
using Editor.Domain.Common.Export;
using System.Windows;
using System.Windows.Threading;
using System.Data.Common;
using App.Logging;

namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// 友链剪切板导出
    /// </summary>
    public class LinksExportClipboard
    {
        public LinksExportClipboard(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ExportSelectModel aData)
        {
            _Helper = new ExportHelper();
            _Key = aKey;
            _ExportSelectModel = aData;
            _TaskCommand = aComm;
            _SelectUuidCollections = aSelectedUuid;

            // The connection is looked up once for aKey here and reused by every batch command
            // that ExportToClipboard builds.
            _DbConnection = DalFactory.DBManager.DBConn.GetConn(aKey);

            // Every cell text produced in ToStringCollections passes through this one instance,
            // shared by all rows of an export.
            _StringRef = new Domain.Common.StringCache.StringReference();
        }
        private TaskCommand _TaskCommand;
        private DBKey _Key;
        private List<long> _SelectUuidCollections;
        private ExportSelectModel _ExportSelectModel;
        private DbConnection _DbConnection;
        private ExportHelper _Helper;

        private Domain.Common.StringCache.StringReference _StringRef;

        /// <summary>
        /// Returns true only after every batch has been read and copied to the clipboard.
        /// Cancellation, a batch whose reader stops early, or any exception returns false.
        /// </summary>
        public bool ExportToClipboard()
        {
            try
            {
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }

                // The progress total is the number of selected IDs, while the current count is
                // incremented once per row read across all batches.
                int _TaskTotalCount = _SelectUuidCollections.Count;
                int _TaskCurrentCount = 0;

                //基础默认需要选中的列
                List<string> SublinkColumn = new List<string>() { "PName", "GName" };

                // This order of PName, GName, then Links_Basic drives the header titles, the cell
                // order in ToStringCollections and, minus the first two, the select list.
                SublinkColumn.AddRange(ExportColumnConfig.Links_Basic);

                //报表需要导出列
                List<string> ReportColumn = new List<string>();
                ReportColumn.AddRange(ExportColumnConfig.Report_Basic);

                StringBuilder _ExportSB = new StringBuilder();

                //添加表头
                if (_ExportSelectModel.NeedID)
                {
                    _ExportSB.Append("ID");

                    _ExportSB.Append("\t");
                }

                // For example, with NeedID set, three Links_Basic columns and five Report_Basic
                // columns, the header has ID plus five link titles, then 报表, then five report
                // titles. That is twelve cells joined by eleven tabs.
                for (int i = 0; i < SublinkColumn.Count; i++)
                {
                    string key = SublinkColumn[i];
                    _ExportSB.Append(ExportColumnSource.LinksColumn[key].Title);

                    if (i != SublinkColumn.Count - 1)
                    {
                        _ExportSB.Append("\t");
                    }
                }

                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    // The 报表 header cell sits over the date-range text that ToStringCollections
                    // inserts between the link cells and the report cells of each row.
                    _ExportSB.Append("\t");
                    _ExportSB.Append("报表");
                    _ExportSB.Append("\t");

                    for (int i = 0; i < ReportColumn.Count; i++)
                    {
                        string key = ReportColumn[i];
                        _ExportSB.Append(ExportColumnSource.ReportColumn[key].Title);

                        if (i != ReportColumn.Count - 1)
                        {
                            _ExportSB.Append("\t");
                        }
                    }
                }
                // A second cancel check, made after the header is built and before any query runs.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }

                List<SqlColumn> _SublinkSelectColumn = new List<SqlColumn>();
                // UUID and GroupUUID are always selected first. PName and GName are skipped below
                // because they are read by name from the reader rather than mapped as link
                // columns.
                _SublinkSelectColumn.Add(new SqlColumn() { ColumnName = "UUID", TableName = JW_Links.TableName });
                _SublinkSelectColumn.Add(new SqlColumn() { ColumnName = "GroupUUID", TableName = JW_Links.TableName });

                foreach (string item in SublinkColumn)
                {
                    if (item == "PName" || item == "GName")
                    {
                        continue;
                    }
                    _SublinkSelectColumn.Add(new SqlColumn() { ColumnName = item, TableName = JW_Links.TableName });
                }

                // Each batch of IDs is a separate query; if a batch throws, it is logged below and
                // the export returns false.
                foreach (List<long> ids in TaskSplitHelper<long>.SplitCollectionsByPer(_SelectUuidCollections, EditorConfig.TaskCount))
                {
                    try
                    {
                        List<SqlWhere> _Wheres = new List<SqlWhere>();

                        // Restricts each query to the UUIDs of the current batch only.
                        SqlWhere _Where = DalFactory.EditorDB.Links.GetWhereContain(ESqlConnectionSign.And, "UUID", ids);

                        _Wheres.Add(_Where);

                        DbCommand _Command = null;

                        // The report command additionally takes the filter's start date, end date
                        // and device type. It must return the report alias columns read further
                        // down.
                        if (_ExportSelectModel.ReportFilter.IsShowReport)
                        {
                            _Command = DalFactory.EditorDB.Links.GetSelectFullCommand(_DbConnection
                                                        , _ExportSelectModel.ReportFilter.StartDate
                                                        , _ExportSelectModel.ReportFilter.EndDate
                                                        , _ExportSelectModel.ReportFilter.DeviceType, _Wheres, null, null, _SublinkSelectColumn.ToArray());
                        }
                        else
                        {
                            _Command = DalFactory.EditorDB.Links.GetSelectUnionCommand(_DbConnection, _Wheres
                                                , null, null, _SublinkSelectColumn.ToArray());
                        }

                        // GetDataReader only logs a failing query or row, so a batch whose reader
                        // did not run to its end makes the export return false.
                        bool _BatchRead = false;
                        BLinks.GetDataReader(_Command, (_Reader) =>
                        {
                            while (_Reader.Read())
                            {
                                // The newline is written before each row, so the header ends the
                                // first line and the text has no trailing newline.
                                _ExportSB.AppendLine();
                                if (_TaskCommand.IsCancel)
                                {
                                    // This leaves the reader callback before its end, so the
                                    // export returns false without setting the clipboard.
                                    return;
                                }
                                MLinks _Model = new MLinks();
                                BLinks.ReaderToModel(_Reader, _Model, _SublinkSelectColumn.ToArray());

                                // PName and GName are not in _SublinkSelectColumn, so
                                // ReaderToModel does not fill them. They are copied from the
                                // reader's own columns here.
                                _Model.PName = _Reader["PName"].ToString();
                                _Model.GName = _Reader["GName"].ToString();

                                if (_ExportSelectModel.ReportFilter.IsShowReport)
                                {
                                    object _Value = null;
                                    _Value = _Reader[EditorDB.DReportAlias.RCtr];
                                    if (_Value != DBNull.Value)
                                    {
                                        _Model.RCtr = MyConvert.ToDouble(_Value);
                                    }
                                    _Value = _Reader[EditorDB.DReportAlias.RImpression];
                                    if (_Value != DBNull.Value)
                                    {
                                        // A direct unboxing cast: it succeeds only when the value
                                        // is boxed as Int64. Any other type throws, and the
                                        // export returns false.
                                        _Model.RImpression = (long)_Value;
                                    }
                                    _Value = _Reader[EditorDB.DReportAlias.RClick];
                                    if (_Value != DBNull.Value)
                                    {
                                        _Model.RClick = (long)_Value;
                                    }
                                    _Value = _Reader[EditorDB.DReportAlias.RCpc];
                                    if (_Value != DBNull.Value)
                                    {
                                        _Model.RCpc = MyConvert.ToDouble(_Value);
                                    }
                                    _Value = _Reader[EditorDB.DReportAlias.RCost];
                                    if (_Value != DBNull.Value)
                                    {
                                        _Model.RCost = MyConvert.ToDouble(_Value);
                                    }
                                }

                                // The returned cells line up with the header: an optional ID, the
                                // link cells, then the date range and report cells when the report
                                // is shown.
                                List<string> _ExportValue = ToStringCollections(_Model, SublinkColumn, ReportColumn);

                                for (int i = 0; i < _ExportValue.Count; i++)
                                {
                                    _ExportSB.Append(_ExportValue[i]);
                                    if (i != _ExportValue.Count - 1)
                                    {
                                        _ExportSB.Append("\t");
                                    }

                                }
                                // The count is passed by reference, so _TaskCurrentCount keeps
                                // growing across batches for ReportValue.
                                MyTools.CountIncrement(ref _TaskCurrentCount);

                                _TaskCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                            _BatchRead = true;
                        });
                        if (!_BatchRead)
                        {
                            return false;
                        }
                        // The clipboard is set through Application.Current's dispatcher after
                        // every batch, each time with all text accumulated so far. If a later
                        // batch fails, the clipboard keeps the text of the batches that were
                        // already done.
                        InvokeHelper.Invoke(Application.Current, () =>
                        {
                            MyClipboard.SetDataObject(_ExportSB.ToString());
                        }, DispatcherPriority.Normal);
                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                        return false;
                    }
                }


                // True is returned once every batch was read to its end.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Turns one model into its row cells by looking up each column key through the export
        /// helper for _Key. Report keys use the same Links_GetText lookup as link keys.
        /// </summary>
        private List<string> ToStringCollections(MLinks _Model, List<string> SublinkColumn, List<string> _ReportColumn)
        {
            try
            {
                // ExportToClipboard always passes a freshly created model, so this path returns
                // null only for other callers.
                if (_Model == null)
                {
                    return null;
                }
                List<string> _SublinkText = new List<string>();
                if (_ExportSelectModel.NeedID)
                {
                    _SublinkText.Add(_Model.ID.ToString());
                }
                foreach (string item in SublinkColumn)
                {
                    _SublinkText.Add(_StringRef.GetReference(_Helper.Links_GetText(_Key, _Model, item)));
                }

                List<string> _TotalText = new List<string>();
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _TotalText.AddRange(_SublinkText);

                    // Fills the cell under the 报表 header, so link cells and report cells stay
                    // aligned with the header.
                    _TotalText.Add(_ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (string item in _ReportColumn)
                    {
                        _TotalText.Add(_StringRef.GetReference(_Helper.Links_GetText(_Key, _Model, item)));
                    }
                }
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    return _TotalText;
                }
                else
                {
                    return _SublinkText;
                }
            }
            catch (Exception ex)
            {
                // A null result makes the caller's loop over _ExportValue throw inside the reader
                // callback. _BatchRead is then never set, and the export returns false.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }

}
