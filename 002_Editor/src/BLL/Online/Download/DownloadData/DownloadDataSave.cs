/*
 * Imports downloaded CSV files into the local editor database using a producer and a consumer
 * joined by a blocking queue. Save runs on the caller's thread: it checks every file, sums their
 * row counts, reads the files in a fixed parent-first order and queues one package per row, then
 * queues a null end marker. A background thread started by the constructor may swap in a fresh
 * database file, opens a transaction, deletes old rows and saves each package through a per-type
 * method. It then commits, or rolls back and restores the old file. Save waits until that thread
 * sets mSaveComplate.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Media;

using CsvHelper;

using Pro.Common;
using MyLog = Pro.Custom.Log.MyLog;

using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalSQLite.Manager;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;

namespace Editor.BLL.Online.Download.DownloadData {

    /// <summary>
    /// 保存CSV数据
    /// </summary>
    internal class DownloadDataSave {

        /// <summary>
        /// Task handle shared by both threads. Its Key selects the database, cache and factories.
        /// IsCancel is polled by the reader, the writer and every delete step. ReportMessage
        /// receives the rows built by SendReportDetailItem.
        /// </summary>
        private TaskCommand mCommand;
        /// <summary>
        /// Maps each download item type to its CSV path. Save reads only the types present as keys,
        /// in its own fixed order, so the dictionary's enumeration order does not decide the insert
        /// order.
        /// </summary>
        private Dictionary<EDownloadItemType, string> mDicFile;
        /// <summary>
        /// Supplies ClearOther and PlanIDs. ClearOther chooses between replacing or clearing the
        /// whole database and deleting only the rows of selected plans. PlanIDs holds the plan IDs
        /// used by that partial delete.
        /// </summary>
        private DownloadSelectInfo mSelectInfo;

        /// <summary>
        /// Number of packages the writer thread has taken from the queue. It includes packages
        /// whose type has no save case or whose parent is missing. It is the first value passed to
        /// SaveDataCallback and also paces event pumping.
        /// </summary>
        private double mCurrentCount;

        /// <summary>
        /// 数据写入完成
        /// </summary>
        private bool mSaveComplate;
        /// <summary>
        /// 保存结果
        /// 如果写入失败，需要回滚
        /// </summary>
        private bool mSaveResult;

        /// <summary>
        /// Set on the reading side when Check or CsvWork fails. The writer thread reads it when it
        /// reaches the null end marker. It is volatile so the writer sees a value written on the
        /// other thread.
        /// </summary>
        private volatile bool mReadFailed;
        /// <summary>
        /// 总计条数,用以计算进度
        /// </summary>
        private double mTotalCount;
        /// <summary>
        /// 保存数据回调
        /// </summary>
        private Action<double, double,EDataType> SaveDataCallback;

        /// <summary>
        /// Unbounded hand-off between the reader in Save and the writer thread, in which a null
        /// entry is the end marker. The size limit EditorConfig.QueueMaxCount is enforced by
        /// polling in CsvWork, not by the collection itself.
        /// </summary>
        private BlockingCollection<DownloadDataPackage> mCsvQueue;
        /// <summary>
        /// Background writer running QueueTaskFun. Being a background thread, it does not keep the
        /// process alive.
        /// </summary>
        private Thread mQueueThread;

        /// <summary>
        /// The writer thread starts here, so constructing the object already begins database work
        /// before Save is called: the backup or delete of old data and the opening of the
        /// transaction. Exceptions here are only logged, which can leave a partly built object.
        /// </summary>
        public DownloadDataSave(TaskCommand aComm, DownloadSelectInfo aSelectInfo, Dictionary<EDownloadItemType, string> aDicFile, Action<double, double,EDataType> aCallback) {
            try {
                this.mSelectInfo = aSelectInfo;
                this.mCommand = aComm;
                this.mDicFile = aDicFile;
                this.SaveDataCallback = aCallback;

                // Must exist before the thread starts, because the writer blocks on Take from it
                // right after its delete step.
                mCsvQueue = new BlockingCollection<DownloadDataPackage>();
                // The field is still unset on a new instance, so exactly one writer thread is
                // started per object.
                if (mQueueThread == null) {
                    mQueueThread = new Thread(new ThreadStart(QueueTaskFun));
                    mQueueThread.IsBackground = true;
                    mQueueThread.Start();
                }
            } catch (Exception ex) {
                MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <returns></returns>
        public bool Save() {
            // Producer side. It validates all files, totals their row counts into mTotalCount,
            // queues the rows file by file, posts the end marker and then waits for the writer.
            // The result is mSaveResult, which the writer sets true only when it reaches the end
            // marker with no read failure and no cancel. A second call after the writer has
            // finished skips all reading and returns the stored result.
            try {
                // On an early cancel the end marker is still queued, so the writer's Take loop can
                // end. Save returns false without waiting for the writer's rollback.
                if (mCommand.IsCancel) {
                    SendReportDetailItem("保存数据", "失败", "手动取消", Brushes.Red);
                    mCsvQueue.Add(null);
                    return false;
                }

                // Once the writer has finished, no file is read again.
                if (!this.mSaveComplate) {
                    //检查文件，目前只检查是否存在
                    foreach (string filePath in mDicFile.Values) {
                        // Check also stores the encoding it detects in the shared field
                        // mFileEncoding. GetMaxCount and CsvWork both use that field, so all
                        // checks must run before counting and reading, and every file is read with
                        // the encoding from the last Check call.
                        string message = Check(filePath);
                        if (!string.IsNullOrEmpty(message)) {
                            SendReportDetailItem("保存数据", "失败", "文件格式无法识别或文件损坏", Brushes.Red);
                            // The writer sees mReadFailed when it takes the null marker, records
                            // failure and rolls back. Save returns false at once.
                            mReadFailed = true;
                            mCsvQueue.Add(null);
                            return false;
                        }
                    }

                    //获取总条数
                    foreach (string filePath in mDicFile.Values) {
                        // mTotalCount is only the divisor for progress. mCurrentCount counts
                        // queued packages, so the ratio it feeds need not end exactly at 1.
                        int maxCount = FileHelper.GetMaxCount(filePath, mFileEncoding);
                        this.mTotalCount += maxCount;
                    }

                    //读取CSV->加入队列->写入队列
                    if (mDicFile.ContainsKey(EDownloadItemType.Plan)) {
                        CsvWork(EDownloadItemType.Plan, mDicFile[EDownloadItemType.Plan]);
                    }
                    if (mDicFile.ContainsKey(EDownloadItemType.Group)) {
                        CsvWork(EDownloadItemType.Group, mDicFile[EDownloadItemType.Group]);

                    }
                    if (mDicFile.ContainsKey(EDownloadItemType.Keyword)) {
                        CsvWork(EDownloadItemType.Keyword, mDicFile[EDownloadItemType.Keyword]);
                    }
                    if (mDicFile.ContainsKey(EDownloadItemType.Idea)) {
                        CsvWork(EDownloadItemType.Idea, mDicFile[EDownloadItemType.Idea]);
                    }

                    if (mDicFile.ContainsKey(EDownloadItemType.CrownStyle)) {
                        CsvWork(EDownloadItemType.CrownStyle, mDicFile[EDownloadItemType.CrownStyle]);
                    }
                    if (mDicFile.ContainsKey(EDownloadItemType.MobileCrownStyle)) {
                        CsvWork(EDownloadItemType.MobileCrownStyle, mDicFile[EDownloadItemType.MobileCrownStyle]);
                    }
                    if (mDicFile.ContainsKey(EDownloadItemType.CrownList)) {
                        CsvWork(EDownloadItemType.CrownList, mDicFile[EDownloadItemType.CrownList]);
                    }
                    if (mDicFile.ContainsKey(EDownloadItemType.MobileCrownList)) {
                        CsvWork(EDownloadItemType.MobileCrownList, mDicFile[EDownloadItemType.MobileCrownList]);
                    }
                    if (mDicFile.ContainsKey(EDownloadItemType.PCCrownCommonKey)) {
                        CsvWork(EDownloadItemType.PCCrownCommonKey, mDicFile[EDownloadItemType.PCCrownCommonKey]);
                    }
                    if (mDicFile.ContainsKey(EDownloadItemType.MobileCrownCommonKey)) {
                        CsvWork(EDownloadItemType.MobileCrownCommonKey, mDicFile[EDownloadItemType.MobileCrownCommonKey]);
                    }
                    if (mDicFile.ContainsKey(EDownloadItemType.PCSuperCrownKey)) {
                        CsvWork(EDownloadItemType.PCSuperCrownKey, mDicFile[EDownloadItemType.PCSuperCrownKey]);
                    }
                    if (mDicFile.ContainsKey(EDownloadItemType.MobileSuperCrwonKey)) {
                        CsvWork(EDownloadItemType.MobileSuperCrwonKey, mDicFile[EDownloadItemType.MobileSuperCrwonKey]);
                    }
                    if (mDicFile.ContainsKey(EDownloadItemType.PCSuperCrownIdea)) {
                        CsvWork(EDownloadItemType.PCSuperCrownIdea, mDicFile[EDownloadItemType.PCSuperCrownIdea]);
                    }
                    if (mDicFile.ContainsKey(EDownloadItemType.MobileSuperCrownIdea)) {
                        CsvWork(EDownloadItemType.MobileSuperCrownIdea, mDicFile[EDownloadItemType.MobileSuperCrownIdea]);
                    }

                    // The null end marker tells the writer that every row is queued. The writer
                    // then decides the result from mReadFailed and the cancel flag.
                    mCsvQueue.Add(null);

                    // Waits for the writer's finally block. DoEventHelper.DoEvent runs on each 1
                    // ms pass, so the caller's UI keeps processing events, such as progress
                    // updates, while this thread waits.
                    while (!this.mSaveComplate) {
                        Thread.Sleep(1);
                        //解决进度条不动的情况
                        DoEventHelper.DoEvent();
                    }
                }

                // mSaveResult stays false unless the writer set it true, so a writer that failed
                // before its loop also gives false.
                if (mSaveResult) {
                    return true;
                } else {
                    return false;
                }
            } catch (System.Exception ex) {
                // Exceptions raised while checking, counting or reading are logged and reported as
                // a failed row, and Save returns false.
                MyLog.Log.Print.Error(ex);
                SendReportDetailItem("保存数据", "失败", ex.Message, Brushes.Red);
            }
            return false;
        }

        /// <summary>
        /// Delimiter passed to CSVConfig.GetConfig for every file.
        /// </summary>
        string mFileDelimiter = ",";
        /// <summary>
        /// Starts as Encoding.Default and is replaced on each Check call by the encoding
        /// MyTools.GetFileType returns.
        /// </summary>
        System.Text.Encoding mFileEncoding = System.Text.Encoding.Default;

        /// <summary>
        /// One insert command per data type, created on first use against the writer's connection
        /// and reused with new parameters for every later row. Because the commands belong to that
        /// connection, on failure they are disposed and the map cleared before RemoveBackDB closes
        /// the connection and replaces the database file.
        /// </summary>
        ConcurrentDictionary<EDataType, System.Data.Common.DbCommand> mDicCommInsert = new ConcurrentDictionary<EDataType, System.Data.Common.DbCommand>();
        ConcurrentDictionary<EDataType, System.Data.Common.DbCommand> mDicCommUpdate = new ConcurrentDictionary<EDataType, System.Data.Common.DbCommand>();

        /// <summary>
        /// Groups and plans already inserted in this run, keyed by their downloaded ID. Child rows
        /// whose parent ID is absent are skipped, which drops rows belonging to plans or groups
        /// outside the download.
        /// </summary>
        ConcurrentDictionary<long, MGroup> mParentGroup = new ConcurrentDictionary<long, MGroup>();
        ConcurrentDictionary<long, MPlan> mParentPlan = new ConcurrentDictionary<long, MPlan>();

        /// <summary>
        /// Consumer running on mQueueThread. In order, it may swap in a fresh database file, begins
        /// a transaction, deletes old rows and clears the cache, and drains the queue into the
        /// per-type save methods. It then commits, or rolls back, restores the swapped file and
        /// reloads the cache. Its finally blocks start a thread that deletes the backup file,
        /// release the writer lock and set mSaveComplate, which ends Save's wait.
        /// </summary>
        private void QueueTaskFun() {
            // The helper's connection is shared by every delete and insert on this thread, and its
            // transaction covers all of them.
            DBHelper helper = new DBHelper(mCommand.Key);
            try {

                string backDBDirPath = string.Empty;
                // With ClearOther set and the file not locked, the file is moved to a new .bak
                // path and a fresh database is created, so isDataBackUp is true and backDBDirPath
                // holds the .bak path. Without ClearOther, or when the file is locked, the result
                // is false and the path is empty, so old rows are removed by SQL instead.
                bool isDataBackUp = RemoveDataBase(helper.Conn, out backDBDirPath);

                //开启事务
                helper.BeginTransaction();
                // The transaction begins only after RemoveDataBase, because that method closes and
                // reopens the connection.
                try {
                    // An early cancel returns before any delete. The finally blocks still run, so
                    // the backup-delete thread is started and mSaveComplate is set.
                    if (mCommand.IsCancel) {
                        SendReportDetailItem("保存数据", "失败", "手动取消", Brushes.Red);
                        mSaveResult = false;
                        return;
                    }
                    //先清除历史记录
                    SendReportDetailItem("清除历史数据", "正在清除");
                    // The second argument tells DeleteHistoryData whether the file was swapped. A
                    // swapped file is new, so the full delete is skipped. The return value is not
                    // checked.
                    DeleteHistoryData(helper.Conn, isDataBackUp);
                    // The cache for this key is cleared before new rows arrive. The failure paths
                    // below rebuild it with ReloadCache.
                    CacheManager.ClearCache(mCommand.Key);
                    SendReportDetailItem("清除历史数据", "成功");
                    //写入队列数据
                    while (true) {
                        // Cancel is checked before each Take, so a cancel stops the loop at the
                        // next package and leads to rollback.
                        if (mCommand.IsCancel) {
                            SendReportDetailItem("保存数据", "失败", "手动取消", Brushes.Red);
                            mSaveResult = false;
                            break;
                        }
                        // Take blocks until the reader adds a package or the null end marker.
                        DownloadDataPackage item = mCsvQueue.Take();
                        if (item != null) {
                            // Every package taken is counted, whether it is saved or skipped. For
                            // example, if EditorConfig.PerRefreshCount were 100, packages 100,
                            // 200, 300 and so on would each trigger a 1 ms sleep and one event
                            // pump.
                            mCurrentCount++;
                            bool saveResult = false;

                            if (mCurrentCount % EditorConfig.PerRefreshCount == 0) {//降低事件检测频率
                                Thread.Sleep(1);
                                DoEventHelper.DoEventPro();
                            }

                            //插入数据
                            switch (item.ItemType) {

                                // Each save method returns true when the row is inserted or
                                // deliberately skipped for a missing parent. It returns false only
                                // on an exception, which ends the loop with failure.
                                case EDownloadItemType.Plan:
                                    saveResult = SavePlan(item, helper.Conn);
                                    break;
                                case EDownloadItemType.Group:
                                    saveResult = SaveGroup(item, helper.Conn);
                                    break;
                                case EDownloadItemType.Idea:
                                    saveResult = SaveIdea(item, helper.Conn);
                                    break;
                                case EDownloadItemType.Keyword:
                                    saveResult = SaveKeyword(item, helper.Conn);
                                    break;

                                case EDownloadItemType.CrownStyle:
                                    saveResult = SaveCrownStyle(item, helper.Conn);
                                    break;
                                case EDownloadItemType.MobileCrownStyle:
                                    saveResult = SaveMCrownStyle(item, helper.Conn);
                                    break;

                                // None, and any type without a case, such as the crown list and
                                // key types Save may queue, goes to continue. That also bypasses
                                // item.Clear below.
                                case EDownloadItemType.None:
                                default:
                                    continue;
                            }

                            // The first failing row sets the result to false and ends the loop.
                            // Rows already inserted are undone by the rollback.
                            if (!saveResult) {
                                mSaveResult = false;
                                break;
                            }

                        } else {
                            // At the end marker, success requires that no file failed to read and
                            // that the user did not cancel. For example, a CsvWork exception on
                            // the keyword file sets mReadFailed and turns this into false even if
                            // every queued row was saved.
                            mSaveResult = !mReadFailed && !mCommand.IsCancel;
                            break;//跳出循环
                        }

                        // Frees the package's contents. It is reached only by packages that went
                        // through a save case.
                        item.Clear();//清除
                    }
                    // On success, new negative words are saved and tab data is loaded before
                    // Commit, so the negative words fall inside the same transaction.
                    if (mSaveResult) {

                        //保存数据前，先保存词库
                        NegativeWordFactory.SaveNewWord(mCommand.Key, helper.Conn);

                        //角标替换
                        TabsFactory.Load(mCommand.Key);

                        //提交事务
                        helper.Commit();
                    } else {
                        //回滚事务
                        helper.Rollback();

                        // Restoring the old file needs both the swap flag and a non-empty backup
                        // path. The cached insert commands are disposed first because they are
                        // bound to the connection that RemoveBackDB closes before it replaces the
                        // file.
                        if (isDataBackUp) {//如果操作了数据库文件，则回滚为原来的
                            if (!backDBDirPath.Equals(string.Empty)) {//删备份库
                                foreach (EDataType dataType in this.mDicCommInsert.Keys) {
                                    this.mDicCommInsert[dataType].Dispose();
                                }
                                this.mDicCommInsert.Clear();

                                RemoveBackDB(backDBDirPath, helper.Conn);
                            }
                        }

                        // Sent after the rollback and restore on every non-success path that
                        // reaches this branch, including cancel and read failure.
                        SendReportDetailItem("保存数据", "失败", "数据库异常,请重新安装最新版软件或联系客服解决", Brushes.Red);

                        //下载失败，重新加载缓存
                        CacheManager.ReloadCache(mCommand.Key);
                    }
                } catch (Exception ex) {
                    // The exception path mirrors the failure branch: roll back, restore the
                    // swapped file, report, reload the cache and record false.
                    if (helper != null) {
                        //回滚事务
                        helper.Rollback();
                    }

                    if (isDataBackUp) {//如果操作了数据库文件，则回滚为原来的
                        if (!backDBDirPath.Equals(string.Empty)) {//删备份库
                            foreach (EDataType dataType in this.mDicCommInsert.Keys) {
                                this.mDicCommInsert[dataType].Dispose();
                            }
                            this.mDicCommInsert.Clear();

                            RemoveBackDB(backDBDirPath, helper.Conn);
                        }
                    }

                    //下载失败，重新加载缓存
                    SendReportDetailItem("保存数据", "失败", ex.Message, Brushes.Red);
                    CacheManager.ReloadCache(mCommand.Key);
                    this.mSaveResult = false;
                    MyLog.Log.Print.Error(ex);
                } finally {
                    //清除旧文件
                    new Thread(new ParameterizedThreadStart(DelBakFile)) { IsBackground = true }.Start(backDBDirPath);
                }
            } catch (System.Exception ex) {
                // Catches exceptions raised outside the inner try, such as from RemoveDataBase or
                // from the inner catch itself. They are only logged.
                MyLog.Log.Print.Error(ex);
            } finally {
                // Runs on every exit of the method, so mSaveComplate is set even after an
                // exception and Save's wait loop ends.
                helper.ReleaseWriter();
                //线程完成
                this.mSaveComplate = true;
            }
        }

        /// <summary>
        /// 记录前置数据或大原始数据
        /// </summary>
        private DownloadDataHelper _Helper = new DownloadDataHelper();
        #region CSV读取
        /// <summary>
        /// CSV读取
        /// </summary>
        /// <param name="aItemType"></param>
        /// <param name="aFilePath"></param>
        /// <returns></returns>
        private bool CsvWork(EDownloadItemType aItemType, string aFilePath) {
            // Reads one CSV file and queues one package per data row. The first Read followed by
            // ReadHeader captures the header row, and a map from header text to index lets columns
            // be found by title wherever they sit. For each row, only the columns listed in
            // DownloadDataColumn.SogouColumn for this type and present in the header are copied,
            // each with its title, target column and cell text. It returns false and sets
            // mReadFailed on an empty header or any exception. A cancel or a finished writer stops
            // reading, but the method still returns true.
            try {
                using (StreamReader sr = new StreamReader(aFilePath, mFileEncoding)) {
                    using (CsvReader cr = new CsvReader(sr, Editor.BLL.CSVConfig.GetConfig(mFileDelimiter))) {
                        cr.Read();

                        cr.ReadHeader();
                        string[] headers = cr.HeaderRecord;
                        if (headers == null || headers.Length == 0) {
                            SendReportDetailItem("保存数据", "失败", "头部解析失败", Brushes.Red);
                            mReadFailed = true;
                            return false;
                        }
                        // With duplicate header titles, the index of the last occurrence wins
                        // because the indexer overwrites.
                        Dictionary<string, int> dicHeaderColumn = new Dictionary<string, int>();
                        for (int i = 0; i < headers.Length; i++) {
                            dicHeaderColumn[headers[i]] = i;
                        }
                        
                        while (cr.Read()) {
                            // The writer has already finished, for example after a failed row, so
                            // further rows would never be taken.
                            if (mSaveComplate) {
                                break;
                            }
                            DownloadDataPackage package = new DownloadDataPackage();
                            package.ItemType = aItemType;

                            // For ItemType None, nothing is queued for the row.
                            if (aItemType != EDownloadItemType.None) {
                                package.Package = new List<DownloadDataPackageItem>(); ;
                                List<DownloadColumnItem> listColumns = new List<DownloadColumnItem>();
                                // A type with no entry in SogouColumn gets an empty column list,
                                // so its packages carry no data and the parser leaves only
                                // defaults.
                                if (DownloadDataColumn.SogouColumn.ContainsKey(aItemType)) {
                                    listColumns = DownloadDataColumn.SogouColumn[aItemType];
                                }
                                // Item order in the package follows the SogouColumn list, not the
                                // CSV header order. The parse methods apply items in that order,
                                // which matters where one column overrides another, as
                                // IsGroupPrice does with Price for keywords.
                                foreach (DownloadColumnItem columnItem in listColumns) {
                                    if (dicHeaderColumn.ContainsKey(columnItem.Title)) {
                                        DownloadDataPackageItem packageItem = new DownloadDataPackageItem();
                                        packageItem.Title = columnItem.Title;
                                        packageItem.Column = columnItem.Column;
                                        packageItem.Data = cr.GetField<string>(dicHeaderColumn[columnItem.Title]);
                                        package.Package.Add(packageItem);
                                    }
                                }
                                //阻塞，直到数量减少
                                if (mCsvQueue.Count > EditorConfig.QueueMaxCount) {
                                    // Back-pressure. Once more than EditorConfig.QueueMaxCount
                                    // packages are waiting, the reader polls every 1 ms until the
                                    // writer drains the queue to that limit, the task is
                                    // cancelled, or the writer has finished. For example, with a
                                    // limit of 1000 and 1001 queued, the reader waits until the
                                    // count drops to 1000.
                                    while (true) {//检查取消在检查线程后！
                                        if (mCommand.IsCancel || mSaveComplate || mCsvQueue.Count <= EditorConfig.QueueMaxCount) {
                                            break;
                                        }
                                        Thread.Sleep(1);
                                    }
                                }

                                //取消后也不可加入
                                if (mCommand.IsCancel) {
                                    break;
                                }

                                // Reached only after the cancel check, so no package is added once
                                // the task is cancelled.
                                mCsvQueue.Add(package);
                            }
                        }
                    }
                }

                // Also returned when reading stopped early for cancel or a finished writer; those
                // cases are decided by the writer, not by this value.
                return true;

            } catch (System.Exception ex) {
                // Any read or parse exception marks the whole run as failed through mReadFailed.
                // Packages already queued are still saved, but the result ends up false and is
                // rolled back.
                MyLog.Log.Print.Error("CsvWork", ex);
                mReadFailed = true;
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Formats a count as a whole number and reports it under a fixed title; for example, 12
        /// becomes the content 数量:12.
        /// </summary>
        private void TabsCallBack(int aCurrent) {
            string title = "下载标记信息";
            string content = string.Format("数量:{0}", aCurrent.ToString("0"));
            SendReportDetailItem(title, content);
        }

        /// <summary>
        /// Removes old rows inside the writer's transaction. With ClearOther and no file swap, it
        /// runs a delete built with a null where list for plans, groups, keywords, ideas, crown
        /// styles, negative words and tabs. With ClearOther and a swapped file, nothing is deleted.
        /// Without ClearOther, plans whose ID is in PlanIDs are deleted, along with groups,
        /// keywords, ideas and crown styles whose PlanID is in PlanIDs; negative words and tabs are
        /// kept. It returns false on an early cancel or an exception.
        /// </summary>
        private bool DeleteHistoryData(System.Data.Common.DbConnection aConn,bool aIsDelSuccess) {
            try {
                if (this.mCommand.IsCancel) {
                    SendReportDetailItem("保存数据", "失败", "手动取消", Brushes.Red);
                    this.mSaveResult = false;
                    return false;
                }
                if (mSelectInfo.ClearOther) {
                    if (!aIsDelSuccess) {
                        // Each action rechecks cancel, so a cancel arriving part-way skips the
                        // remaining tables. Deletes already run stay in the transaction until the
                        // rollback.
                        NewParallel.SerialInvoke(() => {
                            if (this.mCommand.IsCancel) {
                                return;
                            }
                            var command = DalFactory.EditorDB.Plan.GetDeleteCommand(aConn, null);
                            DalFactory.EditorDB.Plan.ExecuteNonQuery(command);
                        }, () => {
                            if (this.mCommand.IsCancel) {
                                return;
                            }
                            var command = DalFactory.EditorDB.Group.GetDeleteCommand(aConn, null);
                            DalFactory.EditorDB.Group.ExecuteNonQuery(command);
                        }, () => {
                            if (this.mCommand.IsCancel) {
                                return;
                            }
                            var command = DalFactory.EditorDB.Keyword.GetDeleteCommand(aConn, null);
                            DalFactory.EditorDB.Keyword.ExecuteNonQuery(command);
                        }, () => {
                            if (this.mCommand.IsCancel) {
                                return;
                            }
                            var command = DalFactory.EditorDB.Idea.GetDeleteCommand(aConn, null);
                            DalFactory.EditorDB.Idea.ExecuteNonQuery(command);
                        }, () => {
                            if (this.mCommand.IsCancel) {
                                return;
                            }
                            var command = DalFactory.EditorDB.CrownStyle.GetDeleteCommand(aConn, null);
                            DalFactory.EditorDB.CrownStyle.ExecuteNonQuery(command);
                        }, () => {
                            if (this.mCommand.IsCancel) {
                                return;
                            }
                            var command = DalFactory.EditorDB.NegativeWord.GetDeleteCommand(aConn, null);
                            DalFactory.EditorDB.NegativeWord.ExecuteNonQuery(command);
                        }, () => {
                            if (this.mCommand.IsCancel) {
                                return;
                            }
                            var command = DalFactory.EditorDB.Tabs.GetDeleteCommand(aConn, null);
                            DalFactory.EditorDB.Tabs.ExecuteNonQuery(command);
                        });
                    }                    
                } else {
                    NewParallel.SerialInvoke(() => {
                        if (this.mCommand.IsCancel) {
                            return;
                        }
                        var where = new List<Domain.SQL.Model.SqlWhere>();
                        // The condition combines one test per selected ID with Or on the ID
                        // column. The child tables below use the same list against their PlanID
                        // column.
                        var itemWhere = DalFactory.EditorDB.Plan.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.Or, "ID", mSelectInfo.PlanIDs);
                        where.Add(itemWhere);
                        var command = DalFactory.EditorDB.Plan.GetDeleteCommand(aConn, where);
                        DalFactory.EditorDB.Plan.ExecuteNonQuery(command);
                    }, () => {
                        if (this.mCommand.IsCancel) {
                            return;
                        }
                        var where = new List<Domain.SQL.Model.SqlWhere>();
                        var itemWhere = DalFactory.EditorDB.Group.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.Or, "PlanID", mSelectInfo.PlanIDs);
                        where.Add(itemWhere);
                        var command = DalFactory.EditorDB.Group.GetDeleteCommand(aConn, where);
                        DalFactory.EditorDB.Group.ExecuteNonQuery(command);
                    }, () => {
                        if (this.mCommand.IsCancel) {
                            return;
                        }
                        var where = new List<Domain.SQL.Model.SqlWhere>();
                        var itemWhere = DalFactory.EditorDB.Keyword.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.Or, "PlanID", mSelectInfo.PlanIDs);
                        where.Add(itemWhere);
                        var command = DalFactory.EditorDB.Keyword.GetDeleteCommand(aConn, where);
                        DalFactory.EditorDB.Keyword.ExecuteNonQuery(command);
                    }, () => {
                        if (this.mCommand.IsCancel) {
                            return;
                        }
                        var where = new List<Domain.SQL.Model.SqlWhere>();
                        var itemWhere = DalFactory.EditorDB.Idea.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.Or, "PlanID", mSelectInfo.PlanIDs);
                        where.Add(itemWhere);
                        var command = DalFactory.EditorDB.Idea.GetDeleteCommand(aConn, where);
                        DalFactory.EditorDB.Idea.ExecuteNonQuery(command);
                    }, () => {
                        if (this.mCommand.IsCancel) {
                            return;
                        }
                        var where = new List<Domain.SQL.Model.SqlWhere>();
                        var itemWhere = DalFactory.EditorDB.CrownStyle.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.Or, "PlanID", mSelectInfo.PlanIDs);
                        where.Add(itemWhere);
                        var command = DalFactory.EditorDB.CrownStyle.GetDeleteCommand(aConn, where);
                        DalFactory.EditorDB.CrownStyle.ExecuteNonQuery(command);
                    });
                }
                // Returns true even when a cancel skipped some actions, and the caller ignores the
                // value.
                return true;
            } catch (Exception ex) {
                MyLog.Log.Print.Error(ex);
                return false;
            }
        }


        #region 私有元数据方法
        /// <summary>
        /// Builds a plan from the defaults for this key, fills it from the package, marks it local
        /// and runs BPlan.UpdateRepeat and UpdateBak before the insert. After the insert, the plan
        /// is stored in mParentPlan so its groups can take its UUID, and progress is reported with
        /// the current and total counts. It returns false only on an exception, which makes the
        /// writer roll back.
        /// </summary>
        private bool SavePlan(DownloadDataPackage aData, System.Data.Common.DbConnection aConn) {
            try {
                MPlan model = new MPlan();
                BPlan.SetAddDefault(this.mCommand.Key, model);
                // SetAddDefault runs first, so any column missing from the package keeps its
                // default value.
                SavePlanParsing(model, aData);
                model.Tag = ETagType.Local;
                BPlan.UpdateRepeat(model);
                BPlan.UpdateBak(model);

                System.Data.Common.DbCommand command = null;
                // The first plan creates the insert command on aConn and caches it. Later plans
                // only rebind its parameters through SetParameter before executing.
                if (mDicCommInsert.ContainsKey(EDataType.plan)) {
                    command = mDicCommInsert[EDataType.plan];
                } else {
                    command = DalFactory.EditorDB.Plan.GetInsertCommand(aConn);
                    mDicCommInsert[EDataType.plan] = command;
                }
                DalFactory.EditorDB.Plan.SetParameter(command, model);
                DalFactory.EditorDB.Plan.ExecuteNonQuery(command);
                // Stored only after a successful insert. A duplicate ID replaces the earlier
                // entry, so children link to the last plan saved with that ID.
                this.mParentPlan[model.ID] = model;//上级数据备份
                this.SaveDataCallback(this.mCurrentCount, this.mTotalCount,EDataType.plan);

                return true;
            } catch (Exception ex) {
                MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Maps package items to plan properties by target column name and ignores unknown columns.
        /// Converted fields are assigned only when the _Helper parser reports success, so a bad
        /// value keeps the default from SetAddDefault. An exception stops parsing at that item and
        /// is logged, and the partly filled model is still saved.
        /// </summary>
        private void SavePlanParsing(MPlan aModel, DownloadDataPackage aData) {
            try {
                foreach (DownloadDataPackageItem item in aData.Package) {
                    switch (item.Column) {
                        case "ID":
                            aModel.ID = MyConvert.ToLong(item.Data);
                            break;
                        case "Name":
                            aModel.Name = item.Data;
                            aModel.PinYin = PinYinConverter.GetFirst(aModel.Name);
                            break;
                        case "Budget":
                            double budget = 0;
                            if (_Helper.GetPlanBudget(item.Data, out budget)) {
                                aModel.Budget = budget;
                            }
                            break;
                        case "Regions":
                            string regions = string.Empty;
                            if (_Helper.GetPlanRegions(item.Data, out regions)) {
                                aModel.Regions = regions;
                            }
                            break;
                        case "ExcludeIps":
                            string excludeIps = string.Empty;
                            if (_Helper.GetPlanExcludeIps(item.Data, out excludeIps)) {
                                aModel.ExcludeIps = excludeIps;
                            }
                            break;
                        case "Negative":
                            string negative = string.Empty;
                            if (_Helper.GetNegative(this.mCommand.Key, item.Data, out negative)) {
                                aModel.Negative = negative;
                                int count = 0;
                                // The helper yields a JSON list of IDs, and the count is its
                                // length. For example, [5,8,13] gives NegativeCount 3, while a
                                // null or empty list gives 0.
                                List<long> listID = JsonHelper.Deserialize<List<long>>(negative);
                                if (listID != null && listID.Count > 0) {
                                    count = listID.Count;
                                }
                                aModel.NegativeCount = count;
                            }
                            break;
                        case "ExactNegative":
                            string exactNegative = string.Empty;
                            if (_Helper.GetNegative(this.mCommand.Key, item.Data, out exactNegative)) {
                                aModel.ExactNegative = exactNegative;

                                int exactCount = 0;
                                List<long> exactListID = JsonHelper.Deserialize<List<long>>(exactNegative);
                                if (exactListID != null && exactListID.Count > 0) {
                                    exactCount = exactListID.Count;
                                }
                                aModel.ExactNegativeCount = exactCount;
                            }
                            break;
                        case "Schedule":
                            string schedule = string.Empty;
                            if (_Helper.GetPlanSchedule(item.Data, out schedule)) {
                                aModel.Schedule = schedule;
                            }
                            break;
                        case "PriceRatio":
                            double priceRatio = 0;
                            if (_Helper.GetPlanRatio(item.Data, out priceRatio)) {
                                aModel.PriceRatio = priceRatio;
                            }
                            break;
                        case "Pause":
                            EPause pause = EPause.Start;
                            if (_Helper.GetPause(item.Data, out pause)) {
                                aModel.Pause = pause;
                            }
                            break;
                        case "OnlineStatus":
                            EOnlineStatus onlineStatus = EOnlineStatus.Show;
                            if (_Helper.GetOnlineStatus(EDataType.plan, item.Data, out onlineStatus)) {
                                aModel.OnlineStatus = onlineStatus;
                            }
                            break;
                        case "BudgetOfflineTime":
                            aModel.BudgetOfflineTime = item.Data;
                            break;
                        case "JoinUnion":
                            EJoinUnion joinUnion = EJoinUnion.Join;
                            if (_Helper.GetJoinUnion(item.Data, out joinUnion)) {
                                aModel.JoinUnion = joinUnion;
                            }
                            break;
                    }
                }
            } catch (Exception ex) {
                MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Same flow as SavePlan, but the group must belong to a plan already saved in this run. A
        /// group whose PlanID is not in mParentPlan returns true without an insert, so it does not
        /// fail the run.
        /// </summary>
        private bool SaveGroup(DownloadDataPackage aData, System.Data.Common.DbConnection aConn) {
            try {
                MGroup model = new MGroup();
                BGroup.SetAddDefault(this.mCommand.Key, model);
                SaveGroupParsing(model, aData);

                if (!mParentPlan.ContainsKey(model.PlanID)) {
                    return true; //这里忽略不存在于下载列表的或已删除
                }
                // The UUID and the BidPrefer below come from the parent plan model held in memory,
                // not from the database.
                model.PlanUUID = mParentPlan[model.PlanID].UUID;
                //绑定出价偏好类型
                model.BidPrefer = mParentPlan[model.PlanID].BidPrefer;
                // When both ratios arrive as -2, only one keeps that value. A Mobile preference
                // sets PriceRatio to -1 and leaves PCPriceRatio at -2; any other preference does
                // the reverse. For example, a non-Mobile group with both at -2 ends with
                // PriceRatio -2 and PCPriceRatio -1.
                if (model.PriceRatio == -2 && model.PCPriceRatio == -2) { //入选溢价(只设置一个)
                    if (model.BidPrefer == EBidPrefer.Mobile) {
                        model.PriceRatio = -1;
                    } else {
                        model.PCPriceRatio = -1;
                    }
                }
                model.Tag = ETagType.Local;
                BGroup.UpdateRepeat(model);
                BGroup.UpdateBak(model);

                System.Data.Common.DbCommand command = null;
                if (mDicCommInsert.ContainsKey(EDataType.group)) {
                    command = mDicCommInsert[EDataType.group];
                } else {
                    command = DalFactory.EditorDB.Group.GetInsertCommand(aConn);
                    mDicCommInsert[EDataType.group] = command;
                }

                DalFactory.EditorDB.Group.SetParameter(command, model);
                DalFactory.EditorDB.Group.ExecuteNonQuery(command);
                // Kept so that keywords, ideas and crown styles of this group can take its UUID.
                // They are queued after all groups.
                this.mParentGroup[model.ID] = model;//上级数据备份
                this.SaveDataCallback(this.mCurrentCount, this.mTotalCount, EDataType.group);

                return true;
            } catch (Exception ex) {
                MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Follows the same pattern as SavePlanParsing. The three match ratios share GetGroupRatio
        /// and the two price ratios share GetGroupPriceRatio. MatchPriceStatus is converted without
        /// a success check.
        /// </summary>
        private void SaveGroupParsing(MGroup aModel, DownloadDataPackage aData) {
            try {
                foreach (DownloadDataPackageItem item in aData.Package) {
                    switch (item.Column) {
                        case "PlanID":
                            aModel.PlanID = MyConvert.ToLong(item.Data);
                            break;
                        case "ID":
                            aModel.ID = MyConvert.ToLong(item.Data);
                            break;
                        case "Name":
                            aModel.Name = item.Data;
                            aModel.PinYin = PinYinConverter.GetFirst(aModel.Name);
                            break;
                        case "Price":
                            double price = 0;
                            if (_Helper.GetPrice(item.Data, out price)) {
                                aModel.Price = price;
                            }
                            break;
                        case "ExactRatio":
                            double exactRatio = 0;
                            if (_Helper.GetGroupRatio(item.Data, out exactRatio)) {
                                aModel.ExactRatio = exactRatio;
                            }
                            break;
                        case "PhraseRatio":
                            double phraseRatio = 0;
                            if (_Helper.GetGroupRatio(item.Data, out phraseRatio)) {
                                aModel.PhraseRatio = phraseRatio;
                            }
                            break;
                        case "BroadRatio":
                            double broadRatio = 0;
                            if (_Helper.GetGroupRatio(item.Data, out broadRatio)) {
                                aModel.BroadRatio = broadRatio;
                            }
                            break;
                        case "Negative":
                            string negative = string.Empty;
                            if (_Helper.GetNegative(this.mCommand.Key, item.Data, out negative)) {
                                aModel.Negative = negative;

                                int count = 0;
                                List<long> listID = JsonHelper.Deserialize<List<long>>(negative);
                                if (listID != null && listID.Count > 0) {
                                    count = listID.Count;
                                }
                                aModel.NegativeCount = count;
                            }
                            break;
                        case "ExactNegative":
                            string exactNegative = string.Empty;
                            if (_Helper.GetNegative(this.mCommand.Key, item.Data, out exactNegative)) {
                                aModel.ExactNegative = exactNegative;

                                int exactCount = 0;
                                List<long> exactListID = JsonHelper.Deserialize<List<long>>(exactNegative);
                                if (exactListID != null && exactListID.Count > 0) {
                                    exactCount = exactListID.Count;
                                }
                                aModel.ExactNegativeCount = exactCount;
                            }
                            break;
                        case "Pause":
                            EPause pause = EPause.Start;
                            if (_Helper.GetPause(item.Data, out pause)) {
                                aModel.Pause = pause;
                            }
                            break;
                        case "OnlineStatus":
                            EOnlineStatus onlineStatus = EOnlineStatus.Show;
                            if (_Helper.GetOnlineStatus(EDataType.group, item.Data, out onlineStatus)) {
                                aModel.OnlineStatus = onlineStatus;
                            }
                            break;
                        case "PriceRatio":
                            double priceRatio = 0;
                            if (_Helper.GetGroupPriceRatio(item.Data, out priceRatio)) {
                                aModel.PriceRatio = priceRatio;
                            }
                            break;
                        case "PCPriceRatio":
                            double pcPriceRatio = 0;
                            if (_Helper.GetGroupPriceRatio(item.Data, out pcPriceRatio)) {
                                aModel.PCPriceRatio = pcPriceRatio;
                            }
                            break;
                        case "MatchPriceStatus":
                            aModel.MatchPriceStatus = MyConvert.ToShort(item.Data);
                            break;
                    }
                }
            } catch (Exception ex) {
                MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Needs both parents already saved in this run; a missing plan or group returns true and
        /// the row is dropped without error. Otherwise it follows the same insert and progress flow
        /// as SaveGroup, but does not keep the keyword for later lookup.
        /// </summary>
        private bool SaveKeyword(DownloadDataPackage aData, System.Data.Common.DbConnection aConn) {
            try {
                MKeyword model = new MKeyword();
                BKeyword.SetAddDefault(this.mCommand.Key, model);
                SaveKeywordParsing(model, aData);

                if (!mParentPlan.ContainsKey(model.PlanID)) {
                    return true; //这里忽略不存在于下载列表的或已删除
                }
                // The group is found by GroupID alone. The plan check above is separate, so both
                // IDs must be present in their maps.
                if (!mParentGroup.ContainsKey(model.GroupID)) {
                    return true; //这里忽略不存在于下载列表的或已删除
                }
                model.PlanUUID = mParentPlan[model.PlanID].UUID;
                model.GroupUUID = mParentGroup[model.GroupID].UUID;
                model.Tag = ETagType.Local;
                BKeyword.UpdateRepeat(model);
                BKeyword.UpdateBak(model);

                System.Data.Common.DbCommand command = null;
                if (mDicCommInsert.ContainsKey(EDataType.keyword)) {
                    command = mDicCommInsert[EDataType.keyword];
                } else {
                    command = DalFactory.EditorDB.Keyword.GetInsertCommand(aConn);
                    mDicCommInsert[EDataType.keyword] = command;
                }

                DalFactory.EditorDB.Keyword.SetParameter(command, model);
                DalFactory.EditorDB.Keyword.ExecuteNonQuery(command);
                this.SaveDataCallback(this.mCurrentCount, this.mTotalCount, EDataType.keyword);

                return true;
            } catch (Exception ex) {
                MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Maps keyword columns in the same way as the other parsers, by target column name,
        /// applying converted values only when the helper succeeds.
        /// </summary>
        private void SaveKeywordParsing(MKeyword aModel, DownloadDataPackage aData) {
            try {
                foreach (DownloadDataPackageItem item in aData.Package) {
                    switch (item.Column) {
                        case "PlanID":
                            aModel.PlanID = MyConvert.ToLong(item.Data);
                            break;
                        case "GroupID":
                            aModel.GroupID = MyConvert.ToLong(item.Data);
                            break;
                        case "ID":
                            aModel.ID = MyConvert.ToLong(item.Data);
                            break;
                        case "Word":
                            aModel.Word = item.Data;
                            // The length is counted in bytes of Encoding.Default, not in
                            // characters, so it can exceed Word.Length for non-ASCII text.
                            aModel.WordLength = System.Text.Encoding.Default.GetByteCount(aModel.Word);
                            aModel.PinYin = PinYinConverter.GetFirst(aModel.Word);
                            aModel.PinYinBak = aModel.PinYin;
                            break;
                        case "Price":
                            double price = 0;
                            if (_Helper.GetPrice(item.Data, out price)) {
                                aModel.Price = price;
                            }
                            break;
                        case "IsGroupPrice":
                            // A true flag sets Price to 0. Items are applied in SogouColumn order,
                            // so this wins only if IsGroupPrice comes after Price in that list; if
                            // Price came later, it would overwrite the 0.
                            bool isTrue = _Helper.GetIsGroupPrice(item.Data);
                            if (isTrue) {
                                aModel.Price = 0;
                            }
                            break;
                        case "VisitUrl":
                            // A lone hyphen means no URL and is stored as empty. Any other text,
                            // including an empty string, is kept as it is.
                            if(item.Data.Equals("-")) {
                                aModel.VisitUrl = string.Empty;
                            } else {
                                aModel.VisitUrl = item.Data;
                            }
                            break;
                        case "MobileVisitUrl":
                            if (item.Data.Equals("-")) {
                                aModel.MobileVisitUrl = string.Empty;
                            } else {
                                aModel.MobileVisitUrl = item.Data;
                            }
                            break;
                        case "MatchType":
                            EMatchType matchType = EMatchType.None;
                            if (_Helper.GetMatchType(item.Data, out matchType)) {
                                aModel.MatchType = matchType;
                            }
                            break;
                        case "Pause":
                            EPause pause = EPause.Start;
                            if (_Helper.GetPause(item.Data, out pause)) {
                                aModel.Pause = pause;
                            }
                            break;
                        case "OnlineStatus":
                            EOnlineStatus onlineStatus = EOnlineStatus.Show;
                            if (_Helper.GetOnlineStatus(EDataType.keyword, item.Data, out onlineStatus)) {
                                aModel.OnlineStatus = onlineStatus;
                            }
                            break;
                        case "PCQuality":
                            aModel.PCQuality = MyConvert.ToInt(item.Data);
                            break;
                        case "MobileQuality":
                            aModel.MobileQuality = MyConvert.ToInt(item.Data);
                            break;
                        case "PCReason":
                            aModel.PCReason = MyConvert.ToShort(item.Data);
                            break;
                        case "MobileReason":
                            aModel.MobileReason = MyConvert.ToShort(item.Data);
                            break;
                        case "Tabs":
                            string tabs;
                            if (_Helper.GetTabs(item.Data, out tabs)) {
                                aModel.Tabs = tabs;
                            }
                            break;
                    }
                }
            } catch (Exception ex) {
                MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Uses the same parent checks and insert flow as SaveKeyword, for ideas.
        /// </summary>
        private bool SaveIdea(DownloadDataPackage aData, System.Data.Common.DbConnection aConn) {
            try {
                MIdea model = new MIdea();
                BIdea.SetAddDefault(this.mCommand.Key, model);
                SaveIdeaParsing(model, aData);

                if (!mParentPlan.ContainsKey(model.PlanID)) {
                    return true; //这里忽略不存在于下载列表的或已删除
                }
                if (!mParentGroup.ContainsKey(model.GroupID)) {
                    return true; //这里忽略不存在于下载列表的或已删除
                }
                model.PlanUUID = mParentPlan[model.PlanID].UUID;
                model.GroupUUID = mParentGroup[model.GroupID].UUID;
                model.Tag = ETagType.Local;
                BIdea.UpdateRepeat(model);
                BIdea.UpdateBak(model);

                System.Data.Common.DbCommand command = null;
                if (mDicCommInsert.ContainsKey(EDataType.idea)) {
                    command = mDicCommInsert[EDataType.idea];
                } else {
                    command = DalFactory.EditorDB.Idea.GetInsertCommand(aConn);
                    mDicCommInsert[EDataType.idea] = command;
                }

                DalFactory.EditorDB.Idea.SetParameter(command, model);
                DalFactory.EditorDB.Idea.ExecuteNonQuery(command);
                this.SaveDataCallback(this.mCurrentCount, this.mTotalCount, EDataType.idea);

                return true;
            } catch (Exception ex) {
                MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Only the two mobile URLs turn a lone hyphen into an empty string. VisitUrl and ShowUrl
        /// are stored exactly as read.
        /// </summary>
        private void SaveIdeaParsing(MIdea aModel, DownloadDataPackage aData) {
            try {
                foreach (DownloadDataPackageItem item in aData.Package) {
                    switch (item.Column) {
                        case "PlanID":
                            aModel.PlanID = MyConvert.ToLong(item.Data);
                            break;
                        case "GroupID":
                            aModel.GroupID = MyConvert.ToLong(item.Data);
                            break;
                        case "ID":
                            aModel.ID = MyConvert.ToLong(item.Data);
                            break;
                        case "Title":
                            aModel.Title = item.Data;
                            break;
                        case "Desc1":
                            aModel.Desc1 = item.Data;
                            break;
                        case "Desc2":
                            aModel.Desc2 = item.Data;
                            break;
                        case "MobileVisitUrl":
                            string mobileVisitUrl = item.Data;
                            if (mobileVisitUrl.Equals("-")) {
                                mobileVisitUrl = string.Empty;
                            }
                            aModel.MobileVisitUrl = mobileVisitUrl;
                            break;
                        case "MobileShowUrl":
                            string mobileShowUrl = item.Data;
                            if (mobileShowUrl.Equals("-")) {
                                mobileShowUrl = string.Empty;
                            }
                            aModel.MobileShowUrl = mobileShowUrl;
                            break;
                        case "VisitUrl":
                            aModel.VisitUrl = item.Data;
                            break;
                        case "ShowUrl":
                            aModel.ShowUrl = item.Data;
                            break;
                        case "Pause":
                            EPause pause = EPause.Start;
                            if (_Helper.GetPause(item.Data, out pause)) {
                                aModel.Pause = pause;
                            }
                            break;
                        case "OnlineStatus":
                            EOnlineStatus onlineStatus = EOnlineStatus.Show;
                            if (_Helper.GetOnlineStatus(EDataType.idea, item.Data, out onlineStatus)) {
                                aModel.OnlineStatus = onlineStatus;
                            }
                            break;
                        case "Reason":
                            aModel.Reason = item.Data;
                            break;
                        case "MobileUrlReason":
                            aModel.MobileUrlReason = item.Data;
                            break;
                        case "Tabs":
                            string tabs;
                            if (_Helper.GetTabs(item.Data, out tabs)) {
                                aModel.Tabs = tabs;
                            }
                            break;
                        case "IsEntry":
                            aModel.IsEntry = MyConvert.ToShort(item.Data);
                            break;
                    }
                }
            } catch (Exception ex) {
                MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 保存PC皇冠首样属性
        /// </summary>
        /// <param name="aData"></param>
        /// <param name="aConn"></param>
        private bool SaveCrownStyle(DownloadDataPackage aData, System.Data.Common.DbConnection aConn) {
            // PC crown style. It requires both parents and then follows the same insert and
            // progress flow, using the crownStyle command.
            try {
                MCrownStyle model = new MCrownStyle();
                BCrownStyle.SetAddDefault(this.mCommand.Key, model);
                SaveCrownStyleParsing(model, aData);

                if (!mParentPlan.ContainsKey(model.PlanID)) {
                    return true; //这里忽略不存在于下载列表的或已删除
                }
                if (!mParentGroup.ContainsKey(model.GroupID)) {
                    return true; //这里忽略不存在于下载列表的或已删除
                }
                model.PlanUUID = mParentPlan[model.PlanID].UUID;
                model.GroupUUID = mParentGroup[model.GroupID].UUID;
                model.Tag = ETagType.Local;
                BCrownStyle.UpdateRepeat(model);
                BCrownStyle.UpdateBak(model);

                System.Data.Common.DbCommand command = null;

                if (mDicCommInsert.ContainsKey(EDataType.crownStyle)) {
                    command = mDicCommInsert[EDataType.crownStyle];
                } else {
                    command = DalFactory.EditorDB.CrownStyle.GetInsertCommand(aConn);
                    mDicCommInsert[EDataType.crownStyle] = command;
                }

                DalFactory.EditorDB.CrownStyle.SetParameter(command, model);
                DalFactory.EditorDB.CrownStyle.ExecuteNonQuery(command);
                this.SaveDataCallback(this.mCurrentCount, this.mTotalCount, EDataType.crownStyle);

                return true;
            } catch (Exception ex) {
                MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Copies five sublink title and URL pairs and the picture fields as raw text. OnlineStatus
        /// is parsed with the crownStatus data type and PicStatus with crownPic, so the helper can
        /// apply different rules to each. IsEntry is converted to int here, unlike the short used
        /// for ideas.
        /// </summary>
        private void SaveCrownStyleParsing(MCrownStyle aModel, DownloadDataPackage aData) {
            try {
                foreach (DownloadDataPackageItem item in aData.Package) {
                    switch (item.Column) {
                        case "PlanID":
                            aModel.PlanID = MyConvert.ToLong(item.Data);
                            break;
                        case "GroupID":
                            aModel.GroupID = MyConvert.ToLong(item.Data);
                            break;
                        case "ID":
                            aModel.ID = MyConvert.ToLong(item.Data);
                            break;

                        case "Sublink1Title":
                            aModel.Sublink1Title = item.Data;
                            break;
                        case "Sublink1Url":
                            aModel.Sublink1Url = item.Data;
                            break;

                        case "Sublink2Title":
                            aModel.Sublink2Title = item.Data;
                            break;
                        case "Sublink2Url":
                            aModel.Sublink2Url = item.Data;
                            break;

                        case "Sublink3Title":
                            aModel.Sublink3Title = item.Data;
                            break;
                        case "Sublink3Url":
                            aModel.Sublink3Url = item.Data;
                            break;

                        case "Sublink4Title":
                            aModel.Sublink4Title = item.Data;
                            break;
                        case "Sublink4Url":
                            aModel.Sublink4Url = item.Data;
                            break;

                        case "Sublink5Title":
                            aModel.Sublink5Title = item.Data;
                            break;
                        case "Sublink5Url":
                            aModel.Sublink5Url = item.Data;
                            break;

                        case "PicID":
                            aModel.PicID = MyConvert.ToLong(item.Data);
                            break;
                        case "Pic":
                            aModel.Pic = item.Data;
                            break;
                        case "PicUrl":
                            aModel.PicUrl = item.Data;
                            break;

                        case "Pause":
                            EPause pause = EPause.Start;
                            if (_Helper.GetPause(item.Data, out pause)) { 
                                aModel.Pause = pause;
                            }
                            break;
                        case "OnlineStatus":
                            EOnlineStatus onlineStatus = EOnlineStatus.Show;
                            if (_Helper.GetOnlineStatus(EDataType.crownStatus, item.Data, out onlineStatus)) {
                                aModel.OnlineStatus = onlineStatus;
                            }
                            break;
                        case "PicStatus":
                            EOnlineStatus picStatus = EOnlineStatus.Show;
                            if (_Helper.GetOnlineStatus(EDataType.crownPic, item.Data, out picStatus)) {
                                aModel.PicStatus = picStatus;
                            }
                            break;
                        case "SublinkReason":
                            aModel.SublinkReason = item.Data;
                            break;
                        case "PicReason":
                            aModel.PicReason = item.Data;
                            break;
                        case "IsEntry":
                            aModel.IsEntry = MyConvert.ToInt(item.Data);
                            break;
                    }
                }
            } catch (Exception ex) {
                MyLog.Log.Print.Error(ex);
            }
        }


        /// <summary>
        /// 保存移动皇冠首样
        /// </summary>
        /// <param name="aData"></param>
        /// <param name="aConn"></param>
        private bool SaveMCrownStyle(DownloadDataPackage aData, System.Data.Common.DbConnection aConn) {
            // Mobile crown style. It follows the same flow as SaveCrownStyle, but uses the mobile
            // factory, the mobile model and the mCrownStyle command key.
            try {
                MMCrownStyle model = new MMCrownStyle();
                BMCrownStyle.SetAddDefault(this.mCommand.Key, model);
                SaveMCrownStyleParsing(model, aData);

                if (!mParentPlan.ContainsKey(model.PlanID)) {
                    return true; //这里忽略不存在于下载列表的或已删除
                }
                if (!mParentGroup.ContainsKey(model.GroupID)) {
                    return true; //这里忽略不存在于下载列表的或已删除
                }
                model.PlanUUID = mParentPlan[model.PlanID].UUID;
                model.GroupUUID = mParentGroup[model.GroupID].UUID;
                model.Tag = ETagType.Local;
                BMCrownStyle.UpdateRepeat(model);
                BMCrownStyle.UpdateBak(model);

                System.Data.Common.DbCommand command = null;

                if (mDicCommInsert.ContainsKey(EDataType.mCrownStyle)) {
                    command = mDicCommInsert[EDataType.mCrownStyle];
                } else {
                    command = DalFactory.EditorDB.MCrownStyle.GetInsertCommand(aConn);
                    mDicCommInsert[EDataType.mCrownStyle] = command;
                }

                DalFactory.EditorDB.MCrownStyle.SetParameter(command, model);
                DalFactory.EditorDB.MCrownStyle.ExecuteNonQuery(command);
                this.SaveDataCallback(this.mCurrentCount, this.mTotalCount, EDataType.mCrownStyle);

                return true;
            } catch (Exception ex) {
                MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Same as SaveCrownStyleParsing, except that only four sublink pairs are mapped.
        /// </summary>
        private void SaveMCrownStyleParsing(MMCrownStyle aModel, DownloadDataPackage aData) {
            try {
                foreach (DownloadDataPackageItem item in aData.Package) {
                    switch (item.Column) {
                        case "PlanID":
                            aModel.PlanID = MyConvert.ToLong(item.Data);
                            break;
                        case "GroupID":
                            aModel.GroupID = MyConvert.ToLong(item.Data);
                            break;
                        case "ID":
                            aModel.ID = MyConvert.ToLong(item.Data);
                            break;

                        case "Sublink1Title":
                            aModel.Sublink1Title = item.Data;
                            break;
                        case "Sublink1Url":
                            aModel.Sublink1Url = item.Data;
                            break;

                        case "Sublink2Title":
                            aModel.Sublink2Title = item.Data;
                            break;
                        case "Sublink2Url":
                            aModel.Sublink2Url = item.Data;
                            break;

                        case "Sublink3Title":
                            aModel.Sublink3Title = item.Data;
                            break;
                        case "Sublink3Url":
                            aModel.Sublink3Url = item.Data;
                            break;

                        case "Sublink4Title":
                            aModel.Sublink4Title = item.Data;
                            break;
                        case "Sublink4Url":
                            aModel.Sublink4Url = item.Data;
                            break;

                        case "PicID":
                            aModel.PicID = MyConvert.ToLong(item.Data);
                            break;
                        case "Pic":
                            aModel.Pic = item.Data;
                            break;
                        case "PicUrl":
                            aModel.PicUrl = item.Data;
                            break;

                        case "Pause":
                            EPause pause = EPause.Start;
                            if (_Helper.GetPause(item.Data, out pause)) {
                                aModel.Pause = pause;
                            }
                            break;
                        case "OnlineStatus":
                            EOnlineStatus onlineStatus = EOnlineStatus.Show;
                            if (_Helper.GetOnlineStatus(EDataType.crownStatus, item.Data, out onlineStatus)) {
                                aModel.OnlineStatus = onlineStatus;
                            }
                            break;
                        case "PicStatus":
                            EOnlineStatus picStatus = EOnlineStatus.Show;
                            if (_Helper.GetOnlineStatus(EDataType.crownPic, item.Data, out picStatus)) {
                                aModel.PicStatus = picStatus;
                            }
                            break;
                        case "SublinkReason":
                            aModel.SublinkReason = item.Data;
                            break;
                        case "PicReason":
                            aModel.PicReason = item.Data;
                            break;
                        case "IsEntry":
                            aModel.IsEntry = MyConvert.ToInt(item.Data);
                            break;
                    }
                }
            } catch (Exception ex) {
                MyLog.Log.Print.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// 验证CSV文件是否存在
        /// </summary>
        /// <returns></returns>
        public string Check(string aFilePath) {
            // Returns an empty string when the file passes and a message otherwise; Save treats
            // any non-empty result as failure. It checks that the path exists, that the file opens
            // for reading, detects and stores the encoding in mFileEncoding, and requires a
            // non-empty first line. For example, a file whose first line is blank fails even if
            // later lines hold data.
            try {

                if (string.IsNullOrEmpty(aFilePath) || !File.Exists(aFilePath)) {
                    return "文件不存在";
                }

                try {
                    // Opening and at once closing the stream only tests that the file can be read
                    // right now.
                    using(FileStream fs = new FileStream(aFilePath, FileMode.Open, FileAccess.Read)) {

                    }
                } catch(Exception e) {
                    return "文件打开失败:"+e.Message;
                }

                //获取文件编码
                mFileEncoding = MyTools.GetFileType(aFilePath);
                string firstLine = "";
                using (StreamReader sr = new StreamReader(aFilePath, mFileEncoding)) {
                    firstLine = sr.ReadLine();
                }
                // The first line is decoded with the encoding just detected, so an unreadable or
                // blank header row fails here.
                if (string.IsNullOrEmpty(firstLine)) {
                    return "文件为空";
                }
                return "";
            } catch (Exception ex) {
                MyLog.Log.Print.Error(ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// 发送至主页面下载任务
        /// </summary>
        /// <param name="aTitle">标题</param>
        /// <param name="aContent">备注</param>
        /// <param name="aDesc">内容</param>
        /// <param name="aColor">颜色</param>
        private void SendReportDetailItem(string aTitle, string aContent = "", string aDesc = "", SolidColorBrush aColor = null) {
            // Wraps the four values into a report row and passes it to the task. Any exception is
            // logged, so reporting cannot break the read or write flow. A null colour leaves
            // TextColor null.
            try {
                DownloadReportDetailItemModel report = new DownloadReportDetailItemModel();
                report.Title = aTitle;
                report.Content = aContent;
                report.Desc = aDesc;
                report.TextColor = aColor;

                mCommand.ReportMessage(report);

            } catch (Exception ex) {
                MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 更新数据库
        /// </summary>
        /// <returns></returns>
        private bool RemoveDataBase(System.Data.Common.DbConnection aConn, out string aNewPath) {
            //修复下载器 累积错误导致无法下载
            aNewPath = System.IO.Path.Combine(EditorConfig.DelEditorDBDataPath, Guid.NewGuid().ToString() + ".bak");
            // Acts only when ClearOther is set. It closes the connection, moves this key's
            // database file to a new GUID-named .bak under EditorConfig.DelEditorDBDataPath and
            // creates a fresh database, returning true with the out path pointing at the backup.
            // It returns false with an empty path when ClearOther is off, when the file is locked,
            // or when creating the database fails. On an exception it logs and returns false.
            try {

                if (mSelectInfo.ClearOther) {
                    // The connection is closed so the database file can be moved.
                    aConn.Close();
                    //备份原数据库文件，下载失败时还原
                    string editorDBPath = DBFileManager.GetDatabasePath(mCommand.Key);
                    if (File.Exists(editorDBPath)) {

                        // A locked file is left in place, and the caller falls back to deleting
                        // rows by SQL.
                        if (IsFaileInUse(editorDBPath)) {
                            //占用情况下保留盘位
                            aNewPath = string.Empty;
                            return false;
                        }
                        if (!Directory.Exists(EditorConfig.DelEditorDBDataPath)) {
                            Directory.CreateDirectory(EditorConfig.DelEditorDBDataPath);
                        }
                        // The file is moved, not copied, so its original path is free for
                        // InitDatabase.
                        File.Move(editorDBPath, aNewPath);
                    }
                    // This also covers the case where no database file existed before, so a new
                    // one is created either way.
                    if (!File.Exists(editorDBPath)) {
                        //创建失败还备份文件
                        if (!DBFileManager.InitDatabase(mCommand.Key, false)) {
                            // If creation fails, the backup is moved back to its original path. No
                            // connection is passed, so nothing is closed or deleted first.
                            RemoveBackDB(aNewPath);
                            aNewPath = string.Empty;
                            return false;
                        }
                    }
                    return true;
                } else {
                    aNewPath = string.Empty;
                    return false;
                }

            } catch (Exception ex) {
                MyLog.Log.Print.Error("RemoveDataBase",ex);
            } finally {
                // Runs on every path, so the writer's helper has an open connection before the
                // transaction begins.
                if (aConn.State == System.Data.ConnectionState.Closed) {
                    aConn.Open();
                }

            }
            return false;
        }

        /// <summary>
        /// 删除旧文件
        /// </summary>
        /// <param name="aPath">需要删除的文件地址</param>
        private void DelBakFile(object aPath) {
            // Runs on its own background thread, which is why it takes an object. An empty path,
            // as left when no backup was made, fails File.Exists and nothing is deleted. After a
            // successful restore, the .bak has already been moved back, so there is nothing to
            // delete either.
            try {
                string path = aPath.ToString();
                if (File.Exists(path) && !IsFaileInUse(path)) {
                    File.Delete(path);
                }
            } catch (Exception ex) {
                MyLog.Log.Print.Error("ClearDelDir", ex);
            }
        }

        /// <summary>
        /// 文件是否被占用
        /// </summary>
        /// <param name="aFileName"></param>
        /// <returns></returns>
        private bool IsFaileInUse(string aFileName) {
            // Returns false only when the file opens for reading with FileShare.None. Any failure,
            // including a missing file or denied access, counts as in use; for example, a path
            // that does not exist returns true.
            bool retBool = true;
            FileStream fs = null;
            try {
                fs = new FileStream(aFileName, FileMode.Open, FileAccess.Read, FileShare.None);
                retBool = false;
            } catch(Exception) {
                
            } finally {
                if (fs != null) {
                    fs.Close();
                }
            }
            return retBool;
        }

        /// <summary>
        /// 还原历史DB
        /// </summary>
        /// <param name="aBakPath"></param>
        /// <param name="aConnection"></param>
        private void RemoveBackDB(string aBakPath, System.Data.Common.DbConnection aConnection=null) {
            // Puts the backup back in place of this key's database file. With a connection, it
            // first closes it and deletes the current file. The delete is skipped when
            // IsFaileInUse reports true, which includes a missing file. The backup is moved back
            // only if it exists and is not locked, and the connection is reopened afterwards.
            // Exceptions are only logged.
            string editorDBPath = DBFileManager.GetDatabasePath(mCommand.Key);
            string newDBPath = Path.Combine(EditorConfig.DelEditorDBDataPath, Guid.NewGuid().ToString() + ".bak");
            try {
                if (aConnection != null) {
                    if (aConnection.State == System.Data.ConnectionState.Open) {
                        aConnection.Close();
                    }
                    if (!IsFaileInUse(editorDBPath)) {
                        File.Delete(editorDBPath);
                    }
                }

                // A locked or missing backup is left where it is, and nothing is moved into the
                // database path.
                if (File.Exists(aBakPath) && !IsFaileInUse(aBakPath)) {
                    File.Move(aBakPath, editorDBPath);
                }
                // Reopened so that the writer's later rollback-path calls and ReleaseWriter run
                // against an open connection.
                if (aConnection != null && aConnection.State == System.Data.ConnectionState.Closed) {
                    aConnection.Open();
                }
            } catch (Exception ex) {
                MyLog.Log.Print.Error("RemoveBackDB", ex);
            }
        }

        /// <summary>
        /// 读取CSV出错回调
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        private void ReadingExceptionCallback(Exception arg1, CsvHelper.IReader arg2) {
            // Only logs the exception; the reader argument is not used.
            MyLog.Log.Print.Error(arg1 );
        }
    }
}
