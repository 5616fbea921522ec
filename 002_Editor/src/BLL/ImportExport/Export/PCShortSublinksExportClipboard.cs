/*
 * Copies the selected PC short sublink records to the clipboard as tab-separated text: one header
 * line, then one line per database row. The constructor keeps the task command, database key,
 * selected IDs and export options, and it gets a connection. ExportToClipboard builds the header
 * and the list of select columns, then runs one query per batch of IDs and reads each row into a
 * model. GetExportDataPCShortSublinks turns one model into its cell texts in the same order the
 * header uses, so headers and cells line up. The task command is polled for cancellation and given
 * progress after each row; cancellation or a caught failure makes the export return false.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Export;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Editor.BLL.ImportExport.Export
{
    public class PCShortSublinksExportClipboard
    {
        /// <summary>
        /// 任务控制指令
        /// </summary>
        private TaskCommand _TaskCommand = null;
        /// <summary>
        /// 数据库Key
        /// </summary>
        private DBKey _DBKey = null;
        /// <summary>
        /// 需要导出的关键词的ID
        /// </summary>
        private List<long> _SelectedIDs = null;
        /// <summary>
        /// 导出选项的数据
        /// </summary>
        private ExportSelectModel _ExportData = null;
        /// <summary>
        /// 数据库连接
        /// </summary>
        private DbConnection _Conn = null;
        /// <summary>
        /// 导出帮助类
        /// </summary>
        private ExportHelper exportHelper = null;
        /// <summary>
        /// 字符串引用对象
        /// </summary>
        private Domain.Common.StringCache.StringReference _StringReference = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PCShortSublinksExportClipboard(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ExportSelectModel aData)
        {
            exportHelper = new ExportHelper();
            _DBKey = aKey;
            _ExportData = aData;
            _TaskCommand = aComm;
            _SelectedIDs = aSelectedUuid;
            // The connection is fetched once here and passed to the command of every batch that
            // ExportToClipboard builds.
            _Conn = DalFactory.DBManager.DBConn.GetConn(aKey);
            _StringReference = new Domain.Common.StringCache.StringReference();
        }

        /// <summary>
        /// 执行导出
        /// </summary>
        public bool ExportToClipboard()
        {
            try
            {
                // A task that is already cancelled returns false before any work, leaving the
                // clipboard untouched.
                if (_TaskCommand.IsCancel == true)
                {
                    return false;
                }

                // The progress total is the number of selected IDs, but the counter advances once
                // per row read, so the two agree only when each ID yields exactly one row.
                int _TaskTotalCount = _SelectedIDs.Count;
                int _TaskCurrentCount = 0;
                StringBuilder _ExportSB = new StringBuilder();

                List<string> SublinkColumn = new List<string>()
                {
                    nameof(MPCShortSublinks.PName),
                    nameof(MPCShortSublinks.GName),
                };
                // PName and GName lead the list, so they are the first cells after the optional
                // ID. The same list drives the header titles and each row's cells, which keeps
                // them in the same order.
                SublinkColumn.AddRange(ExportColumnConfig.PCShortSublinks_Basic);

                List<string> ReportColumn = new List<string>();
                ReportColumn.AddRange(ExportColumnConfig.Report_Basic);

                //处理标题
                if (_ExportData.NeedID == true)
                {
                    // The tab after the ID title is always written because at least the PName and
                    // GName titles follow it.
                    _ExportSB.Append("ID");
                    _ExportSB.Append("\t");
                }
                for (int i = 0; i < SublinkColumn.Count; i++)
                {
                    _ExportSB.Append(ExportColumnSource.PCShortSublinksColumn[SublinkColumn[i]].Title);
                    // Tabs go only between titles. For example, four titles get three tabs and no
                    // trailing one.
                    if (i != SublinkColumn.Count - 1)
                    {
                        _ExportSB.Append("\t");
                    }
                }
                if (_ExportData.ReportFilter.IsShowReport == true)
                {
                    // The report part opens with a separator tab. The 报表数据 title heads the date
                    // range cell that GetExportDataPCShortSublinks inserts before the report
                    // figures. With NeedID set, two basic columns and three report columns, the
                    // header has 5 + 1 + 3 = 9 cells.
                    _ExportSB.Append("\t");
                    _ExportSB.Append("报表数据");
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
                // Cancellation is checked again before any query runs, and returning here also
                // leaves the clipboard unset.
                if (_TaskCommand.IsCancel == true)
                {
                    return false;
                }

                #region 准备查询字段
                //读取PC短链的基本数据
                List<SqlColumn> _SublinkSelectColumn = new List<SqlColumn>();
                // UUID and GroupUUID are always selected, ahead of the configured export columns.
                _SublinkSelectColumn.Add(new SqlColumn()
                {
                    ColumnName = nameof(MPCShortSublinks.UUID),
                    TableName = JW_PCShortSublinks.TableName,
                });
                _SublinkSelectColumn.Add(new SqlColumn()
                {
                    ColumnName = nameof(MPCShortSublinks.GroupUUID),
                    TableName = JW_PCShortSublinks.TableName,
                });
                foreach (string item in SublinkColumn)
                {
                    // PName and GName are kept out of the table's select columns and are read from
                    // the reader by name on each row instead. The query built below must therefore
                    // return columns with those names.
                    if (item == nameof(MPCShortSublinks.PName) || item == nameof(MPCShortSublinks.GName))
                    {
                        continue;
                    }
                    _SublinkSelectColumn.Add(new SqlColumn()
                    {
                        ColumnName = item,
                        TableName = JW_PCShortSublinks.TableName,
                    });
                }
                #endregion 准备查询字段

                #region 执行查询
                //对当前选择的站点进行分割
                List<List<long>> _Sublist = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedIDs, EditorConfig.TaskCount);
                // The selected IDs are split into sublists using EditorConfig.TaskCount, and each
                // sublist becomes one query. If the split yields no sublists, the loop is skipped
                // and the method returns true without touching the clipboard.
                foreach (List<long> item in _Sublist)
                {
                    try
                    {
                        //筛选条件
                        List<SqlWhere> _SqlWhere = new List<SqlWhere>();

                        // This filter limits the rows to those whose UUID is in the current batch.
                        SqlWhere parentWhere = DalFactory.EditorDB.PCShortSublinks.GetWhereContain(
                            ESqlConnectionSign.And,
                            nameof(MPCShortSublinks.UUID), item);
                        _SqlWhere.Add(parentWhere);

                        DbCommand cmd = null;
                        // When the report is shown, the full command gets the report filter's
                        // start date, end date and device type, so the report aliases read below
                        // are present. Otherwise the union command is used and the report fields
                        // are never read.
                        if (_ExportData.ReportFilter.IsShowReport == true)
                        {
                            cmd = DalFactory.EditorDB.PCShortSublinks.GetSelectFullCommand(
                                _Conn,
                                _ExportData.ReportFilter.StartDate,
                                _ExportData.ReportFilter.EndDate,
                                _ExportData.ReportFilter.DeviceType,
                                _SqlWhere,
                                null,
                                null,
                                _SublinkSelectColumn.ToArray());
                        }
                        else
                        {
                            cmd = DalFactory.EditorDB.PCShortSublinks.GetSelectUnionCommand(_Conn, _SqlWhere, null, null, _SublinkSelectColumn.ToArray());
                        }
                        // GetDataReader only logs a failing query or row, so a batch whose reader
                        // did not run to its end makes the method return false.
                        bool _BatchRead = false;
                        BPCShortSublinks.GetDataReader(
                        cmd, (DbDataReader _Reader) =>
                        {
                            //循环处理读取的数据
                            //由于关键词不多 这样可以达到 类似生产消费的多线程 否则得把所有数据读取到内存中然后再循环读取
                            while (_Reader.Read())
                            {
                                // The line break is written before each row, so the header ends
                                // the first line and the text ends without a trailing newline.
                                _ExportSB.AppendLine();
                                if (_TaskCommand.IsCancel == true)
                                {
                                    // This leaves the reader callback before its end, so the
                                    // export returns false without setting the clipboard.
                                    return;
                                }
                                MPCShortSublinks model = new MPCShortSublinks();
                                BPCShortSublinks.ReaderToModel(_Reader, model, _SublinkSelectColumn.ToArray());
                                // A DBNull value here becomes an empty string through ToString.
                                model.PName = _Reader[nameof(MPCShortSublinks.PName)].ToString();
                                model.GName = _Reader[nameof(MPCShortSublinks.GName)].ToString();
                                //报表数据表需要额外赋值
                                if (_ExportData.ReportFilter.IsShowReport == true)
                                {
                                    object TempObj = null;
                                    TempObj = _Reader[Editor.BLL.EditorDB.DReportAlias.RCtr];
                                    // A report field that comes back as DBNull keeps the model's
                                    // default value.
                                    if (TempObj != DBNull.Value)
                                    {
                                        model.RCtr = MyConvert.ToDouble(TempObj);
                                    }
                                    TempObj = _Reader[Editor.BLL.EditorDB.DReportAlias.RImpression];
                                    if (TempObj != DBNull.Value)
                                    {
                                        // Direct unboxing works only if the reader returns a boxed
                                        // long; any other numeric type throws
                                        // InvalidCastException, and the export returns false.
                                        // The double figures go through MyConvert instead.
                                        model.RImpression = (long)TempObj;
                                    }
                                    TempObj = _Reader[Editor.BLL.EditorDB.DReportAlias.RClick];
                                    if (TempObj != DBNull.Value)
                                    {
                                        model.RClick = (long)TempObj;
                                    }
                                    TempObj = _Reader[Editor.BLL.EditorDB.DReportAlias.RCpc];
                                    if (TempObj != DBNull.Value)
                                    {
                                        model.RCpc = MyConvert.ToDouble(TempObj);
                                    }
                                    TempObj = _Reader[Editor.BLL.EditorDB.DReportAlias.RCost];
                                    if (TempObj != DBNull.Value)
                                    {
                                        model.RCost = MyConvert.ToDouble(TempObj);
                                    }
                                }

                                // The returned cells are joined with tabs, the same way the header
                                // is. If the helper returns null, Count throws inside the
                                // callback, _BatchRead stays false, and the export returns false.
                                List<string> listText = GetExportDataPCShortSublinks(model, SublinkColumn, ReportColumn);
                                for (int i = 0; i < listText.Count; i++)
                                {
                                    _ExportSB.Append(listText[i]);
                                    if (i != listText.Count - 1)
                                    {
                                        _ExportSB.Append("\t");
                                    }
                                }
                                // Progress is reported after every row. For example, after the
                                // third row of ten selected IDs it reports 3 of 10.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                _TaskCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                            _BatchRead = true;
                        });
                        if (!_BatchRead)
                        {
                            return false;
                        }
                        // After every batch, the clipboard receives the whole text accumulated so
                        // far, set through the application's UI dispatcher. If a later batch
                        // fails, the method returns false while the clipboard still holds the text
                        // from earlier batches.
                        InvokeHelper.Invoke(System.Windows.Application.Current, () =>
                        {
                            MyClipboard.SetDataObject(_ExportSB.ToString());
                        });
                    }
                    catch (Exception ex)
                    {
                        // A failing batch is logged and the export stops, so the method returns
                        // false.
                        LogContext.GetLogger().Print.Error(ex);
                        return false;
                    }

                }
                #endregion 执行查询

                // This is reached only when every batch was read to its end without cancellation.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 获取准备导出的文本数据
        /// </summary>
        private List<string> GetExportDataPCShortSublinks(MPCShortSublinks KeywordOrLink, List<string> DataSourceColumn, List<string> ReportColumn)
        {
            try
            {
                // A null model yields null instead of a list, as does any exception caught below.
                if (KeywordOrLink == null)
                {
                    return null;
                }
                List<string> lineData = new List<string>();
                //处理需要导出的每一个字段并存储在列表中 用户TSV格式
                if (_ExportData.NeedID == true)
                {
                    // The ID cell comes first, to match the ID header.
                    lineData.Add(KeywordOrLink.ID.ToString());
                }
                foreach (string column in DataSourceColumn)
                {
                    // Each configured column's text comes from
                    // ExportHelper.PCShortSublinks_GetText and goes through the shared
                    // _StringReference before it is stored.
                    lineData.Add(_StringReference.GetReference(exportHelper.PCShortSublinks_GetText(_DBKey, KeywordOrLink, column)));
                }
                List<string> lineDataReport = new List<string>();
                if (_ExportData.ReportFilter.IsShowReport == true)
                {
                    // The report line copies the base cells first. It then adds the filter's date
                    // range under the 报表数据 header, followed by the report column texts from the
                    // same PCShortSublinks_GetText call.
                    lineDataReport.AddRange(lineData);//包括原始数据
                    lineDataReport.Add(_ExportData.ReportFilter.GetDateRange());
                    foreach (string column in ReportColumn)
                    {
                        lineDataReport.Add(_StringReference.GetReference(exportHelper.PCShortSublinks_GetText(_DBKey, KeywordOrLink, column)));
                    }
                }
                // Only one of the two lists is returned. Without the report, lineDataReport stays
                // empty and is discarded.
                if (_ExportData.ReportFilter.IsShowReport == true)
                {
                    return lineDataReport;
                }
                else
                {
                    return lineData;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
