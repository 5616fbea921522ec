/*
 * Writes the Guides rows chosen by UUID to a CSV file, using the calling thread as producer and a
 * background thread as writer, joined by a blocking queue of string lists. The constructor opens
 * the database connection, creates the queue and starts the writer, which creates the file and
 * writes each queued list as one record until it takes a null. ToGuidesExport picks one of two
 * paths: the full-column path runs one query for all UUIDs, and the basic path queries batch by
 * batch with an optional ID cell and report block. Either path queues a header and then one row
 * per model, after which ToGuidesExport queues the null and polls until the writer has closed the
 * file. Cancellation is shared through the TaskCommand: the writer sets it when it fails, and both
 * paths check it between steps.
 */
using App.Logging;
using CsvHelper;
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
    /// The writer thread is started once, in the constructor, and ends at the first null it takes;
    /// ToGuidesExport queues that null on each call.
    /// </summary>
    public class GuidesExportCsv
    {
        /// <summary>
        /// 取消信息 与 进度信息
        /// </summary>
        private TaskCommand _TaskCommand;

        /// <summary>
        /// Supplies the file path, export type, NeedID flag and report filter that both export
        /// paths and both row builders read.
        /// </summary>
        private ExportSelectModel ExportSelectModel;

        private DBKey _DbKey;

        private List<long> _SelectedUuid;

        /// <summary>
        /// Taken in the constructor for the given key. Only the batched path builds commands on it;
        /// the full path passes _DbKey to BGuides instead.
        /// </summary>
        private DbConnection _DbConnection;

        /// <summary>
        /// Number of header cells before the "Date" column, set by ToExportN when the report is
        /// shown. The three-argument row builder pads rows with empty cells up to this count so the
        /// date lands under "Date". At zero, no padding is added.
        /// </summary>
        private int ReportColumnCount = 0;

        private ExportHelper exportHelper = new ExportHelper();

        /// <summary>
        /// Set by the writer thread only after the CsvWriter and the file are disposed;
        /// ToGuidesExport polls it to know that the file is finished.
        /// </summary>
        private bool IsFileWriterComplate = false;

        /// <summary>
        /// 导入 转换产生的 固定数据 缓存池
        /// </summary>
        protected ConcurrentDictionary<EDataType, List<string>> ConcurrentDictionary_AttachData = new ConcurrentDictionary<EDataType, List<string>>();

        /// <summary>
        /// 导入 转换产生的 动态字符 缓存池
        /// </summary>
        protected StringReference _StringReference;
        /// <summary>
        /// 附加 数据  一次获取即可
        /// </summary>
        protected ConcurrentDictionary<EDataType, string> ConcurrentDictionary_AttachBinderData = new ConcurrentDictionary<EDataType, string>();
        /// <summary>
        /// Unbounded queue in which each list becomes one CSV record in queue order; a null list is
        /// the end signal.
        /// </summary>
        private BlockingCollection<List<string>> writeQueue;
        private Thread FileWriterThread;

        /// <summary>
        /// Fields are set before InitData because InitData starts the writer thread, which at once
        /// reads ExportSelectModel.FilePath and creates the file, overwriting any file already
        /// there.
        /// </summary>
        public GuidesExportCsv(
            TaskCommand aComm,
            DBKey aKey,
            List<long> aSelectedUuid,
            ExportSelectModel aData
            )
        {
            _DbKey = aKey;

            this.ExportSelectModel = aData;

            _TaskCommand = aComm;

            _SelectedUuid = aSelectedUuid;

            _DbConnection = DalFactory.DBManager.DBConn.GetConn(aKey);

            InitData(aData);

        }

        private void StartFileWriter()
        {
            try
            {

                // FileMode.Create creates or truncates the file. Encoding.Default is the platform
                // default, so the output bytes depend on the runtime and system. The false
                // argument lets the CsvWriter close the StreamWriter and the stream when it is
                // disposed.
                using (var fs = new FileStream(ExportSelectModel.FilePath, FileMode.Create))
                using (var sw = new StreamWriter(fs, Encoding.Default))
                using (var csv = new CsvWriter(sw, CultureInfo.InvariantCulture, false))
                {
                    while (true)
                    {
                        // Take blocks until a row is queued, so the thread waits while the queries
                        // run.
                        List<string> fields = writeQueue.Take();
                        // The null end marker comes from ToGuidesExport; rows queued after it are
                        // never written.
                        if (fields == null)
                            break;

                        // Each list becomes one record, escaped by CsvHelper; lists need not share
                        // a length.
                        for (int i = 0; i < fields.Count; i++)
                        {
                            csv.WriteField(fields[i]);
                        }

                        //写行数据
                        csv.NextRecord();
                    }


                    csv.Dispose();   // closes the writers and the file before the wait ends
                    IsFileWriterComplate = true;

                }
            }
            catch (Exception ex)
            {
                // On failure the completion flag is never set, so setting IsCancel is what lets
                // ToGuidesExport's wait loop and the producer loops stop and return false.
                LogContext.GetLogger().Print.Error(ex);
                _TaskCommand.IsCancel = true;
            }
        }

        /// <summary>
        /// 数据 导出
        /// </summary>
        /// <returns></returns>
        public bool ToGuidesExport(Func<EDataType, List<string>> GetColumns = null)
        {
            try
            {
                // Cleared before producing so the wait below only ends when this run's writer
                // closes the file.
                IsFileWriterComplate = false;

                bool result = false;
                // All exports the full column set with one query for every UUID; any other type
                // exports the basic columns batch by batch.
                if (ExportSelectModel.ExportType == EExportSelectType.All)
                {
                    result = ToExportAll(GetColumns);
                }
                else
                {
                    result = ToExportN();
                }

                // Queued whatever the producer returned, so the writer can reach its end and close
                // the file with the rows queued so far.
                writeQueue.Add(null);  // 发送结束信号
                // Polls every millisecond and calls DoEventHelper.DoEvent between polls; leaves
                // with false as soon as IsCancel or IsComplate is set, without waiting for the
                // file to close.
                while (!IsFileWriterComplate)
                {
                    if (_TaskCommand.IsCancel || _TaskCommand.IsComplate)
                    {
                        return false;
                    }

                    Thread.Sleep(1);
                    DoEventHelper.DoEvent();
                }

                // A cancel seen here, after the file has closed, still makes the call fail even if
                // the producer returned true.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }

                return result;

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }


        private bool ToExportN()
        {
            try
            {
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }

                #region 查询 数据 集 并且 输出 文件

                // The progress total is the number of selected UUIDs, and the count rises once for
                // each reader row.
                var _TaskTotalCount = _SelectedUuid.Count;
                var _TaskCurrentCount = 0;


                // PName and GName lead the list, but their values come from the joined planName
                // and groupName fields, so the SELECT loop below skips them.
                var Columns = new List<string> { "PName", "GName" };

                var ReportColumn = new List<string>();

                Columns.AddRange(ExportColumnConfig.Guides_Basic);

                //将 枚举 转换 成 标题
                var Header = new List<string>();

                // This literal "PName" cell sits above the first cell of every row, which the row
                // builder fills from GetAttachBinderData; the GuidesColumn titles of PName and
                // GName follow later. Example: with NeedID set and three Guides_Basic names, the
                // header holds 1 + 1 + 5 = 7 cells.
                Header.Add("PName");

                if (ExportSelectModel.NeedID)
                {
                    Header.Add("ID");
                }

                foreach (var item in Columns)
                {
                    Header.Add(ExportColumnSource.GuidesColumn[item].Title);
                }

                if (ExportSelectModel.ReportFilter.IsShowReport)
                {
                    // Taken before "Date" is added, so in the example above it is 7, the index at
                    // which "Date" falls.
                    ReportColumnCount = Header.Count;

                    ReportColumn.AddRange(ExportColumnConfig.Report_Full);
                    Header.Add("Date");

                    foreach (var item in ReportColumn)
                    {
                        Header.Add(ExportColumnSource.ReportColumn[item].Title);
                    }
                }

                writeQueue.Add(Header);


                if (_TaskCommand.IsCancel)
                {
                    return false;
                }

                #region 拼接列

                var SelectColumn = new List<SqlColumn>();
                // UUID and GroupUUID are selected first in every query, whatever the configured
                // columns are.
                SelectColumn.Add(new SqlColumn { ColumnName = "UUID", TableName = Editor.Domain.EditorDB.JW_Guides.TableName });
                SelectColumn.Add(new SqlColumn { ColumnName = "GroupUUID", TableName = Editor.Domain.EditorDB.JW_Guides.TableName });
                foreach (var item in Columns)
                {
                    if (item == "PName" || item == "GName")
                    {
                        continue;
                    }
                    SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = Editor.Domain.EditorDB.JW_Guides.TableName });
                }
                #endregion

                // An empty selection returns true after the header has been queued, so the file
                // holds only the header row.
                if (_SelectedUuid == null || _SelectedUuid.Count == 0)
                {
                    return true;
                }

                #region 执行 SQL 并且 输出

                // Batches are split by EditorConfig.TaskCount, so each query's UUID condition
                // covers one batch rather than the whole selection.
                foreach (var aSelectedArray in TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount))
                {
                    #region SQL Command

                    DbCommand pCommand = null;

                    List<SqlWhere> @where = new List<SqlWhere>();

                    //指定了 必须处理的 数据
                    SqlWhere aSqlWhere = DalFactory.EditorDB.Guides.GetWhereContain(ESqlConnectionSign.And, "UUID", aSelectedArray);
                    @where.Add(aSqlWhere);



                    if (ExportSelectModel.ReportFilter.IsShowReport)
                    {
                        // With the report shown, the full command applies the filter's dates and
                        // device type and returns the Ctr, Impression, Click, Cpc and Cost fields
                        // read below; the union command has none of them.
                        pCommand = DalFactory.EditorDB.Guides.GetSelectFullCommand(_DbConnection, ExportSelectModel.ReportFilter.StartDate, ExportSelectModel.ReportFilter.EndDate, ExportSelectModel.ReportFilter.DeviceType, @where, null, null, SelectColumn.ToArray());
                    }
                    else
                    {
                        pCommand = DalFactory.EditorDB.Guides.GetSelectUnionCommand(_DbConnection, @where, null, null, SelectColumn.ToArray());
                    }

                    // GetDataReader only logs a failing query or row, so a batch whose reader
                    // did not run to its end makes the export return false.
                    bool _BatchRead = false;
                    BGuides.GetDataReader(pCommand, (_Reader) =>
                    {
                        while (_Reader.Read())
                        {
                            // Returning leaves this reader callback before its end, so the
                            // export returns false after it.
                            if (_TaskCommand.IsCancel)
                            {
                                return;
                            }

                            MGuides model = new MGuides();

                            // Fills the selected JW_Guides columns; the names are set from the
                            // joined fields just after.
                            BGuides.ReaderToModel(_Reader, model, SelectColumn.ToArray());


                            {


                                model.PName = _Reader["planName"].ToString();
                                model.GName = _Reader["groupName"].ToString();

                                #region 报表 附加处理

                                if (ExportSelectModel.ReportFilter.IsShowReport)
                                {
                                    object obj = null;

                                    // The DBNull checks leave a report property at its model
                                    // default when a row has no report data.
                                    obj = _Reader["Ctr"];
                                    if (obj != DBNull.Value)
                                    {
                                        model.RCtr = MyConvert.ToDouble(obj);
                                    }


                                    obj = _Reader["Impression"];
                                    if (obj != DBNull.Value)
                                    {
                                        // This direct cast needs the field to arrive as a boxed
                                        // long; any other type throws inside the callback, which
                                        // leaves _BatchRead false and makes the export return
                                        // false.
                                        model.RImpression = (long)obj;
                                    }


                                    obj = _Reader["Click"];
                                    if (obj != DBNull.Value)
                                    {
                                        model.RClick = (long)obj;
                                    }


                                    obj = _Reader["Cpc"];
                                    if (obj != DBNull.Value)
                                    {
                                        model.RCpc = MyConvert.ToDouble(obj);
                                    }


                                    obj = _Reader["Cost"];
                                    if (obj != DBNull.Value)
                                    {
                                        model.RCost = MyConvert.ToDouble(obj);
                                    }

                                    obj = _Reader["Cost"];
                                    if (obj != DBNull.Value)
                                    {
                                        model.RCost = MyConvert.ToDouble(obj);
                                    }
                                }

                                #endregion

                                // Queues the row in the basic layout; a throw from here also
                                // leaves the callback before _BatchRead is set.
                                ValueDataModelToString(model, Columns, ReportColumn);



                                MyTools.CountIncrement(ref _TaskCurrentCount);

                                _TaskCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                            }
                        }
                        _BatchRead = true;

                    });
                    if (!_BatchRead)
                    {
                        return false;
                    }
                    #endregion
                }


                #endregion




                // Catches a cancel set after the last batch, including one set by the failing
                // writer thread.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                return true;
                #endregion

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }


        private bool ToExportAll(Func<EDataType, List<string>> GetAttachData_Custom = null)
        {
            try
            {
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }

                #region 查询 数据 集 并且 输出 文件

                var _TaskTotalCount = _SelectedUuid.Count;
                var _TaskCurrentCount = 0;



                var Columns = new List<string>();
                // The full list is Guides_All, then Report_Full, then Guides_Excess, narrowed by
                // exportHelper.GetColumns with the optional callback; the result gives both the
                // header order and the cell order.
                Columns.AddRange(ExportColumnConfig.Guides_All);
                Columns.AddRange(ExportColumnConfig.Report_Full);
                Columns.AddRange(ExportColumnConfig.Guides_Excess);


                Columns = exportHelper.GetColumns(Columns, EDataType.Guides, GetAttachData_Custom);

                //将 枚举 转换 成 标题
                var Header = new List<string>();
                Header.Add("PName");
                foreach (var item in Columns)
                {
                    // Each title comes from whichever map holds the key: a key in both maps adds
                    // two titles and a key in neither adds none, while every row gets one cell per
                    // key.
                    if (ExportColumnSource.GuidesColumn.ContainsKey(item))
                    {
                        Header.Add(ExportColumnSource.GuidesColumn[item].Title);
                    }
                    if (ExportColumnSource.ReportColumn.ContainsKey(item))
                    {
                        Header.Add(ExportColumnSource.ReportColumn[item].Title);
                    }
                }



                writeQueue.Add(Header);

                if (_TaskCommand.IsCancel)
                {
                    return false;
                }




                #region 拼接列


                List<MGuides> Models = null;
                var SelectColumn = new List<SqlColumn>();
                SelectColumn.Add(new SqlColumn { ColumnName = "UUID", TableName = Editor.Domain.EditorDB.JW_Guides.TableName });
                SelectColumn.Add(new SqlColumn { ColumnName = "GroupUUID", TableName = Editor.Domain.EditorDB.JW_Guides.TableName });
                foreach (var item in Columns)
                {
                    // Report and converted columns are not JW_Guides columns, so they are left out
                    // of the SELECT. GroupUUID is skipped because it was added above.
                    if (ExportColumnSource.ReportColumn.ContainsKey(item) || ExportHelper.ConvertColumn.ContainsKey(item))
                    {
                        continue;
                    }

                    if (item == "GroupUUID")
                    {
                        continue;
                    }
                    SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = Editor.Domain.EditorDB.JW_Guides.TableName });

                }
                #endregion


                List<SqlWhere> @where = new List<SqlWhere>();
                // An empty selection returns true with only the header queued.
                if (_SelectedUuid == null || _SelectedUuid.Count == 0)
                {
                    return true;
                }

                //指定了 必须处理的 数据
                SqlWhere aSqlWhere = DalFactory.EditorDB.Guides.GetWhereContain(ESqlConnectionSign.And, "UUID", _SelectedUuid);
                @where.Add(aSqlWhere);







                // All selected UUIDs go into one query and every model is loaded into memory
                // before any row is queued; the report filter is passed only when the report is
                // shown.
                if (ExportSelectModel.ReportFilter.IsShowReport)
                {
                    Models = BGuides.GetListFull(_DbKey, @where, ExportSelectModel.ReportFilter, null, null, SelectColumn.ToArray());
                }
                else
                {
                    Models = BGuides.GetListUnion(_DbKey, @where, null, null, SelectColumn.ToArray());
                }


                // No matching rows still counts as success, and the file holds only the header.
                if (Models == null || Models.Count == 0)
                {
                    return true;
                }

                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                #region 执行 SQL 并且 输出

                foreach (MGuides m in Models)
                {

                    #region SQL Command

                    if (_TaskCommand.IsCancel)
                    {
                        return false;
                    }
                    // Queues the full layout: the GetAttachBinderData cell, then one text per
                    // column; NeedID has no effect on this path.
                    ValueDataModelToString(m, Columns);

                    MyTools.CountIncrement(ref _TaskCurrentCount);

                    _TaskCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                    #endregion
                }


                #endregion




                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                return true;
                #endregion

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }



        /// <summary>
        /// 數據轉字符串 Models To String
        /// </summary>
        private void ValueDataModelToString(MGuides aValue,List<string> aColumns)
        {
            try
            {
                if (aValue == null)
                {
                    return;
                }

                List<string> _Array = new List<string>();

                // The binder value is fetched once per instance and reused for every later row.
                if (!ConcurrentDictionary_AttachBinderData.ContainsKey(EDataType.Guides))
                {
                    ConcurrentDictionary_AttachBinderData[EDataType.Guides] = EDataType.Guides.GetAttachBinderData();
                }


                // Every text cell passes through the StringReference cache created in InitData.
                _Array.Add(_StringReference.GetReference(ConcurrentDictionary_AttachBinderData[EDataType.Guides]));

                foreach (var item in aColumns)
                {
                    _Array.Add(_StringReference.GetReference(exportHelper.Guides_GetText(_DbKey, aValue, item)));
                }

                // Overwritten on each row, so it holds the last row built, the same list object
                // that is queued next.
                ConcurrentDictionary_AttachData[EDataType.Guides] = _Array;



                writeQueue.Add(_Array);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Rethrown so the calling path's catch logs it again and returns false.
                throw;
            }

        }


        /// <summary>
        /// 數據轉字符串 常规 Models To String
        /// </summary>
        private void ValueDataModelToString(MGuides aValue, List<string> aColumns_A, List<string> aColumns_B)
        {
            try
            {

                if (aValue == null)
                {
                    return;
                }

                List<string> _Array = new List<string>();

                if (!ConcurrentDictionary_AttachBinderData.ContainsKey(EDataType.Guides))
                {
                    ConcurrentDictionary_AttachBinderData[EDataType.Guides] = EDataType.Guides.GetAttachBinderData();
                }


                _Array.Add(_StringReference.GetReference(ConcurrentDictionary_AttachBinderData[EDataType.Guides]));



                if (ExportSelectModel.NeedID)
                {
                    // The ID cell goes in as plain text without passing through the cache.
                    _Array.Add(aValue.ID.ToString());
                }


                foreach (var item in aColumns_A)
                {
                    _Array.Add(_StringReference.GetReference(exportHelper.Guides_GetText(_DbKey, aValue, item)));
                }


                List<string> _ReportArray = new List<string>();
                if (ExportSelectModel.ReportFilter.IsShowReport)
                {


                    // The report row copies the basic cells, pads them to ReportColumnCount, then
                    // adds the date range and one cell per report column. Example: 7 basic cells
                    // with ReportColumnCount 7 add no padding, so the date becomes cell 8.
                    _ReportArray.AddRange(_Array);

                    //在 輸出文件 前 需要 補足 缺失的 時間 和 報表 列 
                    //報表 各個列
                    for (int i = _ReportArray.Count; i < ReportColumnCount; i++)
                    {
                        _ReportArray.Add("");//補足位置
                    }


                    //補足 給 時間
                    _ReportArray.Add(ExportSelectModel.ReportFilter.GetDateRange());

                    foreach (var item in aColumns_B)
                    {
                        _ReportArray.Add(_StringReference.GetReference(exportHelper.Guides_GetText(_DbKey, aValue, item)));

                    }
                }


                if (ExportSelectModel.ReportFilter.IsShowReport)
                {
                    writeQueue.Add(_ReportArray);
                }
                else
                {
                    writeQueue.Add(_Array);
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                throw;
            }
        }
        /// <summary>
        /// 初始化 字符缓存 与 写文件线程
        /// </summary>
        private void InitData(ExportSelectModel aValue)
        {
            try
            {
                // The queue is created before the thread starts, because the writer takes from it
                // at once.
                _StringReference = new StringReference();
                writeQueue = new BlockingCollection<List<string>>();

                // Only the constructor calls this, so the field is still null here; as a
                // background thread, the writer does not keep the process alive.
                if (FileWriterThread == null)
                {
                    FileWriterThread = new Thread(StartFileWriter);
                    FileWriterThread.IsBackground = true;
                    FileWriterThread.Start();
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and swallowed, so the constructor still returns normally.
                LogContext.GetLogger().Print.Error(ex);
                return;
            }

        }

    }
}
