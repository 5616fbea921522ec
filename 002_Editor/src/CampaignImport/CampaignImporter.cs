/*
 * Imports plan, group, keyword and idea rows from CSV files into the editor database for one task
 * key, using a producer-consumer pipeline. The constructor starts a background writer thread that
 * blocks on _queue. TryImport then checks the files, sums their row counts and reads each file on
 * the calling thread, adding one row object per CSV line, and finally adds null as the end marker.
 * It pumps UI events until the writer sets _isSuccess. The writer does all of its work in one
 * transaction: it may move the old database file aside as a backup, clears tables and inserts rows
 * in queue order, resolving each parent through the _plans and _groups caches. It then downloads
 * the remaining data and either commits, or rolls back and moves the backup file back.
 * _isLoadTabsFinish carries the writer's verdict back to TryImport, and _readFailed carries read
 * failures from the reader to the writer.
 */
using App.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Media;
using CsvHelper;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Records;

namespace CampaignImport
{
    /// <summary>
    /// 下载编辑器数据
    /// </summary>
    internal class CampaignImporter
    {
        #region 变量

        /// <summary>
        /// 数据下载任务
        /// </summary>
        private TaskCommand _taskCommand;

        /// <summary>
        /// CSV文件路径组
        /// </summary>
        private Dictionary<ImportKind, string> _csvPaths;

        /// <summary>
        /// 选中项
        /// </summary>
        private DownloadSelectInfo _downloadType;

        /// <summary>
        /// csv文件里的分隔符
        /// </summary>
        private string _csvSeparator = "~";

        /// <summary>
        /// csv文件里的编码
        /// </summary>
        private Encoding _csvEncoding = Encoding.Default;

        #endregion

        #region 写入队列
        /// <summary>
        /// 写入队列
        /// </summary>
        private BlockingCollection<IImportRow> _queue = null;

        /// <summary>
        /// 写入队列线程
        /// </summary>
        private Thread _queueThread = null;

        /// <summary>
        /// 所有需要提交的命令（需要复用）
        /// </summary>
        private ConcurrentDictionary<EDataType, DbCommand> _commonCommands = new ConcurrentDictionary<EDataType, DbCommand>();

        /// <summary>
        /// 所有需要提交的命令（不能复用）
        /// </summary>
        private ConcurrentDictionary<EDataType, DbCommand> _nonCommonCommands = new ConcurrentDictionary<EDataType, DbCommand>();

        /// <summary>
        /// 所有计划
        /// </summary>
        private ConcurrentDictionary<long, MPlan> _plans = new ConcurrentDictionary<long, MPlan>();

        /// <summary>
        /// 所有单元
        /// </summary>
        private ConcurrentDictionary<long, MGroup> _groups = new ConcurrentDictionary<long, MGroup>();
        #endregion
        #region 统计
        /// <summary>
        /// 当前第几行
        /// </summary>
        private double _current;

        /// <summary>
        /// 共多少行
        /// </summary>
        private double _total;

        /// <summary>
        /// 是否写入成功
        /// </summary>
        private bool _isLoadTabsFinish = false;

        /// <summary>
        /// 写入线程是否结束
        /// </summary>
        private bool _isSuccess;

        /// <summary>
        /// Set by DownloadCsvFileData on the calling thread when a header is empty or reading
        /// throws, and read by the writer thread once it takes the end marker. There it forces the
        /// file-row result to false, so the transaction is rolled back even though the rows already
        /// queued were written. The field is volatile because two threads use it.
        /// </summary>
        private volatile bool _readFailed;

        /// <summary>
        /// 进度
        /// </summary>
        private Action<double, double, EDataType> _process;
        #endregion

        /// <summary>
        /// 字段解析
        /// </summary>
        private FieldParser _bll = new FieldParser();

        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="task">命令标识</param>
        /// <param name="type">下载类型</param>
        /// <param name="paths">文件路径组</param>
        /// <param name="process">进度</param>
        public CampaignImporter(TaskCommand task, DownloadSelectInfo type, Dictionary<ImportKind, string> paths, Action<double, double, EDataType> process)
        {
            // Exceptions while storing the arguments or starting the thread are logged and
            // swallowed, so the caller gets an object even when construction fails part way.
            try
            {
                _downloadType = type;
                _taskCommand = task;
                _csvPaths = paths;
                _process = process;

                // 写入队列
                _queue = new BlockingCollection<IImportRow>();

                // In a new instance _queueThread is always null at this point, because its
                // initializer is null and the constructor runs once, so each importer starts
                // exactly one writer thread.
                if (_queueThread == null)
                {
                    _queueThread = new Thread(new ThreadStart(WriteFromQueue));
                    // A background thread does not keep the process alive if the application exits
                    // during an import.
                    _queueThread.IsBackground = true;
                    // The writer starts at once. It backs up the database, begins the transaction,
                    // clears tables and then blocks in Take while TryImport is still checking and
                    // counting the files.
                    _queueThread.Start();
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region Download

        #region 读文件线程
        /// <summary>
        /// 读文件线程
        /// </summary>
        public bool TryImport()
        {
            // Drives the whole import on the calling thread: it validates and reads the files into
            // the queue, then waits for the writer. It returns true only when the writer has
            // finished and left _isLoadTabsFinish true. Early-exit paths call CompleteAdding and
            // return false without waiting for the writer.
            try
            {
                if (_taskCommand.IsCancel)
                {
                    // A cancel before any file is read reports a warning. After CompleteAdding,
                    // the writer's blocking Take throws InvalidOperationException once the queue
                    // is empty, and that sends the writer down its rollback path.
                    DoReport(Editor.Domain.Lang.MyLang.WarningReportTitle007, Editor.Domain.Lang.MyLang.WarningReportDesc001, "", Brushes.Red);
                    _queue.CompleteAdding();
                    return false;
                }

                // _isSuccess is set only in the writer's final block. If the writer has already
                // ended, for example on an early cancel inside it, no file is read and the method
                // goes straight to the wait below.
                if (!_isSuccess)
                {
                    #region///判断文件
                    // Every path in the dictionary is checked before any row is read, and the
                    // first bad file aborts the import. CheckCsvFile also overwrites _csvEncoding
                    // for each file. With two files, the encoding detected for the second file is
                    // therefore used when counting and reading both.
                    foreach (string value in _csvPaths.Values)
                    {
                        if (!string.IsNullOrEmpty(CheckCsvFile(value)))
                        {
                            // The third argument is a resource string that DoReport stores as the
                            // report item's Desc.
                            DoReport(Editor.Domain.Lang.MyLang.WarningReportTitle007, Editor.Domain.Lang.MyLang.WarningReportDesc001, StringResources.y3XMnirJDZ(13928), Brushes.Red);
                            _queue.CompleteAdding();
                            return false;
                        }
                    }
                    #endregion

                    #region///判断文件条数
                    // _total is the sum of FileHelper.GetMaxCount over all files and is the
                    // denominator passed to the progress callback. For example, files counting 100
                    // and 2000 give a _total of 2100.
                    foreach (string value in _csvPaths.Values)
                    {
                        int rowCount = FileHelper.GetMaxCount(value, _csvEncoding);
                        _total += rowCount;
                    }
                    #endregion

                    #region///Plan数据下载
                    //Plan数据下载
                    if (_csvPaths.ContainsKey(ImportKind.Plan))
                    {
                        // The order Plan, Group, Keyword, Idea matters. The writer consumes rows
                        // in queue order, group rows look up _plans, and keyword and idea rows
                        // look up both _plans and _groups. A group queued before its plan would be
                        // skipped as an orphan.
                        DownloadCsvFileData(ImportKind.Plan, _csvPaths[ImportKind.Plan]);
                    }
                    #endregion

                    #region///Group数据下载
                    //Group数据下载
                    if (_csvPaths.ContainsKey(ImportKind.Group))
                    {
                        // Group rows are read only after all plan rows have been queued, so every
                        // plan row is written before the first group row is taken.
                        DownloadCsvFileData(ImportKind.Group, _csvPaths[ImportKind.Group]);
                    }
                    #endregion

                    #region///Keyword数据下载
                    //Keyword数据下载
                    if (_csvPaths.ContainsKey(ImportKind.Keyword))
                    {
                        // Keyword rows need both their plan and their group to be in the caches
                        // already, so they come after the Plan and Group files.
                        DownloadCsvFileData(ImportKind.Keyword, _csvPaths[ImportKind.Keyword]);
                    }
                    #endregion

                    #region///Idea数据下载
                    //Idea数据下载
                    if (_csvPaths.ContainsKey(ImportKind.Idea))
                    {
                        // Idea rows have the same parent lookups as keyword rows and are read
                        // last.
                        DownloadCsvFileData(ImportKind.Idea, _csvPaths[ImportKind.Idea]);
                    }
                    #endregion

                    // Null is the end marker. When the writer takes it, it runs the remaining-data
                    // download and leaves its loop. The marker is added even after a read failure
                    // or a cancel that stopped reading, so the writer always reaches that branch,
                    // where _readFailed or the cancel turns the result false.
                    _queue.Add(null);
                }

                //等待写入线程结束
                while (!_isSuccess)
                {
                    // Polling with a 1 ms sleep and DoEvent keeps the UI responsive while the
                    // writer works. The loop ends only when the writer's final block sets
                    // _isSuccess.
                    Thread.Sleep(1);
                    DoEventHelper.DoEvent();
                }

                // _isLoadTabsFinish is assigned by the writer before it sets _isSuccess, so the
                // value read here is the writer's final verdict.
                if (_isLoadTabsFinish)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Exceptions here, for example from counting rows, are logged and reported with
                // ex.Message. CompleteAdding makes the writer's next Take on an empty queue throw,
                // which sends it down its rollback path. The method returns without waiting for
                // the writer.
                LogContext.GetLogger().Print.Error(ex);
                DoReport(Editor.Domain.Lang.MyLang.WarningReportTitle007, Editor.Domain.Lang.MyLang.WarningReportDesc001, ex.Message, Brushes.Red);
                _queue.CompleteAdding();
                return false;
            }
        }
        #endregion

        #region 下载File数据
        /// <summary>
        /// 下载File数据
        /// </summary>
        /// <param name="csvType">匹配域</param>
        /// <param name="path">文件路径</param>
        /// <returns>文件是否通过检验</returns>
        private bool DownloadCsvFileData(ImportKind csvType, string path)
        {
            // Reads one CSV file and adds one IImportRow per data line to the queue, keeping only
            // the columns registered for the kind. It returns false on an empty header or an
            // exception and sets _readFailed; the writer sees the failure only through that flag.
            try
            {
                // The reader uses _csvEncoding, last set by CheckCsvFile, and a CsvHelper
                // configuration built from _csvSeparator ("~").
                using (StreamReader textReader = new StreamReader(path, _csvEncoding))
                using (CsvReader csvReader = new CsvReader(textReader, Editor.BLL.CSVConfig.GetConfig(_csvSeparator)))
                {
                    // CsvHelper needs one Read before ReadHeader, and this makes the first record
                    // of the file the header. Every later Read yields a data row.
                    csvReader.Read();
                    csvReader.ReadHeader();

                    string[] rowFields = csvReader.HeaderRecord;
                    if (rowFields == null || rowFields.Length == 0)
                    {
                        // A file without header fields reports an error and sets _readFailed. No
                        // rows from this file are queued, but the other files are still read.
                        DoReport(Editor.Domain.Lang.MyLang.WarningReportTitle007, Editor.Domain.Lang.MyLang.WarningReportDesc001, Editor.Domain.Lang.MyLang.ErrorReportDesc00e, Brushes.Red);
                        _readFailed = true;
                        return false;
                    }

                    // Maps each header title to its column index. If a title appears twice, the
                    // later column wins: headers "A~B~A" give A → 2.
                    Dictionary<string, int> fieldIndex = new Dictionary<string, int>();//匹配域的下标
                    for (int i = 0; i < rowFields.Length; i++)
                    {
                        fieldIndex[rowFields[i]] = i;
                    }

                    //开始读行
                    while (csvReader.Read())
                    {
                        // Once the writer has ended, for example after a failed insert, reading
                        // stops so no more rows are queued that nobody will take.
                        if (_isSuccess)
                        {
                            break;
                        }

                        // Every data line gets a new row object tagged with the file's kind. The
                        // writer uses that kind to choose the handler.
                        IImportRow model = new IImportRow();
                        model.SetKind(csvType);

                        #region 添加行
                        //开始读行
                        if (csvType != ImportKind.Other)
                        {
                            model.SetCells(new List<ImportCell>());
                            List<Record> matchList = new List<Record>();
                            // The columns to copy come from ColumnMappingRegistry for this kind.
                            // With no entry, matchList stays empty and the row is queued with no
                            // cells, so the writer inserts an entity built only from defaults.
                            if (ColumnMappingRegistry.ColumnsByKind.ContainsKey(csvType))
                            {
                                matchList = ColumnMappingRegistry.ColumnsByKind[csvType];
                            }
                            foreach (Record item in matchList)
                            {
                                // A registered column that the header lacks is skipped, so that
                                // field keeps the value set by SetAddDefault.
                                if (!fieldIndex.ContainsKey(item.Title))
                                {
                                    continue;
                                }

                                // Each cell keeps the header title, the record's note and the raw
                                // text. The writer's Set*No methods switch on the note, not on the
                                // title.
                                ImportCell value = new ImportCell();
                                value.Title = item.Title;
                                value.SetNote(item.GetNote());
                                value.SetValue(csvReader.GetField<string>(fieldIndex[item.Title]));
                                model.GetCells().Add(value);
                            }

                            // Back-pressure: the reader waits while the queue holds more than
                            // QueueMaxCount rows, so a large file is not buffered whole in memory.
                            // Cancelling breaks the wait, and the check below then drops the row.
                            // A writer that has ended breaks it too, and the next read stops.
                            while (_queue.Count > EditorConfig.QueueMaxCount && !_isSuccess)
                            {
                                if (_taskCommand.IsCancel)
                                {
                                    break;
                                }
                                Thread.Sleep(1);
                            }
                            if (_taskCommand.IsCancel)
                            {
                                // Breaking still returns true, so TryImport goes on to the next
                                // file. Reading of that file also stops at its first data line, at
                                // the same cancel check.
                                break;
                            }
                            _queue.Add(model);
                        }
                        #endregion
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from I/O or CSV parsing are logged and set _readFailed. Rows already
                // queued from this file are still written by the writer, but the final result is
                // false and the transaction is rolled back.
                LogContext.GetLogger().Print.Error(Editor.Domain.Lang.MyLang.ErrorReportTitle00b, ex);
                _readFailed = true;
                return false;
            }
        }
        #endregion

        #region 进度
        /// <summary>
        /// Progress callback passed to DataDownloader. It reports the count it receives, formatted
        /// with Config.NumberFormatThousand, as a reading message with no colour.
        /// </summary>
        private void Reporting(int count)
        {
            string title = Editor.Domain.Lang.MyLang.ReadingWarningReportTitle00a;
            string desc = string.Format(Editor.Domain.Lang.MyLang.ReadingWarningReportDesc001, count.ToString(Config.NumberFormatThousand));
            DoReport(title, desc, "", null);
        }
        #endregion

        #region 写入队列
        /// <summary>
        /// 从队列里读取数据,写入数据库里
        /// </summary>
        private void WriteFromQueue()
        {
            // The DBHelper for this task key supplies the connection and the transaction.
            // ReleaseWriter in the outer final block is always reached once construction succeeds.
            DBHelper helper = new DBHelper(_taskCommand.Key);
            try
            {
                string delPath = string.Empty;
                // BackIsAppend has to run before BeginTransaction, because it closes the
                // connection, moves the database file and reopens the connection. isAppend is true
                // only when ClearOther is set and a fresh database was put in place. delPath then
                // names the backup file.
                bool isAppend = BackIsAppend(helper.Conn, out delPath);
                // Clearing, every insert, NegativeWordFactory.SaveNewWord and the remaining-data
                // download all run inside this one transaction. Commit and Rollback therefore
                // decide all of it together.
                helper.BeginTransaction();
                try
                {
                    try
                    {
                        #region///取消
                        // A cancel before clearing rolls back and, if a backup was made, moves it
                        // back into place. The return still passes through both final blocks, so
                        // the cleanup thread starts and _isSuccess is set.
                        if (_taskCommand.IsCancel)
                        {
                            DoReport(Editor.Domain.Lang.MyLang.WarningReportTitle007, Editor.Domain.Lang.MyLang.WarningReportDesc001, "", Brushes.Red);
                            _isLoadTabsFinish = false;
                            helper.Rollback();
                            if (isAppend && !delPath.Equals(string.Empty))
                            {
                                DeleteOriginalDB(delPath, helper.Conn);
                            }
                            return;
                        }
                        #endregion

                        DoReport(StringResources.y3XMnirJDZ(17672), StringResources.y3XMnirJDZ(17688), "", null);
                        // Tables are cleared inside the open transaction, so a later rollback
                        // brings the deleted rows back. The cache for the key is cleared after
                        // this; failure paths call ReloadCache instead.
                        ClearTables(helper.Conn, isAppend);
                        CacheManager.ClearCache(_taskCommand.Key);
                        DoReport(StringResources.y3XMnirJDZ(17672), StringResources.y3XMnirJDZ(12506), "", null);

                        #region///开始下载
                        //开始处理
                        while (true)
                        {
                            // Cancel is checked once per loop, before Take. A cancel that arrives
                            // while Take is blocked is seen only after the next row or the end
                            // marker arrives.
                            if (_taskCommand.IsCancel)
                            {
                                DoReport(Editor.Domain.Lang.MyLang.WarningReportTitle007, Editor.Domain.Lang.MyLang.WarningReportDesc001, "", Brushes.Red);
                                _isLoadTabsFinish = false;
                                break;
                            }
                            // Take blocks until the reader adds a row. If TryImport has called
                            // CompleteAdding and the queue is empty, Take throws
                            // InvalidOperationException, which is handled by the catch below.
                            IImportRow rowModel = _queue.Take();
                            #region//检测到队列结束后关闭循环
                            if (rowModel != null)
                            {
                                // _current counts every row taken, including rows later skipped as
                                // orphans or of unknown kind. With a PerRefreshCount of N, the
                                // thread yields and pumps events on rows N, 2N and so on.
                                _current++;
                                if (_current % EditorConfig.PerRefreshCount == 0)
                                {
                                    Thread.Sleep(1);
                                    DoEventHelper.DoEventPro();
                                }
                            }
                            else
                            {   //文件数据写入完成后，下载其余数据
                                // Reaching the end marker counts as success for the file rows only
                                // when no file failed to read and no cancel came. Only then is it
                                // replaced by the result of the remaining account-data download,
                                // which runs on the same connection inside the same transaction.
                                _isLoadTabsFinish = !_readFailed && !_taskCommand.IsCancel;
                                // DataDownloader reuses this connection, so the remaining data
                                // joins the same transaction. Reporting receives its progress
                                // counts.
                                DataDownloader downloader = new DataDownloader(_taskCommand, helper.Conn, _downloadType, new Action<int>(Reporting));
                                // The && short-circuits: when the file rows already failed,
                                // DownloadRemainingData is not called at all.
                                _isLoadTabsFinish = _isLoadTabsFinish && downloader.DownloadRemainingData();
                                if (_isLoadTabsFinish)
                                {
                                    TabsFactory.Load(_taskCommand.Key);
                                }
                                break;
                            }
                            #endregion
                            #region//当前行
                            bool b = false;
                            // The row's kind selects the handler. An unknown kind hits continue,
                            // so the row is dropped without affecting the result and without the
                            // PMLgUn50Lk call.
                            switch (rowModel.GetKind())
                            {
                                case ImportKind.Plan:
                                    b = ReadPlanFromFile(helper.Conn, rowModel);
                                    break;
                                case ImportKind.Group:
                                    b = ReadGroupFromFile(helper.Conn, rowModel);
                                    break;
                                case ImportKind.Keyword:
                                    b = ReadKeywordFromFile(helper.Conn, rowModel);
                                    break;
                                case ImportKind.Idea:
                                    b = ReadIdeaFromFile(helper.Conn, rowModel);
                                    break;
                                default:
                                    continue;
                            }

                            // A handler returns false only when an exception occurs while building
                            // or inserting the entity, and that ends the import as a failure. Rows
                            // skipped for a missing parent return true and do not stop the loop.
                            if (!b)
                            {
                                _isLoadTabsFinish = false;
                                break;
                            }
                            // PMLgUn50Lk is called on the row object only after its handler
                            // succeeded.
                            rowModel.PMLgUn50Lk();
                            #endregion
                        }
                        #endregion

                        // On success, new negative words are saved and tabs loaded before the
                        // commit, so both are part of the committed data.
                        if (_isLoadTabsFinish)
                        {
                            NegativeWordFactory.SaveNewWord(_taskCommand.Key, helper.Conn);
                            TabsFactory.Load(_taskCommand.Key);
                            helper.Commit();
                        }
                        else
                        {
                            // On failure everything since BeginTransaction is undone. When the old
                            // file was moved aside, the cached insert commands are disposed and
                            // the cache emptied before DeleteOriginalDB closes the connection and
                            // moves the backup back over the database file.
                            helper.Rollback();
                            if (isAppend && !delPath.Equals(string.Empty))
                            {
                                foreach (EDataType type in _commonCommands.Keys)
                                {
                                    _commonCommands[type].Dispose();
                                }
                                _commonCommands.Clear();
                                DeleteOriginalDB(delPath, helper.Conn);
                            }
                            // The report and ReloadCache come after the rollback and restore, so
                            // the cache is rebuilt from the data that is now on disk.
                            DoReport(Editor.Domain.Lang.MyLang.WarningReportTitle007, Editor.Domain.Lang.MyLang.WarningReportDesc001, StringResources.y3XMnirJDZ(13878), Brushes.Red);
                            CacheManager.ReloadCache(_taskCommand.Key);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception anywhere in the transaction follows the same steps as the
                        // failure branch: rollback, restore of the backup when one was made, a
                        // report with ex.Message and a cache reload. It then sets
                        // _isLoadTabsFinish to false before logging.
                        if (helper != null)
                        {
                            helper.Rollback();
                        }
                        if (isAppend && !delPath.Equals(string.Empty))
                        {
                            foreach (EDataType type in _commonCommands.Keys)
                            {
                                _commonCommands[type].Dispose();
                            }
                            _commonCommands.Clear();
                            DeleteOriginalDB(delPath, helper.Conn);
                        }
                        DoReport(Editor.Domain.Lang.MyLang.WarningReportTitle007, Editor.Domain.Lang.MyLang.WarningReportDesc001, ex.Message, Brushes.Red);
                        CacheManager.ReloadCache(_taskCommand.Key);
                        _isLoadTabsFinish = false;
                        LogContext.GetLogger().Print.Error(ex);
                        return;
                    }
                }
                finally
                {
                    // Once the transaction has begun, every exit starts a background thread that
                    // deletes the backup file at delPath if it still exists and is not locked.
                    // After a commit with ClearOther this removes the previous database. After a
                    // restore the file has already been moved back, so nothing is deleted.
                    Thread clearThread = new Thread(new ParameterizedThreadStart(ClearBackIsAppend));
                    clearThread.IsBackground = true;
                    clearThread.Start(delPath);
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown before the inner block, for example by BackIsAppend's reopen
                // or by BeginTransaction, are only logged. _isLoadTabsFinish then keeps whatever
                // value it had.
                LogContext.GetLogger().Print.Error(ex);
            }
            finally
            {
                // _isSuccess is set last, after every assignment to _isLoadTabsFinish, because
                // TryImport's wait loop and DownloadCsvFileData's read loop both stop on it.
                helper.ReleaseWriter();
                _isSuccess = true;
            }
        }
        #endregion

        #region 清空原有数据
        /// <summary>
        /// 清空原有数据
        /// </summary>
        private bool ClearTables(DbConnection conn, bool isAppend)
        {
            // Deletes existing rows on the writer's connection inside its transaction. Three cases
            // arise. With ClearOther and no backup, the plan, group, keyword, idea, negative word
            // and tab tables are cleared. With ClearOther and a backup, nothing is deleted because
            // a new database is in place. Without ClearOther, only the data for
            // _downloadType.PlanIDs is removed.
            try
            {
                #region///取消
                if (_taskCommand.IsCancel)
                {
                    // A cancel skips all deletes and marks the result false.
                    DoReport(Editor.Domain.Lang.MyLang.WarningReportTitle007, Editor.Domain.Lang.MyLang.WarningReportDesc001, "", Brushes.Red);
                    _isLoadTabsFinish = false;
                    return false;
                }
                #endregion

                #region///其他对象
                if (_downloadType.ClearOther)
                {
                    // With isAppend true, BackIsAppend has already moved the old file aside and
                    // initialised a new database, so there are no old rows to delete.
                    if (!isAppend)
                    {
                        // Each action checks cancel first, so a cancel part way through skips the
                        // deletes that have not run yet. Each delete command is built with a null
                        // where list, unlike the PlanIDs filter in the branch below.
                        Pro.Common.Helper.NewParallel.SerialInvoke
                        (
                            () =>
                            {
                                if (_taskCommand.IsCancel)
                                {
                                    return;
                                }
                                //清空计划
                                DbCommand deleteDBCommand = DalFactory.EditorDB.Plan.GetDeleteCommand(conn, null);
                                DalFactory.EditorDB.Plan.ExecuteNonQuery(deleteDBCommand);
                            },
                            () =>
                            {
                                if (_taskCommand.IsCancel)
                                {
                                    return;
                                }
                                //清空单元
                                DbCommand deleteDBCommand = DalFactory.EditorDB.Group.GetDeleteCommand(conn, null);
                                DalFactory.EditorDB.Group.ExecuteNonQuery(deleteDBCommand);
                            },
                            () =>
                            {
                                if (_taskCommand.IsCancel)
                                {
                                    return;
                                }
                                //清空关键词
                                DbCommand deleteDBCommand = DalFactory.EditorDB.Keyword.GetDeleteCommand(conn, null);
                                DalFactory.EditorDB.Keyword.ExecuteNonQuery(deleteDBCommand);
                            },
                            () =>
                            {
                                if (_taskCommand.IsCancel)
                                {
                                    return;
                                }
                                //清空创意
                                DbCommand deleteDBCommand = DalFactory.EditorDB.Idea.GetDeleteCommand(conn, null);
                                DalFactory.EditorDB.Idea.ExecuteNonQuery(deleteDBCommand);
                            },
                            () =>
                            {
                                if (_taskCommand.IsCancel)
                                {
                                    return;
                                }
                                //清空否定词
                                DbCommand deleteDBCommand = DalFactory.EditorDB.NegativeWord.GetDeleteCommand(conn, null);
                                DalFactory.EditorDB.NegativeWord.ExecuteNonQuery(deleteDBCommand);
                            },
                            () =>
                            {
                                if (_taskCommand.IsCancel)
                                {
                                    return;
                                }
                                //清空Tabs
                                DbCommand deleteDBCommand = DalFactory.EditorDB.Tabs.GetDeleteCommand(conn, null);
                                DalFactory.EditorDB.Tabs.ExecuteNonQuery(deleteDBCommand);
                            }
                        );
                    }
                }
                #endregion

                #region///指定计划Id,删除
                else
                {
                    // This branch deletes only plans, groups, keywords and ideas. Negative words
                    // and tabs are left untouched when specific plans are imported.
                    Pro.Common.Helper.NewParallel.SerialInvoke(
                    () =>
                    {
                        if (_taskCommand.IsCancel)
                        {
                            return;
                        }

                        List<SqlWhere> wheres = new List<SqlWhere>();
                        // Plans are matched on their own ID column and their children on PlanID.
                        // For example, PlanIDs {5, 7} removes plans 5 and 7 and every group,
                        // keyword and idea whose PlanID is 5 or 7, and keeps all other plans.
                        SqlWhere where = DalFactory.EditorDB.Plan.GetWhereContain(ESqlConnectionSign.And, "ID", _downloadType.PlanIDs);
                        wheres.Add(where);
                        //清空计划
                        DbCommand deleteDBCommand = DalFactory.EditorDB.Plan.GetDeleteCommand(conn, wheres);
                        DalFactory.EditorDB.Plan.ExecuteNonQuery(deleteDBCommand);
                    },
                    () =>
                    {
                        if (_taskCommand.IsCancel)
                        {
                            return;
                        }
                        List<SqlWhere> wheres = new List<SqlWhere>();
                        SqlWhere where = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, "PlanID", _downloadType.PlanIDs);
                        wheres.Add(where);
                        //清空单元
                        DbCommand deleteDBCommand = DalFactory.EditorDB.Group.GetDeleteCommand(conn, wheres);
                        DalFactory.EditorDB.Group.ExecuteNonQuery(deleteDBCommand);
                    },
                    () =>
                    {
                        if (_taskCommand.IsCancel)
                        {
                            return;
                        }
                        List<SqlWhere> wheres = new List<SqlWhere>();
                        SqlWhere where = DalFactory.EditorDB.Keyword.GetWhereContain(ESqlConnectionSign.And, "PlanID", _downloadType.PlanIDs);
                        wheres.Add(where);
                        //清空关键词
                        DbCommand deleteDBCommand = DalFactory.EditorDB.Keyword.GetDeleteCommand(conn, wheres);
                        DalFactory.EditorDB.Keyword.ExecuteNonQuery(deleteDBCommand);
                    },
                    () =>
                    {
                        if (_taskCommand.IsCancel)
                        {
                            return;
                        }
                        List<SqlWhere> wheres = new List<SqlWhere>();
                        SqlWhere where = DalFactory.EditorDB.Idea.GetWhereContain(ESqlConnectionSign.And, "PlanID", _downloadType.PlanIDs);
                        wheres.Add(where);
                        //清空创意
                        DbCommand deleteDBCommand = DalFactory.EditorDB.Idea.GetDeleteCommand(conn, wheres);
                        DalFactory.EditorDB.Idea.ExecuteNonQuery(deleteDBCommand);
                    });
                }
                #endregion

                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged and false returned. The rows deleted so far stay deleted
                // only if the transaction is later committed.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion

        #region 读文件里的计划信息
        /// <summary>
        /// 读文件里的计划信息
        /// </summary>
        /// <param name="conn">数据库连接</param>
        /// <param name="model">行对象</param>
        /// <returns>是否成功</returns>
        private bool ReadPlanFromFile(DbConnection conn, IImportRow model)
        {
            // Builds a plan from the task defaults and the row's cells, then inserts it. The plan
            // is cached in _plans under its file ID so that later group, keyword and idea rows can
            // take its UUID. It returns false only on an exception, which ends the import.
            try
            {
                MPlan plan = new MPlan();
                // Defaults are applied first, so any cell that parses overrides them, and fields
                // whose cells are missing or unparsable keep the default.
                BPlan.SetAddDefault(_taskCommand.Key, plan);

                #region///赋值
                SetPlanNo(plan, model);
                #endregion

                //取消有效
                if (plan.BidPrefer == EBidPrefer.Mobile)
                {
                    // The value read for the mobile ratio column is overridden here. In SetPlanNo,
                    // the PCPriceRatio column is stored in plan.PriceRatio and MobilePriceRatio in
                    // plan.PCPriceRatio. A Mobile bid preference therefore sets the mobile-column
                    // field to -1, and any other preference sets the PC-column field to -1.
                    plan.PCPriceRatio = -1;
                }
                else
                {
                    plan.PriceRatio = -1;
                }

                //标签默认
                plan.Tag = 0;

                // UpdateRepeat and UpdateBak run on the finished object, after the cells and the
                // ratio rule, so they see the final field values.
                BPlan.UpdateRepeat(plan);
                BPlan.UpdateBak(plan);
                DbCommand insertDBCommand = null;
                // One insert command per data type is created on the first row and kept in
                // _commonCommands. Later rows only reset its parameters. Only the writer thread
                // touches it, and it is disposed on failure paths that restore a backup.
                if (_commonCommands.ContainsKey(EDataType.Plan))
                {
                    insertDBCommand = _commonCommands[EDataType.Plan];
                }
                else
                {
                    insertDBCommand = DalFactory.EditorDB.Plan.GetInsertCommand(conn);
                    _commonCommands[EDataType.Plan] = insertDBCommand;
                }
                DalFactory.EditorDB.Plan.SetParameter(insertDBCommand, plan);
                DalFactory.EditorDB.Plan.ExecuteNonQuery(insertDBCommand);
                // Keyed by the plan ID from the file. A second row with the same ID overwrites the
                // cache entry, so later children take the UUID of the last such plan, even though
                // both plans are inserted.
                _plans[plan.ID] = plan;
                // Progress is reported as raw counts. For example, the 150th row taken out of a
                // _total of 600 calls _process(150, 600, Plan).
                _process(_current, _total, EDataType.Plan);

                return true;
            }
            catch (Exception ex)
            {
                // Logged and returned as false, which makes the writer roll back the whole import.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 赋值计划
        /// </summary>
        /// <param name="plan">计划</param>
        /// <param name="model">行对象</param>
        private void SetPlanNo(MPlan plan, IImportRow model)
        {
            // Each cell is matched on its note, which comes from the column registry, not on its
            // header title. A failed TryParse runs continue, which moves to the next cell and
            // leaves the field as it was. An exception ends the loop and is only logged, so the
            // remaining cells are not applied but the plan is still inserted.
            try
            {
                foreach (ImportCell item in model.GetCells())
                {
                    string key = item.GetNote();
                    switch (key)
                    {
                        case "ID":
                            // The ID becomes the key used for the _plans cache and for matching
                            // the PlanID of child rows.
                            plan.ID = item.GetValue().ToLong();
                            break;
                        case ImportCell.Name:
                            plan.Name = item.GetValue();
                            // PinYin is derived from the name as soon as it is set, so it always
                            // follows the imported name rather than the default.
                            plan.PinYin = PinYinConverter.GetFirst(plan.Name);
                            break;
                        case ImportCell.Budget:
                            double budget;
                            if (!_bll.TryParseBudget(item.GetValue(), out budget))
                            { continue; }
                            plan.Budget = budget;
                            break;
                        case ImportCell.RmktPause:
                            ERmktPause pause;
                            if (!_bll.TryParseRmktPause(item.GetValue(), out pause))
                            { continue; }
                            plan.RmktPause = pause;
                            break;
                        case ImportCell.Regions:
                            string regions;
                            if (!_bll.TryParseRegions(item.GetValue(), out regions))
                            { continue; }
                            plan.Regions = regions;
                            break;
                        case ImportCell.ExcludeIps:
                            string excludeIps;
                            if (!_bll.TryParseExcludeIps(item.GetValue(), out excludeIps))
                            { continue; }
                            plan.ExcludeIps = excludeIps;
                            break;
                        case ImportCell.Negative:
                            string Negative;
                            // The cell text is turned into a JSON array of negative word IDs for
                            // this task key. The count is that array's length, and 0 when it
                            // deserializes to null or to an empty list. For example, "[3,8,12]"
                            // gives NegativeCount 3.
                            if (!_bll.TryGetNegativeWordIdsJson(_taskCommand.Key, item.GetValue(), out Negative))
                            { continue; }
                            plan.Negative = Negative;
                            int negativeCount = 0;
                            List<long> negativeList = JsonHelper.Deserialize<List<long>>(Negative);
                            if (negativeList != null && negativeList.Count> 0)
                            {
                                negativeCount = negativeList.Count;
                            }
                            plan.NegativeCount = negativeCount;                           
                            break;
                        case ImportCell.ExactNegative:
                            string exactNegative;
                            // Same conversion as the Negative case, stored in the exact-negative
                            // fields. The two cells are handled independently.
                            if (!_bll.TryGetNegativeWordIdsJson(_taskCommand.Key, item.GetValue(), out exactNegative))
                            { continue; }
                            plan.ExactNegative = exactNegative;
                            int exactNegativeCount = 0;
                            List<long> exactNegativeList = JsonHelper.Deserialize<List<long>>(exactNegative);
                            if (exactNegativeList != null && exactNegativeList.Count > 0)
                            {
                                exactNegativeCount = exactNegativeList.Count;
                            }
                            plan.ExactNegativeCount = exactNegativeCount;                            
                            break;
                        case ImportCell.Schedule:
                            string schedule;
                            if (!_bll.TryParseSchedule(item.GetValue(), out schedule))
                            { continue; }
                            plan.Schedule = schedule;
                            break;
                        case ImportCell.ShowProb:
                            EShowProb prob;
                            if (!_bll.TryParseShowProb(item.GetValue(), out prob))
                            { continue; }
                            plan.ShowProb = prob;
                            break;
                        case ImportCell.Device:
                            EDeviceType deviceType;
                            if (!_bll.TryParseDeviceType(item.GetValue(), out deviceType))
                            { continue; }
                            plan.Device = deviceType;
                            break;
                        case ImportCell.PCPriceRatio:
                            double PriceRatio;
                            // The PCPriceRatio column is stored in plan.PriceRatio. The
                            // MobilePriceRatio column below is stored in plan.PCPriceRatio.
                            // ReadPlanFromFile relies on this mapping when it applies the
                            // BidPrefer rule.
                            if (!_bll.TryParsePlanPriceRatio(item.GetValue(), out PriceRatio))
                            { continue; }
                            plan.PriceRatio = PriceRatio;
                            break;
                        case ImportCell.MobilePriceRatio:
                            double MobilePriceRatio;
                            if (!_bll.TryParsePlanPriceRatio(item.GetValue(), out MobilePriceRatio))
                            { continue; }
                            plan.PCPriceRatio = MobilePriceRatio;
                            break;
                        case ImportCell.RmktPriceRatio:
                            double rmktPriceRatio;
                            // The plan price ratio parser is shared by both device ratio columns
                            // and the retargeting ratio column.
                            if (!_bll.TryParsePlanPriceRatio(item.GetValue(), out rmktPriceRatio))
                            { continue; }
                            plan.RmktPriceRatio = rmktPriceRatio;
                            break;
                        case ImportCell.IsDynamicHotRedirect:
                            EDynamicStatus hotRedirect;
                            if (!_bll.TryParseDynamicStatus(item.GetValue(), out hotRedirect))
                            { continue; }
                            plan.IsDynamicHotRedirect = hotRedirect;
                            break;
                        case ImportCell.IsDynamicTagSublink:
                            EDynamicStatus tagSublink;
                            if (!_bll.TryParseDynamicStatus(item.GetValue(), out tagSublink))
                            { continue; }
                            plan.IsDynamicTagSublink = tagSublink;
                            break;
                        case ImportCell.IsDynamicCreative:
                            EDynamicStatus creative;
                            if (!_bll.TryParseDynamicStatus(item.GetValue(), out creative))
                            { continue; }
                            plan.IsDynamicCreative = creative;
                            break;
                        case ImportCell.IsDynamicTitle:
                            EDynamicStatus title;
                            if (!_bll.TryParseDynamicStatus(item.GetValue(), out title))
                            { continue; }
                            plan.IsDynamicTitle = title;
                            break;
                        case ImportCell.Pause:
                            EPause pause1;
                            if (!_bll.TryParsePause(item.GetValue(), out pause1))
                            { continue; }
                            plan.Pause = pause1;
                            break;
                        case ImportCell.OnlineStatus:
                            EOnlineStatus onlineStatus;
                            if (!_bll.TryGetOnlineStatus(EDataType.Plan, item.GetValue(), out onlineStatus))
                            { continue; }
                            plan.OnlineStatus = onlineStatus;
                            break;
                        case ImportCell.BudgetOfflineTime:
                            // The budget offline time is stored as raw text with no parsing.
                            plan.BudgetOfflineTime = item.GetValue();
                            break;
                        case ImportCell.CampaignType:
                            ECampaignType campaignType;
                            if (!_bll.TryParseCampaignType(item.GetValue(), out campaignType))
                            { continue; }
                            plan.CampaignType = campaignType;
                            break;
                        case ImportCell.BidPrefer:
                            EBidPrefer bidPrefer;
                            // An unparsable BidPrefer keeps the default. The value chosen here
                            // decides which ratio ReadPlanFromFile resets, and it is copied to
                            // every group of this plan.
                            if (_bll.TryParseBidPrefer(item.GetValue(), out bidPrefer))
                            {
                                plan.BidPrefer = bidPrefer;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged but not rethrown, so ReadPlanFromFile goes on to insert
                // a partly filled plan.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region 读文件里的单元信息
        /// <summary>
        /// 读文件里的单元信息
        /// </summary>
        /// <param name="conn">数据库连接</param>
        /// <param name="model">行对象</param>
        /// <returns>是否成功</returns>
        private bool ReadGroupFromFile(DbConnection conn, IImportRow model)
        {
            // Builds a group from defaults and the row's cells, links it to its cached plan,
            // inserts it and caches it in _groups by ID. A group whose PlanID is not in _plans is
            // skipped. The return value is false only on an exception.
            try
            {
                MGroup group = new MGroup();
                BGroup.SetAddDefault(_taskCommand.Key, group);

                #region///赋值
                SetGroupNo(group, model);
                #endregion

                //找不到对应的计划则不下载
                if (!_plans.ContainsKey(group.PlanID))
                {
                    // Returning true keeps the import going. The group is neither inserted nor
                    // cached, so its keywords and ideas are skipped as orphans too.
                    return true;
                }

                // The parent's UUID and BidPrefer come from the cached plan object, overriding
                // anything the row or the defaults set for BidPrefer.
                group.PlanUUID = _plans[group.PlanID].UUID;
                group.BidPrefer = _plans[group.PlanID].BidPrefer;

                //取消有效
                if (group.PriceRatio == -2 && group.PCPriceRatio == -2)
                {
                    // This applies only when both ratio fields still hold -2 after the cells. A
                    // Mobile preference sets PriceRatio (the PC column) to -1, and any other
                    // preference sets PCPriceRatio (the mobile column) to -1, which is the
                    // opposite field from the plan rule.
                    if (group.BidPrefer == EBidPrefer.Mobile)
                    {
                        group.PriceRatio = -1;
                    }
                    else
                    {
                        group.PCPriceRatio = -1;
                    }
                }
                //标签默认
                group.Tag = 0;

                BGroup.UpdateRepeat(group);
                BGroup.UpdateBak(group);
                DbCommand insertDBCommand = null;
                // The group insert command is created on the first group row and reused, in the
                // same way as for plans.
                if (_commonCommands.ContainsKey(EDataType.Group))
                {
                    insertDBCommand = _commonCommands[EDataType.Group];
                }
                else
                {
                    insertDBCommand = DalFactory.EditorDB.Group.GetInsertCommand(conn);
                    _commonCommands[EDataType.Group] = insertDBCommand;
                }
                DalFactory.EditorDB.Group.SetParameter(insertDBCommand, group);
                DalFactory.EditorDB.Group.ExecuteNonQuery(insertDBCommand);
                // Cached so that keyword and idea rows can take the group's UUID. A duplicate
                // group ID overwrites the earlier entry.
                _groups[group.ID] = group;
                _process(_current, _total, EDataType.Group);

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 赋值单元
        /// </summary>
        /// <param name="group">单元</param>
        /// <param name="model">行对象</param>
        private void SetGroupNo(MGroup group, IImportRow model)
        {
            // Works like SetPlanNo: cells are matched on their note, unparsable values keep the
            // default, and an exception stops the remaining cells without failing the row.
            try
            {
                foreach (ImportCell item in model.GetCells())
                {
                    string key = item.GetNote();
                    switch (key)
                    {
                        case "PlanID":
                            // PlanID links the group to a plan in _plans. Groups whose plan was
                            // skipped or never read are dropped by ReadGroupFromFile.
                            group.PlanID = item.GetValue().ToLong();
                            break;
                        case "ID":
                            group.ID = item.GetValue().ToLong();
                            break;
                        case ImportCell.Name:
                            group.Name = item.GetValue();
                            group.PinYin = PinYinConverter.GetFirst(group.Name);
                            break;
                        case ImportCell.Price:
                            double price;
                            if (!_bll.TryParseGroupPrice(item.GetValue(), out price))
                            { continue; }
                            group.Price = price;
                            break;
                        case ImportCell.ExactRatio:
                            double exactRatio;
                            // All three match ratio columns share one parser and differ only in
                            // the field that receives the value.
                            if (!_bll.TryParseMatchRatio(item.GetValue(), out exactRatio))
                            { continue; }
                            group.ExactRatio = exactRatio;
                            break;
                        case ImportCell.PhraseRatio:
                            double phraseRatio;
                            if (!_bll.TryParseMatchRatio(item.GetValue(), out phraseRatio))
                            { continue; }
                            group.PhraseRatio = phraseRatio;
                            break;
                        case ImportCell.BroadRatio:
                            double broadRatio;
                            if (!_bll.TryParseMatchRatio(item.GetValue(), out broadRatio))
                            { continue; }
                            group.BroadRatio = broadRatio;
                            break;
                        case ImportCell.Negative:
                            string Negative;
                            // Same conversion as for plans: the negative words become a JSON ID
                            // list, and the count is its length, or 0 for a null or empty list.
                            if (!_bll.TryGetNegativeWordIdsJson(_taskCommand.Key, item.GetValue(), out Negative))
                            { continue; }
                            group.Negative = Negative;
                            int negativeCount = 0;
                            List<long> negativeList = JsonHelper.Deserialize<List<long>>(Negative);
                            if (negativeList != null && negativeList.Count > 0)
                            {
                                negativeCount = negativeList.Count;
                            }
                            group.NegativeCount = negativeCount;        
                            break;
                        case ImportCell.ExactNegative:
                            string exactNegative;
                            if (!_bll.TryGetNegativeWordIdsJson(_taskCommand.Key, item.GetValue(), out exactNegative))
                            { continue; }
                            group.ExactNegative = exactNegative;                           
                            int exactNegativeCount = 0;
                            List<long> exactNegativeList = JsonHelper.Deserialize<List<long>>(exactNegative);
                            if (exactNegativeList != null && exactNegativeList.Count > 0)
                            {
                                exactNegativeCount = exactNegativeList.Count;
                            }
                            group.ExactNegativeCount = exactNegativeCount;
                            break;
                        case ImportCell.Pause:
                            EPause pause;
                            if (!_bll.TryParsePause(item.GetValue(), out pause))
                            { continue; }
                            group.Pause = pause;
                            break;
                        case ImportCell.OnlineStatus:
                            EOnlineStatus onlineStatus;
                            if (!_bll.TryGetOnlineStatus(EDataType.Group, item.GetValue(), out onlineStatus))
                            { continue; }
                            group.OnlineStatus = onlineStatus;
                            break;
                        case ImportCell.PCPriceRatio:
                            double PriceRatio;
                            // As for plans, the PCPriceRatio column goes to group.PriceRatio and
                            // MobilePriceRatio goes to group.PCPriceRatio. The -2 check in
                            // ReadGroupFromFile reads these two fields.
                            if (!_bll.TryParseGroupPriceRatio(item.GetValue(), out PriceRatio))
                            { continue; }
                            group.PriceRatio = PriceRatio;
                            break;
                        case ImportCell.MobilePriceRatio:
                            double MobilePriceRatio;
                            if (!_bll.TryParseGroupPriceRatio(item.GetValue(), out MobilePriceRatio))
                            { continue; }
                            group.PCPriceRatio = MobilePriceRatio;
                            break;
                        case ImportCell.MatchPriceStatus:
                            // The match price status is converted straight from text with ToShort,
                            // with no TryParse step.
                            group.MatchPriceStatus = item.GetValue().ToShort();
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region 读文件里的关键词信息
        /// <summary>
        /// 读文件里的关键词信息
        /// </summary>
        /// <param name="conn">数据库连接</param>
        /// <param name="model">行对象</param>
        /// <returns>是否成功</returns>
        private bool ReadKeywordFromFile(DbConnection conn, IImportRow model)
        {
            // Builds a keyword from defaults and cells, adjusts the phrase match type and inserts
            // it when both its plan and its group are cached. Keywords are not cached themselves.
            // The return value is false only on an exception.
            try
            {
                MKeyword keyword = new MKeyword();
                BKeyword.SetAddDefault(_taskCommand.Key, keyword);

                #region///赋值
                SetKeywordNo(keyword, model);
                // This runs after all cells are applied, so the cell order of MatchType and
                // PhraseType does not matter. A Phrase match type becomes (int)Phrase × 10 +
                // phraseType, with phraseType 1 when PhraseType is not positive. For example,
                // PhraseType 3 gives (int)Phrase × 10 + 3, and PhraseType 0 gives (int)Phrase × 10
                // + 1.
                if (keyword.MatchType == EMatchType.Phrase)
                {
                    int phraseType = 1;

                    if (keyword.PhraseType > 0)
                    {
                        phraseType = keyword.PhraseType;
                    }

                    int matchType = (int)keyword.MatchType * 10;
                    matchType += phraseType;

                    keyword.MatchType = (EMatchType)matchType;
                }
                #endregion

                //找不到对应的计划则不下载
                if (!_plans.ContainsKey(keyword.PlanID))
                {
                    // Both parents must be cached. Checking the plan first means a keyword of a
                    // skipped plan is dropped even if a group with its GroupID exists.
                    return true;
                }
                //找不到对应的单元则不下载
                if (!_groups.ContainsKey(keyword.GroupID))
                {
                    return true;
                }

                // Both UUIDs are taken from the caches. The code does not check that the cached
                // group belongs to the cached plan.
                keyword.PlanUUID = _plans[keyword.PlanID].UUID;
                keyword.GroupUUID = _groups[keyword.GroupID].UUID;

                //标签默认
                keyword.Tag = 0;
                BKeyword.UpdateRepeat(keyword);
                BKeyword.UpdateBak(keyword);
                DbCommand insertDBCommand = null;
                // The keyword insert command is created once and reused for every keyword row.
                if (_commonCommands.ContainsKey(EDataType.Keyword))
                {
                    insertDBCommand = _commonCommands[EDataType.Keyword];
                }
                else
                {
                    insertDBCommand = DalFactory.EditorDB.Keyword.GetInsertCommand(conn);
                    _commonCommands[EDataType.Keyword] = insertDBCommand;
                }
                DalFactory.EditorDB.Keyword.SetParameter(insertDBCommand, keyword);
                DalFactory.EditorDB.Keyword.ExecuteNonQuery(insertDBCommand);
                // Keywords report progress with the shared _current and _total, so the value keeps
                // rising across all four kinds.
                _process(_current, _total, EDataType.Keyword);

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Logged and returned as false, which ends the import and rolls it back.
                return false;
            }
        }

        /// <summary>
        /// 赋值关键词
        /// </summary>
        /// <param name="keyword">关键词</param>
        /// <param name="model">行对象</param>
        private void SetKeywordNo(MKeyword keyword, IImportRow model)
        {
            try
            {
                foreach (ImportCell item in model.GetCells())
                {
                    string key = item.GetNote();
                    switch (key)
                    {
                        case "PlanID":
                            keyword.PlanID = item.GetValue().ToLong();
                            break;
                        case ImportCell.GroupID:
                            keyword.GroupID = item.GetValue().ToLong();
                            break;
                        case "ID":
                            keyword.ID = item.GetValue().ToLong();
                            break;
                        case ImportCell.Word:
                            keyword.Word = item.GetValue();
                            // WordLength is a byte count in Encoding.Default, so it depends on the
                            // platform's default encoding, not only on the number of characters.
                            keyword.WordLength = Encoding.Default.GetByteCount(keyword.Word);
                            keyword.PinYin = PinYinConverter.GetFirst(keyword.Word);
                            // PinYinBak starts equal to PinYin, both derived from the imported
                            // word.
                            keyword.PinYinBak = keyword.PinYin;
                            break;
                        case ImportCell.Price:
                            double price;
                            if (!_bll.TryParseKeywordPrice(item.GetValue(), out price))
                            { continue; }
                            keyword.Price = price;
                            break;
                        case ImportCell.PCDestinationUrl:
                            // The IsUrlEmpty marker text stores an empty URL. Here continue has
                            // the same effect as break.
                            if (item.GetValue().Equals(Editor.Domain.Lang.MyLang.IsUrlEmpty))
                            {
                                keyword.VisitUrl = string.Empty;
                                continue;
                            }
                            keyword.VisitUrl = item.GetValue();
                            break;
                        case ImportCell.MobileDestinationUrl:
                            if (item.GetValue().Equals(Editor.Domain.Lang.MyLang.IsUrlEmpty))
                            {
                                keyword.MobileVisitUrl = string.Empty;
                                continue;
                            }
                            keyword.MobileVisitUrl = item.GetValue();
                            break;
                        case ImportCell.MatchType:
                            EMatchType matchType;
                            // A parsed MatchType may be rewritten later by the phrase rule in
                            // ReadKeywordFromFile.
                            if (!_bll.TryParseMatchType(item.GetValue(), out matchType))
                            { continue; }
                            keyword.MatchType = matchType;
                            break;
                        case ImportCell.Pause:
                            EPause pause;
                            if (!_bll.TryParsePause(item.GetValue(), out pause))
                            { continue; }
                            keyword.Pause = pause;
                            break;
                        case ImportCell.OnlineStatus:
                            EOnlineStatus onlineStatus;
                            if (!_bll.TryGetOnlineStatus(EDataType.Keyword, item.GetValue(), out onlineStatus))
                            { continue; }
                            keyword.OnlineStatus = onlineStatus;
                            break;
                        case ImportCell.PCQuality:
                            keyword.PCQuality = item.GetValue().ToInt();
                            break;
                        case ImportCell.MobileQuality:
                            keyword.MobileQuality = item.GetValue().ToInt();
                            break;
                        case ImportCell.PCReason:
                            keyword.PCReason = item.GetValue().ToShort();
                            break;
                        case ImportCell.MobileReason:
                            keyword.MobileReason = item.GetValue().ToShort();
                            break;
                        case ImportCell.PCReliable:
                            keyword.PCReliable = item.GetValue().ToShort();
                            break;
                        case ImportCell.MobileReliable:
                            keyword.MobileReliable = item.GetValue().ToShort();
                            break;
                        case ImportCell.PCScale:
                            keyword.PCScale = item.GetValue();
                            break;
                        case ImportCell.MobileScale:
                            keyword.MobileScale = item.GetValue();
                            break;
                        case ImportCell.Tabs:
                            string tabs;
                            if (!_bll.TryParseTabs(item.GetValue(), out tabs))
                            { continue; }
                            keyword.Tabs = tabs;
                            break;
                        case ImportCell.LeftPriceGuide:
                            keyword.LeftPriceGuide = item.GetValue().ToDouble();
                            break;
                        case ImportCell.Left3PriceGuide:
                            keyword.Left3PriceGuide = item.GetValue().ToDouble();
                            break;
                        case ImportCell.MobilePriceGuide:
                            keyword.MobilePriceGuide = item.GetValue().ToDouble();
                            break;
                        case ImportCell.PCEstimatedClickRate:
                            keyword.PCEstimatedClickRate = item.GetValue().ToLong();
                            break;
                        case ImportCell.PCBusinessRelationship:
                            keyword.PCBusinessRelationship = item.GetValue().ToLong();
                            break;
                        case ImportCell.PCLandPageExperience:
                            keyword.PCLandPageExperience = item.GetValue().ToLong();
                            break;
                        case ImportCell.MobileEstimatedClickRate:
                            keyword.MobileEstimatedClickRate = item.GetValue().ToLong();
                            break;
                        case ImportCell.MobileBusinessRelationship:
                            keyword.MobileBusinessRelationship = item.GetValue().ToLong();
                            break;
                        case ImportCell.MobileLandPageExperience:
                            keyword.MobileLandPageExperience = item.GetValue().ToLong();
                            break;
                        case ImportCell.PhraseType:
                            short phraseType;
                            // An unparsable PhraseType keeps the default, and the phrase rule then
                            // uses 1 unless that default is positive.
                            if (!_bll.TryParsePhraseType(item.GetValue(), out phraseType))
                            { continue; }
                            keyword.PhraseType = phraseType;
                            break;
                        case ImportCell.MatchPrefer:
                            EKeywordMatchPrefer matchPrefer;
                            if (_bll.TryParseKeywordMatchPrefer(item.GetValue(), out matchPrefer))
                            {
                                keyword.MatchPrefer = matchPrefer;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region 读文件里的创意信息
        /// <summary>
        /// 读文件里的创意信息
        /// </summary>
        /// <param name="conn">数据库连接</param>
        /// <param name="model">行对象</param>
        /// <returns>是否成功</returns>
        private bool ReadIdeaFromFile(DbConnection conn, IImportRow model)
        {
            try
            {
                // Builds an idea from defaults and cells and inserts it when both its plan and its
                // group are cached. Ideas are not cached. The return value is false only on an
                // exception.
                MIdea idea = new MIdea();
                BIdea.SetAddDefault(_taskCommand.Key, idea);

                #region///赋值
                SetIdeaNo(idea, model);
                #endregion

                //找不到对应的计划则不下载
                if (!_plans.ContainsKey(idea.PlanID))
                {
                    // As with keywords, an idea of a skipped plan or group is dropped without
                    // failing the import.
                    return true;
                }
                //找不到对应的单元则不下载
                if (!_groups.ContainsKey(idea.GroupID))
                {
                    return true;
                }

                idea.PlanUUID = _plans[idea.PlanID].UUID;
                idea.GroupUUID = _groups[idea.GroupID].UUID;

                //标签默认
                idea.Tag = 0;

                BIdea.UpdateRepeat(idea);
                BIdea.UpdateBak(idea);
                DbCommand insertDBCommand = null;
                // The idea insert command is created on the first idea row and reused afterwards.
                if (_commonCommands.ContainsKey(EDataType.Idea))
                {
                    insertDBCommand = _commonCommands[EDataType.Idea];
                }
                else
                {
                    insertDBCommand = DalFactory.EditorDB.Idea.GetInsertCommand(conn);
                    _commonCommands[EDataType.Idea] = insertDBCommand;
                }
                DalFactory.EditorDB.Idea.SetParameter(insertDBCommand, idea);
                DalFactory.EditorDB.Idea.ExecuteNonQuery(insertDBCommand);
                // Ideas report progress with the shared counters, so the caller sees one
                // continuous progress value.
                _process(_current, _total, EDataType.Idea);

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 赋值创意
        /// </summary>
        /// <param name="idea">创意</param>
        /// <param name="model">行对象</param>
        private void SetIdeaNo(MIdea idea, IImportRow model)
        {
            try
            {
                // Same note-based dispatch. The mobile URL cases replace the IsUrlEmpty marker
                // with an empty string, while the PC URL columns are stored exactly as read.
                foreach (ImportCell item in model.GetCells())
                {
                    string key = item.GetNote();
                    switch (key)
                    {
                        case "PlanID":
                            idea.PlanID = item.GetValue().ToLong();
                            break;
                        case ImportCell.GroupID:
                            idea.GroupID = item.GetValue().ToLong();
                            break;
                        case "ID":
                            idea.ID = item.GetValue().ToLong();
                            break;
                        case ImportCell.Title:
                            idea.Title = item.GetValue();
                            break;
                        case ImportCell.Desc1:
                            idea.Desc1 = item.GetValue();
                            break;
                        case ImportCell.Desc2:
                            idea.Desc2 = item.GetValue();
                            break;
                        case ImportCell.MobileDestinationUrl:
                            string mobileVisitUrl = item.GetValue();
                            if (mobileVisitUrl.Equals(Editor.Domain.Lang.MyLang.IsUrlEmpty))
                            {
                                mobileVisitUrl = string.Empty;
                            }
                            idea.MobileVisitUrl = mobileVisitUrl;
                            break;
                        case ImportCell.MobileDisplayUrl:
                            string mobileShowUrl = item.GetValue();
                            if (mobileShowUrl.Equals(Editor.Domain.Lang.MyLang.IsUrlEmpty))
                            {
                                mobileShowUrl = string.Empty;
                            }
                            idea.MobileShowUrl = mobileShowUrl;
                            break;
                        case ImportCell.PCDestinationUrl:
                            // The PCDestinationUrl column fills VisitUrl and the DestinationUrl
                            // column fills ShowUrl.
                            idea.VisitUrl = item.GetValue();
                            break;
                        case ImportCell.DestinationUrl:
                            idea.ShowUrl = item.GetValue();
                            break;
                        case ImportCell.Pause:
                            EPause pause;
                            if (!_bll.TryParsePause(item.GetValue(), out pause))
                            { continue; }
                            idea.Pause = pause;
                            break;
                        case ImportCell.OnlineStatus:
                            EOnlineStatus onlineStatus;
                            if (!_bll.TryGetOnlineStatus(EDataType.Idea, item.GetValue(), out onlineStatus))
                            { continue; }
                            idea.OnlineStatus = onlineStatus;
                            break;
                        case ImportCell.Device:
                            EDevicePreference device;
                            // Ideas take their device value from a device-preference parser, which
                            // is different from the device type parser used for plans.
                            if (!_bll.TryParseDevicePreference(item.GetValue(), out device))
                            { continue; }
                            idea.Device = device;
                            break;
                        case ImportCell.Tabs:
                            string tabs;
                            if (_bll.TryParseTabs(item.GetValue(), out tabs))
                            {
                                idea.Tabs = tabs;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #endregion

        #region 检查结果

        #region 检查文件格式
        /// <summary>
        /// 检查文件格式
        /// </summary>
        /// <param name="csvPath">文件路径</param>        
        /// <returns>错误信息，正确时为空</returns>
        public string CheckCsvFile(string csvPath)
        {
            // Returns an empty string when the file exists, can be opened for reading and has a
            // non-empty first line; otherwise it returns a message. It also sets _csvEncoding for
            // later counting and reading. Exceptions from the encoding check or the first read are
            // logged and their message returned.
            try
            {
                //文件不存在
                if (string.IsNullOrEmpty(csvPath) || !File.Exists(csvPath))
                {
                    return Editor.Domain.Lang.MyLang.ErrorReportDesc00a;
                }

                //能否打开文件
                try
                {
                    // Opening and closing a read stream tests access only. A failure returns the
                    // resource text followed by the exception message.
                    using (FileStream stream = new FileStream(csvPath, FileMode.Open, FileAccess.Read)) { }
                }
                catch (Exception ex)
                {
                    return Editor.Domain.Lang.MyLang.ErrorReportDesc00b + ex.Message;
                }

                //读取文件类型
                _csvEncoding = MyTools.GetFileType(csvPath);

                //读第一行
                string firstLine = "";
                // Only the first line is read. An empty file makes ReadLine return null, which is
                // rejected below in the same way as a blank first line.
                using (StreamReader reader = new StreamReader(csvPath, _csvEncoding)) { firstLine = reader.ReadLine(); }

                if (string.IsNullOrEmpty(firstLine))
                {
                    return Editor.Domain.Lang.MyLang.ErrorReportDesc00c;
                }

                return "";
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return ex.Message;
            }
        }
        #endregion

        #endregion

        #region 异常报告
        /// <summary>
        /// 报告下载日志
        /// </summary>
        private void DoReport(string title, string desc = "", string descLink = "", SolidColorBrush brush = null)
        {
            // Wraps one message in a report item and hands it to the task. desc becomes Content,
            // descLink becomes Desc, and a null brush leaves TextColor null. Exceptions are only
            // logged, so reporting never stops an import.
            try
            {
                DownloadReportDetailItemModel itemModel = new DownloadReportDetailItemModel();
                itemModel.Title = title;
                itemModel.Content = desc;
                itemModel.Desc = descLink;
                itemModel.TextColor = brush;

                _taskCommand.ReportMessage(itemModel);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region 备份原来的数据

        #region 备份数据

        #region 克隆原来的备份数据库数据到响应的附加目录里
        /// <summary>
        /// 克隆原来的备份数据库数据到响应的附加目录里
        /// </summary>
        /// <returns></returns>
        private bool BackIsAppend(DbConnection conn, out string delPath)
        {
            // A new backup path is built before anything else: a new GUID plus DatabaseSuffix
            // under DelEditorDBDataPath. Every path that makes no backup resets it to empty,
            // except the exception path. The return value is true only when ClearOther is set and
            // a database exists at the original path afterwards.
            delPath = Path.Combine(EditorConfig.DelEditorDBDataPath, Guid.NewGuid().ToString() + Config.DatabaseSuffix);

            try
            {
                //清空
                if (_downloadType.ClearOther)
                {
                    // The connection is closed so the database file can be moved. The final block
                    // reopens it on every exit, because the writer begins its transaction on the
                    // same connection.
                    conn.Close();

                    //源文件
                    string originalDBPath = DBFileManager.GetDatabasePath(_taskCommand.Key);
                    if (File.Exists(originalDBPath))
                    {
                        //被占用就报错
                        if (FileIsOccupy(originalDBPath))
                        {
                            delPath = string.Empty;
                            return false;
                        }

                        //检测文件夹是否存在
                        if (!Directory.Exists(EditorConfig.DelEditorDBDataPath))
                        {
                            Directory.CreateDirectory(EditorConfig.DelEditorDBDataPath);
                        }

                        // After the move the original path is empty until InitDatabase creates a
                        // new database there.
                        File.Move(originalDBPath, delPath);
                    }

                    // This runs both after a move and when no database existed. If InitDatabase
                    // fails, DeleteOriginalDB, called without a connection, only moves the backup
                    // back. If no database existed and init succeeds, the method returns true with
                    // a delPath that points to no file.
                    if (!File.Exists(originalDBPath) && !DBFileManager.InitDatabase(_taskCommand.Key, false))
                    {
                        DeleteOriginalDB(delPath);
                        delPath = string.Empty;
                        return false;
                    }

                    return true;
                }
                else
                {
                    // Without ClearOther the existing database is kept and no backup is made.
                    delPath = string.Empty;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and false returned, while delPath keeps the generated
                // name.
                LogContext.GetLogger().Print.Error(StringResources.y3XMnirJDZ(17744), ex);
                return false;
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Closed)
                {
                    conn.Open();
                }
            }
        }                            
        #endregion

        #region 清除备份数据
        /// <summary>
        /// 清除备份数据
        /// </summary>
        /// <returns></returns>
        private void ClearBackIsAppend(object delPath)
        {
            // Runs on its own background thread, started by the writer's final block. delPath
            // arrives as an object holding a string. An empty path fails File.Exists, and a locked
            // file is left where it is.
            try
            {
                string backDelPath = delPath.ToString();
                if (File.Exists(backDelPath) && !FileIsOccupy(backDelPath))
                {
                    File.Delete(backDelPath);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(Editor.Domain.Lang.MyLang.WarningReportTitle006, ex);
            }
        }
        #endregion

        #region 文件是否被其他程序占用
        //文件是否被占用
        private bool FileIsOccupy(string fileFullName)
        {
            // Returns true when the file cannot be opened with FileShare.None. Any exception
            // counts, so a missing file or a denied access also returns true. The stream is closed
            // at once when it opens.
            bool result = true;

            FileStream file = null;
            try
            {
                file = new FileStream(fileFullName, FileMode.Open, FileAccess.Read, FileShare.None);
                result = false;
            }
            catch(Exception)
            { }
            finally
            {
                if (file != null)
                {
                    file.Close();
                }
            }
            return result;
        }
        #endregion

        #endregion

        #region 还原原来的数据
        /// <summary>
        /// 还原原来的备份数据
        /// </summary>
        /// <param name="delPath">备份文件路径</param>
        /// <param name="conn">数据库连接</param>
        private void DeleteOriginalDB(string delPath, DbConnection conn = null)
        {
            //原来文件
            string originalPath = DBFileManager.GetDatabasePath(_taskCommand.Key);
            // Puts the backup back. With a connection, the connection is closed, the current
            // database file is deleted if it is not locked, the backup is moved to the original
            // path and the connection is reopened. Without a connection only the move is done. If
            // the original file still exists, File.Move throws IOException, which is logged, and
            // the backup stays at delPath.
            try
            {
                if (conn != null)
                {
                    if (conn.State == System.Data.ConnectionState.Open)
                    {
                        conn.Close();
                    }
                    if (!FileIsOccupy(originalPath))
                    {
                        File.Delete(originalPath);
                    }
                }

                if (File.Exists(delPath) && !FileIsOccupy(delPath))
                {
                    File.Move(delPath, originalPath);
                }

                if (conn != null && conn.State == System.Data.ConnectionState.Closed)
                {
                    conn.Open();
                }
            }
            catch(Exception ex)
            {
                LogContext.GetLogger().Print.Error(Editor.Domain.Lang.MyLang.WarningReportTitle007, ex);
            }
        }
        #endregion

        #endregion

        #region 读文件错误
        /// <summary>
        /// 读文件错误
        /// </summary>      
        private void ReadingCsvExceptionCallback(Exception exception, IReader reader)
        {
            // Takes an exception and the CsvHelper IReader; only the exception is logged.
            LogContext.GetLogger().Print.Error(exception);
        }
        #endregion
    }
}
