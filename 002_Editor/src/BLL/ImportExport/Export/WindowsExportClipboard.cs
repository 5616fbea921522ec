/*
 * Copies the selected windows rows to the clipboard as tab-separated text with a title row,
 * optionally adding report statistics over a date range. ExportToClipboard builds the titles from
 * the configured column lists and then the list of columns to select. It then queries the selected
 * ids in batches, turns each row into an MWindows model, formats it with CreateDataString and
 * appends it to one shared StringBuilder. After each batch, all text gathered so far is put on the
 * clipboard through the application dispatcher. A cancel or any failure makes it return false.
 */
using Pro.Common;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Export;
using Editor.Domain.Common.StringCache;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using App.Logging;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Windows;
using System.Windows.Threading;

namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// windows导出到剪切板
    /// </summary>
    public class WindowsExportClipboard
    {
        private readonly TaskCommand _TaskCommand;
        private readonly DBKey _DBKey;
        /// <summary>
        /// Ids matched against the Pid column of the windows table; their count is the progress
        /// total.
        /// </summary>
        private readonly List<long> _SelectedUuid;
        private readonly ExportSelectModel _ExportSelectModel;
        private readonly DbConnection _DbConnection;
        /// <summary>
        /// Turns one model field, chosen by column name, into display text for both the sublink and
        /// the report columns.
        /// </summary>
        private readonly ExportHelper _Helper;

        /// <summary>
        /// Every cell text passes through its GetReference before it is added to a row.
        /// </summary>
        private StringReference _StringReference;
        /// <summary>
        /// 导出windowstoclipboard
        /// </summary>
        public WindowsExportClipboard(TaskCommand aComm, DBKey aKey,
            List<long> aSelectedUuid, ExportSelectModel aData)
        {
            _Helper = new ExportHelper();
            _DBKey = aKey;
            _ExportSelectModel = aData;
            _TaskCommand = aComm;
            _SelectedUuid = aSelectedUuid;
            // One connection is taken from the key when the exporter is built and is shared by
            // every batch command.
            _DbConnection = DalFactory.DBManager.DBConn.GetConn(aKey);
            _StringReference = new StringReference();
        }

        /// <summary>
        /// 开始导出数据到剪切板
        /// </summary>
        public bool ExportToClipboard()
        {
            try
            {

                if (_TaskCommand.IsCancel)
                {
                    return false;
                }

                var _TaskTotalCount = _SelectedUuid.Count; //总数
                var _TaskCurrentCount = 0;

                //列名
                var _ExportSB = new StringBuilder();
                // This order (PName, GName, then Windows_Basic) drives the title row, the selected
                // columns and the cell order in CreateDataString, so all three stay aligned only
                // while they use this same list.
                var SublinkColumn = new List<string>();
                SublinkColumn.Add("PName");
                SublinkColumn.Add("GName");
                SublinkColumn.AddRange(ExportColumnConfig.Windows_Basic);
                var ReportColumn = new List<string>();
                ReportColumn.AddRange(ExportColumnConfig.Report_Basic);

                // The ID title comes first only when NeedID is set, because CreateDataString then
                // puts the model ID as the first cell.
                if (_ExportSelectModel.NeedID)
                {
                    _ExportSB.Append("ID");
                    _ExportSB.Append("\t");
                }
                for (var i = 0; i < SublinkColumn.Count; i++)
                {
                    _ExportSB.Append(ExportColumnSource.WindowsColumn[SublinkColumn[i]].Title);
                    if (i != (SublinkColumn.Count - 1))
                    {
                        _ExportSB.Append("\t");
                    }
                }

                // The leading tab separates the report block from the last sublink title. The date
                // title matches the date-range cell that CreateDataString inserts before the
                // report values.
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _ExportSB.Append("\t");
                    _ExportSB.Append("日期");
                    _ExportSB.Append("\t");
                    for (var i = 0; i < ReportColumn.Count; i++)
                    {
                        _ExportSB.Append(ExportColumnSource.ReportColumn[ReportColumn[i]].Title);
                        if (i != (ReportColumn.Count - 1))
                        {
                            _ExportSB.Append("\t");
                        }
                    }
                }

                if (_TaskCommand.IsCancel)
                {
                    return false;
                }

                // Pid and Gid are always selected. PName and GName are skipped here because they
                // are read from the reader by name after ReaderToModel.
                var _SublinkSelectColumn = new List<SqlColumn>();
                _SublinkSelectColumn.Add(new SqlColumn
                {
                    ColumnName = "Pid",
                    TableName = JW_Windows.TableName
                });
                _SublinkSelectColumn.Add(new SqlColumn
                {
                    ColumnName = "Gid",
                    TableName = JW_Windows.TableName
                });
                foreach (var item in SublinkColumn)
                {
                    if (item != "PName" && item != "GName")
                    {
                        _SublinkSelectColumn.Add(new SqlColumn
                        {
                            ColumnName = item,
                            TableName = JW_Windows.TableName
                        });
                    }
                }

                // The ids are queried in groups of up to EditorConfig.TaskCount, as split by
                // TaskSplitHelper. With an empty selection no batch runs.
                foreach (var splitlist in TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount))
                {
                    try
                    {
                        var wheres =
                          new List<SqlWhere>();
                        // Limits the query to rows whose Pid is in the current batch.
                        var where0 = DalFactory.EditorDB.Windows.GetWhereContain(
                            ESqlConnectionSign.And, "Pid", splitlist);
                        wheres.Add(where0);

                        DbCommand command = null;
                        // With reports shown, the full command also takes the filter's start date,
                        // end date and device type. Otherwise the union command selects only the
                        // windows columns.
                        if (_ExportSelectModel.ReportFilter.IsShowReport)
                        {
                            command = DalFactory.EditorDB.Windows.GetSelectFullCommand(
                                 _DbConnection,
                                 _ExportSelectModel.ReportFilter.StartDate,
                                 _ExportSelectModel.ReportFilter.EndDate,
                                 _ExportSelectModel.ReportFilter.DeviceType,
                                 wheres, null, null, _SublinkSelectColumn.ToArray());
                        }
                        else
                        {
                            command = DalFactory.EditorDB.Windows.GetSelectUnionCommand(_DbConnection,
                                wheres, null, null, _SublinkSelectColumn.ToArray());
                        }

                        // GetDataReader only logs a failing query or row, so a batch whose reader
                        // did not run to its end makes the export return false.
                        bool _BatchRead = false;
                        EditorDB.BWindows.GetDataReader(command, _Reader =>
                         {
                             while (_Reader.Read())
                             {
                                 // The new line comes before each row, so the title row is ended
                                 // and the text has no trailing line break after the last row.
                                 _ExportSB.AppendLine();
                                 if (_TaskCommand.IsCancel)
                                 {
                                     // This leaves the reader callback before its end, so the
                                     // export returns false without setting the clipboard.
                                     return;
                                 }

                                 var model = new MWindows();
                                 // ReaderToModel fills only the selected columns. The query must
                                 // also return PName and GName, since they are read by name here.
                                 EditorDB.BWindows.ReaderToModel(_Reader, model, _SublinkSelectColumn.ToArray());
                                 model.PName = _Reader["PName"].ToString();
                                 model.GName = _Reader["GName"].ToString();

                                 if (_ExportSelectModel.ReportFilter.IsShowReport)
                                 {
                                     // A DBNull report value leaves the model field at its
                                     // default. RImpression and RClick are unboxed directly to
                                     // long, so any other stored type throws and fails the batch.
                                     var temp = default(object);
                                     temp = _Reader["RCtr"];
                                     if (temp != DBNull.Value)
                                     {
                                         model.RCtr = MyConvert.ToDouble(temp);
                                     }
                                     temp = _Reader["RImpression"];
                                     if (temp != DBNull.Value)
                                     {
                                         model.RImpression = (long)temp;
                                     }
                                     temp = _Reader["RClick"];
                                     if (temp != DBNull.Value)
                                     {
                                         model.RClick = (long)temp;
                                     }
                                     temp = _Reader["RCpc"];
                                     if (temp != DBNull.Value)
                                     {
                                         model.RCpc = MyConvert.ToDouble(temp);
                                     }
                                     temp = _Reader["RCost"];
                                     if (temp != DBNull.Value)
                                     {
                                         model.RCost = MyConvert.ToDouble(temp);
                                     }
                                 }
                                 // CreateDataString returns null on failure. Reading Count then
                                 // throws, and the batch catch logs it and returns false.
                                 var _ListString = CreateDataString(model,
                                    SublinkColumn, ReportColumn);

                                 for (var i = 0; i < _ListString.Count; i++)
                                 {
                                     _ExportSB.Append(_ListString[i]);
                                     if (i != (_ListString.Count - 1))
                                     {
                                         _ExportSB.Append("\t");
                                     }
                                 }

                                 // Progress counts rows read so far across all batches against the
                                 // number of selected ids.
                                 MyTools.CountIncrement(ref _TaskCurrentCount);
                                 _TaskCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                             }
                             _BatchRead = true;
                         });
                        // A batch whose reader did not reach its end stops the export before the
                        // clipboard is set for that batch.
                        if (!_BatchRead)
                        {
                            return false;
                        }

                        // The clipboard is set after every batch with the whole text so far, so
                        // the last batch leaves the complete export. The call goes through
                        // Application.Current's dispatcher because WPF clipboard access must run
                        // on the UI thread.
                        InvokeHelper.Invoke(Application.Current, () =>
                         {
                             MyClipboard.SetDataObject(_ExportSB.ToString());
                         }, DispatcherPriority.Normal);
                    }
                    catch (Exception ex)
                    {
                        // A failure in any batch stops the export. The clipboard may still hold
                        // the text from earlier batches.
                        LogContext.GetLogger().Print.Error(ex);
                        return false;
                    }

                }

                // Reached only after every batch has been read and copied.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        //拼接字符串列表
        private List<string> CreateDataString(MWindows aModel,
            List<string> aSublinkColumn, List<string> aReportColumn)
        {
            try
            {

                // A null model gives null, which the caller does not check.
                if (aModel == null)
                {
                    return null;
                }

                // Cells come in title order: the ID when NeedID is set, then one text per sublink
                // column.
                var _ListString = new List<string>();
                if (_ExportSelectModel.NeedID)
                {
                    _ListString.Add(aModel.ID.ToString());
                }
                foreach (var item in aSublinkColumn)
                {
                    _ListString.Add(_StringReference.GetReference(_Helper.Windows_GetText(_DBKey, aModel, item)));
                }

                var _ReportList = new List<string>();
                // With reports shown, the row repeats the sublink cells, adds the filter's date
                // range and then one cell per report column. For example, with NeedID, PName,
                // GName, one basic column and two report columns, the row has 1 + 3 + 1 + 2 = 7
                // cells, joined by 6 tabs.
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _ReportList.AddRange(_ListString);
                    _ReportList.Add(_ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var item in aReportColumn)
                    {
                        _ReportList.Add(_StringReference.GetReference(_Helper.Windows_GetText(_DBKey, aModel, item)));
                    }
                }

                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    return _ReportList;
                }

                return _ListString;
            }
            catch (Exception ex)
            {
                // Any failure while formatting is logged, and null is returned for the whole row.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
