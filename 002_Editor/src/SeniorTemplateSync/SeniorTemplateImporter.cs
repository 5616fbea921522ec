/*
 * Imports a set of CSV files into the editor's per-key SQLite database, with reading and saving
 * split between two threads. The constructor starts a background worker running ProcessQueue,
 * which prepares the database, opens one transaction and saves each queued RecordSource by its
 * key. Execute runs on the caller's thread: it validates the files, sums their line counts, reads
 * the Plan and Group files in turn and then runs ApplyPrimary and ApplySecondary together, queues
 * a null end marker and pumps UI events until the worker sets finished. Both threads share queue,
 * finished, succeeded, readFailed and the command's cancel flag, and the worker blocks in Take
 * until Execute queues the end marker or closes the queue. With ClearOther set, the old database
 * file is moved aside and a fresh one created so that a failure can move it back; otherwise only
 * the selected plans' rows are deleted inside the transaction.
 */
namespace SeniorTemplateSync
{
    using AppLogging;
    using CsvHelper;
    using Editor.BLL.EditorDB;
    using Editor.BLL.Factory;
    using Editor.DalSQLite.Manager;
    using Editor.Domain.CommEnum;
    using Editor.Domain.Common;
    using Editor.Domain.Common.Download;
    using Editor.Domain.Config;
    using Editor.Domain.EditorDB;
    using Pro.Common;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Media;

    internal partial class SeniorTemplateImporter
    {
        /// <summary>
        /// Supplies the database Key, the cancel flag polled by both threads, and ReportMessage for
        /// user-visible messages.
        /// </summary>
        private TaskCommand command;
        /// <summary>
        /// Maps each ConfigKey to its CSV path; Execute validates and counts every entry but itself
        /// reads only the Plan and Group files.
        /// </summary>
        private Dictionary<ConfigKey, string> fileList;
        private DownloadSelectInfo selectInfo;
        private string delimiter;
        /// <summary>
        /// Starts as UTF-8, but ValidateFile overwrites it with the detected type of each file it
        /// checks, so after validation every file is counted and read with the last file's
        /// encoding.
        /// </summary>
        private Encoding encoding;
        /// <summary>
        /// Per-data-type commands kept for reuse across records; the insert commands are disposed
        /// and cleared before RestoreDatabase closes the connection and swaps the database file.
        /// </summary>
        private ConcurrentDictionary<EDataType, DbCommand> insertCommands;
        private ConcurrentDictionary<EDataType, DbCommand> updateCommands;
        private ConcurrentDictionary<long, MGroup> groupCache;
        private ConcurrentDictionary<long, MPlan> planCache;
        /// <summary>
        /// Counts items the worker has taken, so UI events can be pumped every PerRefreshCount
        /// items.
        /// </summary>
        private double processedCount;
        /// <summary>
        /// Set only in the worker's final finally; Execute waits on it and LoadFile stops reading
        /// once it is set.
        /// </summary>
        private bool finished;
        /// <summary>
        /// Outcome of the worker, returned by Execute; true only when the end marker arrives with
        /// no read failure and no cancel.
        /// </summary>
        private bool succeeded;
        /// <summary>
        /// Set by LoadFile when a header is missing or reading throws; volatile so the worker
        /// thread sees writes made on the reading threads.
        /// </summary>
        private volatile bool readFailed;
        /// <summary>
        /// Sum of the per-file line counts from FileHelper.GetMaxCount, added up in Execute before
        /// any reading starts.
        /// </summary>
        private double totalCount;
        private Action<double, double, EDataType> progress;
        /// <summary>
        /// Unbounded blocking queue between the readers and the worker; its size is kept in check
        /// only by the wait in LoadFile.
        /// </summary>
        private BlockingCollection<RecordSource> queue;
        private Thread worker;
        private Editor.OnlineDataMapping.OnlineDataMapper enumParser;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SeniorTemplateImporter(TaskCommand command, DownloadSelectInfo info, Dictionary<ConfigKey, string> fileList, Action<double, double, EDataType> process)
        {
            this.delimiter = StringTable.StringTable.Get(4724);
            this.encoding = Encoding.UTF8;
            this.insertCommands = new ConcurrentDictionary<EDataType, DbCommand>();
            this.updateCommands = new ConcurrentDictionary<EDataType, DbCommand>();
            this.groupCache = new ConcurrentDictionary<long, MGroup>();
            this.planCache = new ConcurrentDictionary<long, MPlan>();
            this.enumParser = new Editor.OnlineDataMapping.OnlineDataMapper();
            try
            {
                this.selectInfo = info;
                this.command = command;
                this.fileList = fileList;
                this.progress = process;
                // The queue is created before the worker starts because ProcessQueue calls Take on
                // it straight away.
                this.queue = new BlockingCollection<RecordSource>();
                if (this.worker == null)
                {
                    this.worker = new Thread(new ThreadStart(this.ProcessQueue));
                    // A background thread does not keep the process alive if the application exits
                    // mid-import.
                    this.worker.IsBackground = true;
                    this.worker.Start();
                }
            }
            catch (Exception exception)
            {
                // Failures during setup are logged and not rethrown, so construction itself never
                // throws from this block.
                AppLog.GetLogParent().Print.Error(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessQueue()
        {
            // One helper per database key; its writer is released in the outer finally whatever
            // path the import takes.
            DBHelper helper = new DBHelper(this.command.Key);
            try
            {
                string dbOldPath;
                // True means the old file now sits at dbOldPath and a fresh, empty database has
                // replaced it; the connection comes back open either way.
                bool replaced = this.BackupDatabase(helper.Conn, out dbOldPath);
                // The transaction starts only after the backup, because BackupDatabase closes and
                // reopens the connection.
                helper.BeginTransaction();
                try
                {
                    bool saved;
                    // A cancel seen this early means nothing is cleared or imported, and a moved
                    // original is put back.
                    if (this.command.IsCancel)
                    {
                        this.Report(StringTable.StringTable.Get(137686), StringTable.StringTable.Get(137698), StringTable.StringTable.Get(137706), Brushes.Red);
                        this.succeeded = false;
                        helper.Rollback();
                        if (replaced && !dbOldPath.Equals(string.Empty))
                        {
                            this.RestoreDatabase(dbOldPath, helper.Conn);
                        }
                    }
                    else
                    {
                        this.Report(StringTable.StringTable.Get(142108), StringTable.StringTable.Get(142124), "", null);
                        // Passing replaced as DBFull skips the row deletes when the database was
                        // just created empty, leaving only the image and tab cleanup.
                        this.ClearData(helper.Conn, replaced);
                        // The key's cache is dropped after clearing so that rows deleted above are
                        // not served from memory.
                        CacheManager.ClearCache(this.command.Key);
                        this.Report(StringTable.StringTable.Get(142108), StringTable.StringTable.Get(140100), "", null);
                        while (true)
                        {
                            if (this.command.IsCancel)
                            {
                                this.Report(StringTable.StringTable.Get(137686), StringTable.StringTable.Get(137698), StringTable.StringTable.Get(137706), Brushes.Red);
                                this.succeeded = false;
                                break;
                            }
                            // Take blocks until an item arrives. A null item is the end marker
                            // that Execute adds once every producer has returned, so a cancel that
                            // stops the producers still ends this loop. An Execute that returns
                            // early closes the queue instead, and Take throws into the rollback.
                            RecordSource item = this.queue.Take();
                            if (item != null)
                            {
                                this.processedCount += 1.0;
                                // With PerRefreshCount at 500, for example, items 500, 1000, 1500
                                // and so on each yield briefly and pump UI events, keeping the
                                // window responsive during long imports.
                                if ((this.processedCount % ((double) EditorConfig.PerRefreshCount)) == 0.0)
                                {
                                    Thread.Sleep(1);
                                    DoEventHelper.DoEvent();
                                }
                                // Dispatches on the record's key to its save routine; each routine
                                // writes through the same open connection inside the transaction.
                                switch (item.GetKey())
                                {
                                    case ConfigKey.Plan:
                                        saved = this.SavePlan(item, helper.Conn);
                                        break;

                                    case ConfigKey.Group:
                                        saved = this.SaveGroup(item, helper.Conn);
                                        break;

                                    case ConfigKey.Keyword:
                                        saved = this.SaveKeyword(item, helper.Conn);
                                        break;

                                    case ConfigKey.Secondary:
                                        saved = this.ImportRecord(item, helper.Conn);
                                        break;

                                    default:
                                        // A record with any other key is skipped without Complete
                                        // and without marking failure.
                                        continue;
                                }
                                if (saved)
                                {
                                    // Only a saved record is completed; a failed save falls
                                    // through, sets succeeded false and breaks out of the loop.
                                    item.Complete();
                                    continue;
                                }
                                this.succeeded = false;
                            }
                            else
                            {
                                // Success is reached only through the null end marker, and only
                                // when no file failed to read and no cancel came. A failed save, a
                                // failed read or a cancel leaves succeeded false and goes to the
                                // rollback branch.
                                this.succeeded = !this.readFailed && !this.command.IsCancel;
                            }
                            // Reached after a failed save or after the end marker; either way the
                            // loop ends here.
                            break;
                        }
                        if (this.succeeded)
                        {
                            // New negative words are written into the transaction only when the
                            // whole import succeeded.
                            NegativeWordFactory.SaveNewWord(this.command.Key, helper.Conn);
                            if (replaced && !dbOldPath.Equals(string.Empty))
                            {
                                // Tabs are saved back only when the database was replaced with a
                                // fresh file, since the row-delete path left them in place.
                                TabsFactory.SaveAllTabs(this.command.Key, helper.Conn);
                            }
                            helper.Commit();
                        }
                        else
                        {
                            helper.Rollback();
                            if (replaced && !dbOldPath.Equals(string.Empty))
                            {
                                // Insert commands are disposed before the restore, which closes
                                // the connection and deletes the new database file.
                                foreach (EDataType type in this.insertCommands.Keys)
                                {
                                    this.insertCommands[type].Dispose();
                                }
                                this.insertCommands.Clear();
                                this.RestoreDatabase(dbOldPath, helper.Conn);
                            }
                            this.Report(StringTable.StringTable.Get(137686), StringTable.StringTable.Get(137698), StringTable.StringTable.Get(137718), Brushes.Red);
                        }
                    }
                }
                catch (Exception exception)
                {
                    if (helper != null)
                    {
                        helper.Rollback();
                    }
                    // An exception anywhere in the import takes the same rollback and restore path
                    // as a failed import, then reports the exception text.
                    if (replaced && !dbOldPath.Equals(string.Empty))
                    {
                        foreach (EDataType type in this.insertCommands.Keys)
                        {
                            this.insertCommands[type].Dispose();
                        }
                        this.insertCommands.Clear();
                        this.RestoreDatabase(dbOldPath, helper.Conn);
                    }
                    this.Report(StringTable.StringTable.Get(137686), StringTable.StringTable.Get(137698), exception.Message, Brushes.Red);
                    this.succeeded = false;
                    AppLog.GetLogParent().Print.Error(exception);
                    // The return still runs both finally blocks, so the backup cleanup starts and
                    // finished is set.
                    return;
                }
                finally
                {
                    // Backup deletion runs on its own background thread on every path; after a
                    // restore the file has been moved back, and an empty path matches no file, so
                    // nothing is deleted in those cases.
                    Thread thread = new Thread(new ParameterizedThreadStart(this.DeleteBackup));
                    thread.IsBackground = true;
                    thread.Start(dbOldPath);
                }
            }
            catch (Exception exception)
            {
                AppLog.GetLogParent().Print.Error(exception);
            }
            finally
            {
                // Setting finished here, after commit or rollback, ends Execute's wait even when
                // an exception escapes the inner block.
                helper.ReleaseWriter();
                this.finished = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool BackupDatabase(DbConnection conn, out string dbOldPath)
        {
            // A unique backup path is built up front; the early returns below reset it to empty so
            // callers can tell that nothing was moved.
            dbOldPath = Path.Combine(EditorConfig.DelEditorDBDataPath, Guid.NewGuid().ToString() + StringTable.StringTable.Get(142188));
            try
            {
                // Without ClearOther nothing is moved; the import keeps the existing file and
                // deletes selected rows instead.
                if (!this.selectInfo.ClearOther)
                {
                    dbOldPath = string.Empty;
                    return false;
                }
                // The connection is closed so the database file can be checked for locks and
                // moved.
                conn.Close();
                string databasePath = DBFileManager.GetDatabasePath(this.command.Key);
                if (File.Exists(databasePath))
                {
                    // If another handle holds the file, the move is abandoned and the import falls
                    // back to row deletion on the existing database.
                    if (this.IsFileLocked(databasePath))
                    {
                        dbOldPath = string.Empty;
                        return false;
                    }
                    if (!Directory.Exists(EditorConfig.DelEditorDBDataPath))
                    {
                        Directory.CreateDirectory(EditorConfig.DelEditorDBDataPath);
                    }
                    File.Move(databasePath, dbOldPath);
                }
                // Whether the file was just moved away or never existed, a new database is
                // created; if that fails, the backup is moved back and false is returned.
                if (!File.Exists(databasePath) && !DBFileManager.InitDatabase(this.command.Key, false))
                {
                    this.RestoreDatabase(dbOldPath, null);
                    dbOldPath = string.Empty;
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                AppLog.GetLogParent().Print.Error(StringTable.StringTable.Get(142200), exception);
                return false;
            }
            finally
            {
                // The connection is reopened on every path, including a thrown exception, so the
                // caller's helper is usable afterwards.
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteBackup(object dbOldPath)
        {
            try
            {
                string path = dbOldPath.ToString();
                // A file still in use is left in place rather than deleted.
                if (File.Exists(path) && !this.IsFileLocked(path))
                {
                    File.Delete(path);
                }
            }
            catch (Exception exception)
            {
                AppLog.GetLogParent().Print.Error(StringTable.StringTable.Get(142232), exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Report(string title, string content = "", string desc = "", SolidColorBrush tc = null)
        {
            try
            {
                DownloadReportDetailItemModel target = new DownloadReportDetailItemModel();
                target.Title = title;
                target.Content = content;
                target.Desc = desc;
                target.TextColor = tc;
                this.command.ReportMessage(target);
            }
            catch (Exception exception)
            {
                AppLog.GetLogParent().Print.Error(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Execute()
        {
            try
            {
                // A cancel before any reading closes the queue, so the worker's Take throws and it
                // rolls back.
                if (this.command.IsCancel)
                {
                    this.Report(StringTable.StringTable.Get(137686), StringTable.StringTable.Get(137698), StringTable.StringTable.Get(137706), Brushes.Red);
                    this.queue.CompleteAdding();
                    return false;
                }
                // After the worker has finished, no further reading is started and the earlier
                // result is returned.
                if (!this.finished)
                {
                    // Every file is validated before any record is queued, so one bad file aborts
                    // the run with nothing written.
                    foreach (string file in this.fileList.Values)
                    {
                        if (!string.IsNullOrEmpty(this.ValidateFile(file)))
                        {
                            this.Report(StringTable.StringTable.Get(137686), StringTable.StringTable.Get(137698), StringTable.StringTable.Get(137768), Brushes.Red);
                            this.queue.CompleteAdding();
                            return false;
                        }
                    }
                    foreach (string file in this.fileList.Values)
                    {
                        // Counting uses the encoding left by the last validation, as does every
                        // later read.
                        int maxCount = FileHelper.GetMaxCount(file, this.encoding);
                        this.totalCount += maxCount;
                    }
                    // Plan then Group are read fully on this thread, so all their records are
                    // queued before the parallel readers add any.
                    if (this.fileList.ContainsKey(ConfigKey.Plan))
                    {
                        this.LoadFile(ConfigKey.Plan, this.fileList[ConfigKey.Plan]);
                    }
                    if (this.fileList.ContainsKey(ConfigKey.Group))
                    {
                        this.LoadFile(ConfigKey.Group, this.fileList[ConfigKey.Group]);
                    }
                    // Parallel.Invoke returns only after both readers have finished, so the end
                    // marker below is queued last.
                    Parallel.Invoke(new Action[] { new Action(this.ApplyPrimary), new Action(this.ApplySecondary) });
                    this.queue.Add(null);
                    // Waits for the worker while pumping UI events so the window stays responsive
                    // during saving.
                    while (!this.finished)
                    {
                        Thread.Sleep(1);
                        DoEventHelper.DoEvent();
                    }
                }
                return (this.succeeded ? true : false);
            }
            catch (Exception exception)
            {
                AppLog.GetLogParent().Print.Error(exception);
                this.Report(StringTable.StringTable.Get(137686), StringTable.StringTable.Get(137698), exception.Message, Brushes.Red);
                // Closing the queue makes the worker's Take throw, so the worker rolls back and
                // sets finished.
                this.queue.CompleteAdding();
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool LoadFile(ConfigKey information, string file)
        {
            try
            {
                using (StreamReader reader = new StreamReader(file, this.encoding))
                {
                    using (CsvReader csvReader = new CsvReader(reader, Editor.BLL.CSVConfig.GetConfig(this.delimiter)))
                    {
                        // The first row is taken as the header; columns are looked up by header
                        // name, not by position.
                        csvReader.Read();
                        csvReader.ReadHeader();
                        string[] fieldHeaders = csvReader.HeaderRecord;
                        if ((fieldHeaders != null) && (fieldHeaders.Length != 0))
                        {
                            // Header name to column index; if a name appears twice, the later
                            // column wins.
                            Dictionary<string, int> fieldPosition = new Dictionary<string, int>();
                            for (int i = 0; i < fieldHeaders.Length; i++)
                            {
                                fieldPosition[fieldHeaders[i]] = i;
                            }
                            while (csvReader.Read())
                            {
                                // Reading stops once the worker has finished, for example after a
                                // failed save.
                                if (this.finished)
                                {
                                    break;
                                }
                                RecordSource record = new RecordSource();
                                record.SetKey(information);
                                // Records keyed Other are read but never queued.
                                if (information != ConfigKey.Other)
                                {
                                    record.SetFields(new List<App.Content.ContentItem>());
                                    List<Documents.DocumentInfo> list = new List<Documents.DocumentInfo>();
                                    // Only mapped columns that also appear in the header become
                                    // fields; if the mapping lists five columns and the file has
                                    // three of them, the record gets three fields.
                                    if (MappingCache.Columns.ContainsKey(information))
                                    {
                                        list = MappingCache.Columns[information];
                                    }
                                    foreach (Documents.DocumentInfo column in list)
                                    {
                                        if (fieldPosition.ContainsKey(column.Title))
                                        {
                                            App.Content.ContentItem item = new App.Content.ContentItem();
                                            item.Title = column.Title;
                                            item.SetContent(column.Summary);
                                            item.Data = csvReader.GetField<string>(fieldPosition[column.Title]);
                                            record.GetFields().Add(item);
                                        }
                                    }
                                    if (information == ConfigKey.Secondary)
                                    {
                                        // Secondary records also carry a level from one fixed
                                        // column; a file without that header throws a
                                        // KeyNotFoundException, which the catch turns into a read
                                        // failure.
                                        record.SetLevel(csvReader.GetField<int>(fieldPosition[StringTable.StringTable.Get(136970)]));
                                    }
                                    // This is backpressure. The producer waits while the queue is
                                    // over QueueMaxCount and gives up on cancel or once the consumer
                                    // has finished, so memory stays bounded when reading outpaces
                                    // saving.
                                    if (this.queue.Count > EditorConfig.QueueMaxCount)
                                    {
                                        while (!this.command.IsCancel && !this.finished && (this.queue.Count > EditorConfig.QueueMaxCount))
                                        {
                                            Thread.Sleep(1);
                                        }
                                    }
                                    // Checked again after the wait so that a cancel during
                                    // backpressure adds nothing more.
                                    if (this.command.IsCancel)
                                    {
                                        break;
                                    }
                                    this.queue.Add(record);
                                }
                            }
                        }
                        else
                        {
                            // A file with no header counts as a failed read; readFailed keeps the
                            // worker from committing.
                            this.Report(StringTable.StringTable.Get(137686), StringTable.StringTable.Get(137698), StringTable.StringTable.Get(137798), Brushes.Red);
                            this.readFailed = true;
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                // Any read error, including a malformed field, ends this file and marks the whole
                // import as failed.
                AppLog.GetLogParent().Print.Error(StringTable.StringTable.Get(137814), exception);
                this.readFailed = true;
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ValidateFile(string file)
        {
            try
            {
                if (string.IsNullOrEmpty(file) || !File.Exists(file))
                {
                    return StringTable.StringTable.Get(139988);
                }
                try
                {
                    // Opening and immediately closing a read stream checks that the file can be
                    // read now; the failure text is added to the message.
                    using (new FileStream(file, FileMode.Open, FileAccess.Read))
                    {
                    }
                }
                catch (Exception exception)
                {
                    return (StringTable.StringTable.Get(140002) + exception.Message);
                }
                // Also changes the encoding used for every later count and read, not just for this
                // file.
                this.encoding = MyTools.GetFileType(file);
                string firstLine = "";
                using (StreamReader reader = new StreamReader(file, this.encoding))
                {
                    firstLine = reader.ReadLine();
                }
                // A file whose first line is empty or missing is rejected, because LoadFile needs
                // a header row.
                if (string.IsNullOrEmpty(firstLine))
                {
                    return StringTable.StringTable.Get(140020);
                }
                return "";
            }
            catch (Exception exception)
            {
                AppLog.GetLogParent().Print.Error(exception);
                return exception.Message;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ClearData(DbConnection conn, bool DBFull)
        {
            // The context carries this importer and the connection, so each delete runs on the
            // open connection inside the transaction.
            CleanupContext context = new CleanupContext();
            context.Owner = this;
            context.aConn = conn;
            bool flag;
            try
            {
                if (this.command.IsCancel)
                {
                    this.Report(StringTable.StringTable.Get(137686), StringTable.StringTable.Get(137698), StringTable.StringTable.Get(137706), Brushes.Red);
                    this.succeeded = false;
                    flag = false;
                }
                else
                {
                    if (this.selectInfo.ClearOther)
                    {
                        // A freshly created database has no rows, so the whole-key table deletes
                        // are skipped and only images and tabs are cleared.
                        if (!DBFull)
                        {
                            Pro.Common.Helper.NewParallel.SerialInvoke(new Action[] {
                                new Action(context.DeletePlan), new Action(context.DeleteGroup), new Action(context.DeleteKeyword), new Action(context.DeleteIdea),
                                new Action(context.DeleteAndroid), new Action(context.DeleteIos), new Action(context.DeletePhone), new Action(context.DeleteSublink),
                                new Action(context.DeleteHighlight), new Action(context.DeleteSeniorCss), new Action(context.DeleteSeniorAndroid), new Action(context.DeleteSeniorImgLink),
                                new Action(context.DeleteSeniorGolden), new Action(context.DeleteSeniorAndroidMulti), new Action(context.DeleteSeniorBooth), new Action(context.DeleteSeniorBanner),
                                new Action(context.DeleteSeniorBooking), new Action(context.DeleteSeniorDetail), new Action(context.DeleteSeniorIos), new Action(context.DeleteSeniorIosMulti),
                                new Action(context.DeleteSeniorHunter), new Action(context.DeleteSeniorIndustryAdvancedStyle), new Action(context.DeleteSeniorPanorama), new Action(context.DeleteSeniorHolography),
                                new Action(context.DeleteSeniorCard), new Action(context.DeleteSeniorHotspotGuide), new Action(context.DeleteSeniorGoodsWindow), new Action(context.DeleteSeniorArticleDetail),
                                new Action(context.DeleteSeniorAndroidDetail), new Action(context.DeleteSeniorIosDetail), new Action(context.DeleteSeniorHeaderAtlas), new Action(context.DeleteSeniorGoodsCardSubChain),
                                new Action(context.DeleteSeniorGoodsCardSlogan), new Action(context.DeleteSeniorSupremeGoods), new Action(context.DeleteNegativeWords) });
                        }
                        ImageFactory.Clear(this.command.Key);
                        TabsFactory.ClearAddKeywords(this.command.Key, context.aConn);
                        try
                        {
                            string imageDir = Path.Combine(EditorConfig.TemplateImagePath, this.command.Key.Key);
                            // A failure to delete the image folder is logged but does not fail the
                            // clear.
                            if (Directory.Exists(imageDir))
                            {
                                Directory.Delete(imageDir, true);
                            }
                        }
                        catch (Exception exception)
                        {
                            AppLog.GetLogParent().Print.Error(StringTable.StringTable.Get(142136), exception);
                        }
                    }
                    else
                    {
                        // Without ClearOther only the selected plans are cleared: their ids are
                        // turned into UUIDs, tab keywords are removed by UUID, then the
                        // plan-scoped deletes run.
                        List<long> uUIDList = BPlan.GetUUIDList(this.command.Key, this.selectInfo.PlanIDs);
                        TabsFactory.ClearAddKeywordByPlanUUID(this.command.Key, uUIDList, context.aConn);
                        Pro.Common.Helper.NewParallel.SerialInvoke(new Action[] {
                            new Action(context.DeletePlans), new Action(context.DeleteGroups), new Action(context.DeleteKeywords), new Action(context.DeleteIdeas),
                            new Action(context.DeleteAndroid2), new Action(context.DeleteIos2), new Action(context.DeletePhone2), new Action(context.DeleteSublinks),
                            new Action(context.DeleteHighlights), new Action(context.DeleteSeniorCss2), new Action(context.DeleteSeniorAndroid2), new Action(context.DeleteSeniorImgLink2),
                            new Action(context.DeleteSeniorGolden2), new Action(context.DeleteSeniorAndroidMulti2), new Action(context.DeleteSeniorBooth2), new Action(context.DeleteSeniorBanner2),
                            new Action(context.DeleteSeniorBooking2), new Action(context.DeleteSeniorDetail2), new Action(context.DeleteSeniorIos2), new Action(context.DeleteSeniorIosMulti2),
                            new Action(context.DeleteSeniorHunter2), new Action(context.DeleteSeniorIndustryAdvancedStyle2), new Action(context.DeleteSeniorPanorama2), new Action(context.DeleteSeniorHolography2),
                            new Action(context.DeleteSeniorCard2), new Action(context.DeleteSeniorHotspotGuide2), new Action(context.DeleteGoodsWindowRows), new Action(context.DeleteArticleDetailRows),
                            new Action(context.DeleteAndroidDetailRows), new Action(context.DeleteIosDetailRows), new Action(context.DeleteHeaderAtlasRows), new Action(context.DeleteGoodsCardSubChainRows),
                            new Action(context.DeleteGoodsCardSloganRows), new Action(context.DeleteSupremeGoodsRows) });
                    }
                    flag = true;
                }
            }
            catch (Exception exception)
            {
                AppLog.GetLogParent().Print.Error(exception);
                flag = false;
            }
            return flag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestoreDatabase(string dbOldPath, DbConnection conn = null)
        {
            string databasePath = DBFileManager.GetDatabasePath(this.command.Key);
            Path.Combine(EditorConfig.DelEditorDBDataPath, Guid.NewGuid().ToString() + StringTable.StringTable.Get(142188));
            try
            {
                // With a connection, the new database file is closed and deleted first so the
                // backup can take its path; a missing or locked file is left in place.
                if (conn != null)
                {
                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();
                    }
                    if (!this.IsFileLocked(databasePath))
                    {
                        File.Delete(databasePath);
                    }
                }
                // The backup is moved back only if it exists and no handle holds it.
                if (File.Exists(dbOldPath) && !this.IsFileLocked(dbOldPath))
                {
                    File.Move(dbOldPath, databasePath);
                }
                // The connection is reopened on the restored file so the caller can keep using it.
                if (conn != null && conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
            }
            catch (Exception exception)
            {
                AppLog.GetLogParent().Print.Error(StringTable.StringTable.Get(142258), exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsFileLocked(string file)
        {
            // Starts as locked, so a file that cannot be opened exclusively, including a missing
            // one, is reported as locked.
            bool flag = true;
            FileStream stream = null;
            try
            {
                // FileShare.None fails while any other handle is open, which is what marks the
                // file as in use.
                stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.None);
                flag = false;
            }
            catch (Exception)
            {
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return flag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnReadingException(Exception exception, IReader reader)
        {
            // Logs the exception and does nothing else, so reading continues or stops as the
            // reader decides.
            AppLog.GetLogParent().Print.Error(exception);
        }
    }
}
