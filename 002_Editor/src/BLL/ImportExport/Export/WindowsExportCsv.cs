/*
 * Writes rows of the Windows table, chosen by UUID, to a CSV file through a producer and consumer
 * pair that share a blocking queue. The constructor opens the database connection and starts a
 * background writer thread that takes string lists from `_DataList` and writes each as one CSV
 * record until it takes a null. `ToWindowsExport` runs one of two producers. One queries every
 * selected UUID at once with a column set built from a caller callback. The other reads in UUID
 * batches with fixed basic columns and optional report columns. Each producer queues a header row
 * and then one row per record, after which `ToWindowsExport` queues the null and polls until the
 * writer reports the file closed.
 */
using App.Logging;
using CsvHelper;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Export;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// 广告坑位（导出 Csv）
    /// </summary>
    public class WindowsExportCsv
    {
        /// <summary>
        /// Shared with the caller and the writer thread. `IsCancel` is read between steps and rows,
        /// and the writer thread sets it when writing fails. Progress goes out through
        /// `ReportValue`.
        /// </summary>
        private TaskCommand _TaskCommand;
        private ExportSelectModel _ExportSelectModel;
        /// <summary>
        /// 账户节点
        /// </summary>
        private DBKey _DBKey;
        /// <summary>
        /// 选择的UUID
        /// </summary>
        private List<long> _SelectedUuid;
        /// <summary>
        /// 数据库连接
        /// </summary>
        private DbConnection _Conn;

        /// <summary>
        /// 数据报表字段的index
        /// </summary>
        private int _ReportIndex = 0;

        #region ---> 导出
        private ExportHelper _ExportHelper = new ExportHelper();

        /// <summary>
        /// Set by the writer thread once the `CsvWriter` has been disposed; `ToWindowsExport` polls
        /// it to know the file is finished.
        /// </summary>
        private bool _IsFileClosed = false;
        /// <summary>
        /// Holds the most recently built row for each data type; `NewMethod` overwrites it on every
        /// row.
        /// </summary>
        private ConcurrentDictionary<EDataType, List<string>> _ColumnTitle = new ConcurrentDictionary<EDataType, List<string>>();
        /// <summary>
        /// Created in `Init_CSVFileThread`; every cell text except the ID and the date range passes
        /// through its `GetReference` before it is queued.
        /// </summary>
        private Editor.Domain.Common.StringCache.StringReference _StringReference;
        /// <summary>
        /// Caches the `GetAttachBinderData` result for each data type. It is filled on the first
        /// row, and its value becomes the first cell of every data row.
        /// </summary>
        private ConcurrentDictionary<EDataType, string> _ConvertColumns = new ConcurrentDictionary<EDataType, string>();
        /// <summary>
        /// Unbounded queue between the producers and the writer thread: a header row, then data
        /// rows, then a null that ends the writer loop.
        /// </summary>
        private BlockingCollection<List<string>> _DataList; // 保存数据
        /// <summary>
        /// Started once per instance and exits after the first null it takes, so one instance
        /// serves a single export.
        /// </summary>
        private Thread _csvThread; // CSV文件
        #endregion

        /// <summary>流程说明
        /// 导出
        /// 1、判断任务是否取消
        /// 2、组织好需要的列名数组
        /// 3、根据列名数组，取出列名
        /// 4、判断任务是否取消
        /// 5、根据传的UUID，分批查UUID，减少内存占用
        /// 6、逐行生成csv表格数据
        /// 7、写入表格。流式写入，这样不会长时间占用内存
        /// </summary>

        /// <summary>构造函数
        /// 
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        public WindowsExportCsv(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ExportSelectModel aData)
        {
            _DBKey = aKey;
            _ExportSelectModel = aData;
            _TaskCommand = aComm;
            _SelectedUuid = aSelectedUuid;
            // Used only by the batched path; the select-all path passes `_DBKey` to the `BWindows`
            // list methods instead.
            _Conn = DalFactory.DBManager.DBConn.GetConn(aKey);

            // The writer starts here, so the file at `FilePath` is opened during construction,
            // before `ToWindowsExport` is called.
            Init_CSVFileThread(aData);
        }

        /// <summary>
        /// 写入CSV文件
        /// </summary>
        private void CSVFileThread()
        {
            try
            {
                // `FileMode.Create` creates the file or truncates an existing one.
                using (FileStream fs = new FileStream(_ExportSelectModel.FilePath, FileMode.Create))
                {
                    // `Encoding.Default` takes its code page from the runtime and machine, so the
                    // bytes written for the same text can differ between systems.
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.Default))
                    {
                        // With `InvariantCulture`, `CsvHelper` quotes and escapes each field as
                        // needed, and `leaveOpen` false lets disposal close the stream writer too.
                        using (CsvWriter csv = new CsvWriter(sw, CultureInfo.InvariantCulture, false))
                        {
                            while (true)
                            {
                                // `Take` blocks until a row arrives. A null ends the loop, and
                                // that null is queued only by `ToWindowsExport` after a producer
                                // has returned.
                                List<string> lstData = _DataList.Take();
                                if (lstData == null)
                                {
                                    break;
                                }
                                // Each string becomes one field, so rows are written with whatever
                                // length their producer gave them.
                                foreach (string name in lstData)
                                {
                                    csv.WriteField(name);
                                }
                                csv.NextRecord();
                            }
                            csv.Dispose();   // closes the writers and the file before the wait ends
                            _IsFileClosed = true;
                        }
                    }
                }
            }
            catch (Exception er)
            {
                // On failure `_IsFileClosed` stays false. Setting `IsCancel` makes the waiting
                // `ToWindowsExport` return false and the producers stop at their next cancel
                // check.
                LogContext.GetLogger().Print.Error(er);
                _TaskCommand.IsCancel = true;
            }
        }


        /// <summary>导出csv表格
        /// 
        /// </summary>
        /// <returns></returns>
        public bool ToWindowsExport(Func<EDataType, List<string>> GetColumns = null)
        {
            try
            {
                _IsFileClosed = false;
                bool re = false;
                // Only the `All` export type uses the `GetColumns` callback; the other path
                // ignores it.
                if (_ExportSelectModel.ExportType == EExportSelectType.All)
                {
                    re = ToWindowsExport_SelectAll(GetColumns);
                }
                else
                {
                    re = ToWindowsExport_Select();
                }

                // The null is queued even after a failed or cancelled producer. The writer
                // therefore still closes the file, and rows already queued are written first.
                _DataList.Add(null);
                // Polls about every millisecond and calls `DoEventHelper.DoEvent` between polls
                // until the writer has closed the file.
                while (!_IsFileClosed)
                {
                    // A cancel, or `IsComplate` set elsewhere while waiting, ends the wait with
                    // false even if the writer is still running.
                    if (_TaskCommand.IsCancel || _TaskCommand.IsComplate)
                    {
                        return false;
                    }
                    Thread.Sleep(1);
                    DoEventHelper.DoEvent();
                }
                // Catches a cancel raised while the writer was finishing. The producer's result is
                // returned only when the file is closed and nothing was cancelled.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }

                return re;

            }
            catch (Exception er)
            {
                LogContext.GetLogger().Print.Error(er);
                return false;
            }
        }

        /// <summary>导出所选的所有坑位
        /// 
        /// </summary>
        /// <returns></returns>
        private bool ToWindowsExport_Select()
        {
            try
            {
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                // Progress is reported as rows read over the number of selected UUIDs.
                int _TaskTotalCount = _SelectedUuid.Count;
                int _TaskCurrentCount = 0;

                // 取出前面的名称列和广告账户以及组件
                List<string> Columns = new List<string>();
                // `PName` and `GName` come first, followed by the `Windows_Basic` columns. The
                // header's leading `"ID"` cell sits above the cached `_ConvertColumns` value that
                // starts each data row.
                Columns.Add("PName");
                Columns.Add("GName");
                List<string> ReportColumn = new List<string>();
                // 所有全部列
                Columns.AddRange(ExportColumnConfig.Windows_Basic);
 
                // 拼接表头
                List<string> ColumnTitleList = new List<string>
                {
                    "ID"
                };
                // Matched in `NewMethod_Add` by the record's ID cell, which follows the first cell
                // when `NeedID` is set.
                if (_ExportSelectModel.NeedID)
                {
                    ColumnTitleList.Add("<ID>");
                }
                foreach (string item in Columns)
                {
                    ColumnTitleList.Add(ExportColumnSource.WindowsColumn[item].Title);
                }
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    // Records how many header cells precede `"数据筛选"`. Example: with `NeedID` off
                    // and three basic columns, the header has 1 + 2 + 3 = 6 cells, so
                    // `_ReportIndex` is 6 and the date range lands in cell 6 of each data row.
                    _ReportIndex = ColumnTitleList.Count;
                    ReportColumn.AddRange(ExportColumnConfig.Report_Full);
                    ColumnTitleList.Add("数据筛选");
                    foreach (string item in ReportColumn)
                    {
                        ColumnTitleList.Add(ExportColumnSource.ReportColumn[item].Title);
                    }
                }

                // Queued before any query, so the header is written even when no rows follow.
                _DataList.Add(ColumnTitleList);

                if (_TaskCommand.IsCancel)
                {
                    return false;
                }

                // 组织需要的查询列
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                // `UUID` and `GroupUUID` are always selected besides the export columns.
                _SelectColumn.Add(new SqlColumn()
                {
                    ColumnName = "UUID",
                    TableName = JW_Windows.TableName,
                });
                _SelectColumn.Add(new SqlColumn()
                {
                    ColumnName = "GroupUUID",
                    TableName = JW_Windows.TableName,
                });
                //所有详细列
                foreach (string name in Columns)
                {
                    // These two are read by name from the reader after `ReaderToModel`, so they
                    // are kept out of the selected column list.
                    if (name == "PName" || name == "GName")
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn()
                    {
                        ColumnName = name,
                        TableName = JW_Windows.TableName,
                    });
                }


                // With no UUIDs, only the header row reaches the file.
                if (_SelectedUuid == null || _SelectedUuid.Count == 0)
                {
                    return true;
                }

                // Queries the UUIDs in chunks sized by `EditorConfig.TaskCount`, so each `OR`
                // condition and reader pass stays limited to one chunk.
                List<List<long>> lstSu = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);

                foreach (List<long> item in lstSu)
                {
                    List<SqlWhere> _Where = new List<SqlWhere>();
                    SqlWhere _WhereChild = DalFactory.EditorDB.Windows.GetWhereContain(ESqlConnectionSign.OR, "UUID", item);
                    _Where.Add(_WhereChild);

                    DbCommand _Q = null;

                    // 获取视图和账户维护的多维查询，根据是否显示报表数据进行切分进行查询
                    if (_ExportSelectModel.ReportFilter.IsShowReport)
                    {
                        // The report variant also restricts by the filter's date range and device
                        // type; without reports the union command is used.
                        _Q = DalFactory.EditorDB.Windows.GetSelectFullCommand(_Conn, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate,
                            _ExportSelectModel.ReportFilter.DeviceType, _Where, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        _Q = DalFactory.EditorDB.Windows.GetSelectUnionCommand(_Conn, _Where, null, null, _SelectColumn.ToArray());
                    }


                    // GetDataReader only logs a failing query or row, so a chunk whose reader
                    // did not run to its end makes the export return false.
                    bool _BatchRead = false;
                    BWindows.GetDataReader(_Q, (_Reader) =>
                    {
                        // Rows are built and queued one at a time while the reader is open, so
                        // memory holds a single row at a time rather than the whole batch.
                        while (_Reader.Read())
                        {
                            if (_TaskCommand.IsCancel)
                            {
                                // This leaves the reader callback for the current batch before
                                // its end, so the export returns false.
                                return;
                            }
                            MWindows _R = new MWindows();

                            // 读取固定定义的列
                            BWindows.ReaderToModel(_Reader, _R, _SelectColumn.ToArray());

                            // 非固定定义的列名
                            _R.PName = _Reader["PName"].ToString();
                            _R.GName = _Reader["GName"].ToString();

                            if (_ExportSelectModel.ReportFilter.IsShowReport)
                            {
                                object _BD = null;

                                // Each report value is set only when it is not `DBNull`, so
                                // missing figures keep the model's defaults.
                                _BD = _Reader[EditorDB.DReportAlias.RCtr];
                                if (_BD != DBNull.Value)
                                {
                                    _R.RCtr = Pro.Common.MyConvert.ToDouble(_BD);
                                }
                                _BD = _Reader[EditorDB.DReportAlias.RImpression];
                                if (_BD != DBNull.Value)
                                {
                                    // A direct cast needs the provider to return Int64. Any other
                                    // boxed type throws, and the export returns false.
                                    _R.RImpression = (long)_BD;
                                }
                                _BD = _Reader[EditorDB.DReportAlias.RClick];
                                if (_BD != DBNull.Value)
                                {
                                    _R.RClick = (long)_BD;
                                }
                                _BD = _Reader[EditorDB.DReportAlias.RCpc];
                                if (_BD != DBNull.Value)
                                {
                                    _R.RCpc = Pro.Common.MyConvert.ToDouble(_BD);
                                }
                                _BD = _Reader[EditorDB.DReportAlias.RCost];
                                if (_BD != DBNull.Value)
                                {
                                    _R.RCost = Pro.Common.MyConvert.ToDouble(_BD);
                                }
                                _BD = _Reader[EditorDB.DReportAlias.RCost];
                                if (_BD != DBNull.Value)
                                {
                                    _R.RCost = Pro.Common.MyConvert.ToDouble(_BD);
                                }
                            }

                            // Rows already queued stay in the file. A row that throws here is
                            // rethrown by `NewMethod_Add`, and `_BatchRead` then stays false.
                            NewMethod_Add(_R, Columns, ReportColumn);
                            // `CountIncrement` updates the counter by reference before the new
                            // count is reported against the total.
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            _TaskCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        }
                        // Reached only when `Read` returned false, which means every row of this
                        // chunk was handled without a cancel.
                        _BatchRead = true;
                    });
                    if (!_BatchRead)
                    {
                        return false;
                    }
                }
     
                // A cancel raised after the last chunk still makes the export return false.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                return true;
            }
            catch (Exception er)
            {
                LogContext.GetLogger().Print.Error(er);
                return false;
            }
        }



        /// <summary>导出所选坑位的所有列
        /// 
        /// </summary>
        /// <returns></returns>
        private bool ToWindowsExport_SelectAll(Func<EDataType, List<string>> callback)
        {
            try
            {
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                int iTotal = _SelectedUuid.Count;
                int iCount = 0;

                // 获取到所有的列
                List<string> allColumns = new List<string>();
                List<string> columns = new List<string>();

                //基本数据+投放参数+报表数据
                allColumns.AddRange(ExportColumnConfig.Windows_All);
                allColumns.AddRange(ExportColumnConfig.Report_Full);
                allColumns.AddRange(ExportColumnConfig.Windows_Excess);

                columns = _ExportHelper.GetColumns(allColumns, EDataType.Windows, callback);

                List<string> lstTitle = new List<string>()
                {
                     "ID",
                };
                // A name adds one title per dictionary it appears in, while `NewMethod` writes
                // exactly one cell per name. Header and data cells therefore line up when each
                // name is in exactly one dictionary.
                foreach (string name in columns)
                {
                    // 判断列名是否在列名对应的list中
                    if (ExportColumnSource.WindowsColumn.ContainsKey(name))
                    {
                        lstTitle.Add(ExportColumnSource.WindowsColumn[name].Title);
                    }
                    if (ExportColumnSource.ReportColumn.ContainsKey(name))
                    {
                        lstTitle.Add(ExportColumnSource.ReportColumn[name].Title);
                    }
                }

                _DataList.Add(lstTitle);

                if (_TaskCommand.IsCancel)
                {
                    return false;
                }

                List<MWindows> lstCs = null;

                // 组织需要的查询列
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn()
                {
                    ColumnName = "UUID",
                    TableName = JW_Windows.TableName,
                });
                _SelectColumn.Add(new SqlColumn()
                {
                    ColumnName = "GroupUUID",
                    TableName = JW_Windows.TableName,
                });

                #region 列切分，过滤掉报表列和转换列

                // Report columns, convert columns and `GName` are left out of the SQL select.
                // Their cell text still comes from `Windows_GetText` in `NewMethod`.
                foreach (string name in columns)
                {
                    if (ExportColumnSource.ReportColumn.ContainsKey(name) || ExportHelper.ConvertColumn.ContainsKey(name) || name == "GName")
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn()
                    {
                        ColumnName = name,
                        TableName = JW_Windows.TableName,
                    });
                }
                #endregion

                List<SqlWhere> _Where = new List<SqlWhere>();

                // With no UUIDs, only the header row is written.
                if (_SelectedUuid == null || _SelectedUuid.Count == 0)
                {
                    return true;
                }

                // Unlike the batched path, all selected UUIDs go into one condition, and the whole
                // result is loaded into `lstCs` before any row is queued.
                SqlWhere _WhereChild = DalFactory.EditorDB.Windows.GetWhereContain(ESqlConnectionSign.OR, "UUID", _SelectedUuid);
                _Where.Add(_WhereChild);

                // 获取视图和账户维护的多维查询，根据是否显示报表数据进行切分进行查询
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    lstCs = BWindows.GetListFull(_DBKey, _Where, _ExportSelectModel.ReportFilter, null, null, _SelectColumn.ToArray());
                }
                else
                {
                    lstCs = BWindows.GetListUnion(_DBKey, _Where, null, null, _SelectColumn.ToArray());
                }

                // An empty result also counts as success, leaving the file with just the header.
                if (lstCs == null || lstCs.Count == 0)
                {
                    return true;
                }

                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                // Cancel is checked before each row, so a cancelled export keeps the rows queued
                // so far.
                foreach (MWindows item in lstCs)
                {
                    if (_TaskCommand.IsCancel)
                    {
                        return false;
                    }
                    NewMethod(item, columns);
                    MyTools.CountIncrement(ref iCount);
                    _TaskCommand.ReportValue(iCount, iTotal);
                }
                return true;
            }
            catch (Exception er)
            {
                LogContext.GetLogger().Print.Error(er);
                return false;
            }
        }

        /// <summary>添加到批量处理列
        /// 
        /// </summary>
        /// <param name="aR"></param>
        private void NewMethod(MWindows aR, List<string> lstColumn)
        {
            try
            {
                if (aR == null)
                {
                    return;
                }
                List<string> _AddList = new List<string>();
                // Filled on first use; later rows reuse the cached string.
                if (!_ConvertColumns.ContainsKey(EDataType.Windows))
                {
                    _ConvertColumns[EDataType.Windows] = EDataType.Windows.GetAttachBinderData();
                }

                _AddList.Add(_StringReference.GetReference(_ConvertColumns[EDataType.Windows]));
                foreach (string item in lstColumn)
                {
                    // One cell per column name, in list order, matching the order used to build
                    // the header.
                    _AddList.Add(_StringReference.GetReference(_ExportHelper.Windows_GetText(_DBKey, aR, item)));
                }
                _ColumnTitle[EDataType.Windows] = _AddList;
                _DataList.Add(_AddList);
            }
            catch (Exception er)
            {
                // A failing row is logged and rethrown, so the export returns false.
                LogContext.GetLogger().Print.Error(er);
                throw;
            }
        }

        /// <summary>添加到批量处理列
        /// 
        /// </summary>
        /// <param name="aR"></param>
        private void NewMethod_Add(MWindows aR, List<string> ColumnsOne, List<string> ColumnsTwo)
        {
            try
            {
                if (aR == null)
                {
                    return;
                }
                // Builds the basic part of the row: the cached convert value, the optional ID, and
                // then one cell per basic column.
                List<string> _AddListOne = new List<string>();
                if (!_ConvertColumns.ContainsKey(EDataType.Windows))
                {
                    _ConvertColumns[EDataType.Windows] = EDataType.Windows.GetAttachBinderData();
                }

                _AddListOne.Add(_StringReference.GetReference(_ConvertColumns[EDataType.Windows]));
                if (_ExportSelectModel.NeedID)
                {
                    _AddListOne.Add(((JW_Windows)aR).ID.ToString());
                }
                foreach (string item in ColumnsOne)
                {
                    _AddListOne.Add(_StringReference.GetReference(_ExportHelper.Windows_GetText(_DBKey, aR, item)));
                }

                List<string> _AddListTwo = new List<string>();
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    // The report row starts as a copy of the basic row. It is then padded with
                    // empty cells up to `_ReportIndex`, so the date range falls under `"数据筛选"`;
                    // when the counts already match, no padding is added.
                    _AddListTwo.AddRange(_AddListOne);

                    for (int i = _AddListTwo.Count; i < _ReportIndex; i++)
                    {
                        _AddListTwo.Add("");
                    }

                    // Each row repeats the filter's date range text, followed by one cell per
                    // report column.
                    _AddListTwo.Add(_ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (string item in ColumnsTwo)
                    {
                        _AddListTwo.Add(_StringReference.GetReference(_ExportHelper.Windows_GetText(_DBKey, aR, item)));
                    }
                }

                // Exactly one of the two lists is queued for each record.
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _DataList.Add(_AddListTwo);
                }
                else
                {
                    _DataList.Add(_AddListOne);
                }    
            }
            catch (Exception er)
            {
                LogContext.GetLogger().Print.Error(er);
                throw;
            }
        }

        /// <summary>
        /// 初始化CSV文件线程
        /// </summary>
        /// <param name="aData"></param>
        private void Init_CSVFileThread(ExportSelectModel aData)
        {
            try
            {
                _StringReference = new Editor.Domain.Common.StringCache.StringReference();

                // The queue is created before the thread starts, because the thread's first `Take`
                // reads `_DataList`.
                _DataList = new BlockingCollection<List<string>>();
                if (_csvThread == null)
                {
                    _csvThread = new Thread(CSVFileThread);
                    // A background thread does not keep the process alive if the application exits
                    // mid-export.
                    _csvThread.IsBackground = true;
                    _csvThread.Start();
                }
            }
            catch (Exception er)
            {
                // A failure here is only logged, and the constructor still returns normally.
                LogContext.GetLogger().Print.Error(er);
            }
        }
    }
}
