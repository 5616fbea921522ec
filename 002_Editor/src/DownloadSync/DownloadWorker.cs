/*
 * Imports an account's exported CSV into its local editor database, using a blocking queue between
 * two threads. The constructor starts DoWork at once. DoWork opens the account's connection, may
 * move the database file aside as a backup, opens a transaction, clears old data and then waits on
 * the queue. The caller's ReadCsvFile checks the header, queues one ContentBatch per typed row
 * followed by a null end marker, and waits for isStart. DoWork writes each batch through a
 * per-kind method and downloads images and syncs tags when the marker arrives. It then commits, or
 * rolls back and restores the backup. Child rows attach to the last plan and group written, so
 * file order matters.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Media;
using CsvHelper;
using Pro.Common;
using Editor.BLL;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.OnlineDataMapping;
using Privonex.qh360api.Model.FengWu;
using App.Batching;
using App.Content;
using App.ImageDownload;
using App.Logging;
using Advertising.ModelsExtended;
using DownloadColumnLayouts;
using Documents;
using TagSynchronization;
namespace DownloadSync
{
    using Strings = StringTable.StringTable;

    /// <summary>
    /// 批量导入计划数据
    /// </summary>
    internal class DownloadWorker
    {
        #region 变量
        /// <summary>
        /// 任务命令
        /// </summary>
        private TaskCommand taskCommand = null;

        /// <summary>
        /// 文件路径
        /// </summary>
        private string FilePath = "";

        /// <summary>
        /// 下载进度信息
        /// </summary>
        private DownloadSelectInfo downloadSelectInfo = null;

        /// <summary>
        /// 编码
        /// </summary>
        private string _Encoding = Strings.Get(54904);

        /// <summary>
        /// Text encoding of the CSV file, detected by MyTools.GetFileType. ValidateCsvFile and
        /// GetMaxValue both overwrite it. ReadCsvFile uses the last value for the line count and
        /// for the StreamReader that feeds CsvReader.
        /// </summary>
        private Encoding dataEncoding = Encoding.UTF8;

        /// <summary>
        /// 插入命令
        /// </summary>
        private ConcurrentDictionary<AdEntityKindV2, DbCommand> insertCommandCache = new ConcurrentDictionary<AdEntityKindV2, DbCommand>();
        /// <summary>
        /// 更新命令
        /// </summary>
        private ConcurrentDictionary<AdEntityKindV2, DbCommand> updateCommandCache = new ConcurrentDictionary<AdEntityKindV2, DbCommand>();

        /// <summary>
        /// IDs of the groups inserted in this run, in file order; a repeated ID is added again. The
        /// list goes to ImageDownloader when the null batch arrives. If the list is empty, the
        /// group-image download is skipped and counts as a success.
        /// </summary>
        private List<long> imgids = new List<long>();

        /// <summary>
        /// Last group written by InsertGroup. Creatives, keywords, phone numbers and the
        /// showcase-type rows take GroupID and GroupUUID from it, and UpdateGroupNegative takes its
        /// UUID, so those rows must come after their group. Before the first group row it is null;
        /// such a row throws inside its method's try, the method returns false and the whole import
        /// rolls back.
        /// </summary>
        private MGroup groupInfo = null;

        /// <summary>
        /// Last plan written by InsertPlan. Groups and every child kind read PlanID and PlanUUID
        /// from it, and UpdatePlanNegative reads its UUID. It stays null until the first plan row,
        /// so any dependent row before a plan makes its method return false and rolls the import
        /// back.
        /// </summary>
        private MPlan oldPlanInfo = null;

        /// <summary>
        /// 计数器
        /// </summary>
        private double mailAddCount = 0;

        /// <summary>
        /// 工作线程是否结束
        /// </summary>
        private bool isStart = false;

        /// <summary>
        /// 任务运行状态
        /// </summary>
        private bool runOk = false;

        /// <summary>
        /// Progress maximum passed with every doWorkAction call: the line count from
        /// FileHelper.GetMaxCount plus the two increments ReadCsvFile adds to it.
        /// </summary>
        private double proMax;

        /// <summary>
        /// First increment added to proMax: a tenth of the line count, or 1 when that tenth is 0.
        /// </summary>
        private double _OnePro = 0d;
        /// <summary>
        /// Second increment: a tenth of proMax after the first increment, or 1 if that tenth is 0.
        /// ReadCsvFile carries a worked example.
        /// </summary>
        private double _ZiPro = 0d;
        /// <summary>
        /// 汇报进度消息
        /// </summary>
        private Action<double, double, EDataType> doWorkAction;

        /// <summary>
        /// 列对应字典，不再依赖顺序
        /// </summary>
        private ConcurrentDictionary<string, int> headerDict = new ConcurrentDictionary<string, int>();
        /// <summary>
        /// 类型单元格的索引
        /// </summary>
        private int typeCellIndex = -1;

        /// <summary>
        /// Queue from ReadCsvFile (producer) to DoWork (consumer), where a null entry marks the
        /// normal end of the file. The collection has no bound of its own, so ReadCsvFile throttles
        /// itself against EditorConfig.QueueMaxCount before each add.
        /// </summary>
        private BlockingCollection<ContentBatch> csvC = null;

        /// <summary>
        /// asynq 线程
        /// </summary>
        private Thread Workthread = null;

        /// <summary>
        /// One mapper shared by all the _Update methods. It turns cell text into enum values,
        /// numbers and converted strings, and each call's bool result decides whether the model
        /// field is assigned.
        /// </summary>
        private OnlineDataMapper dataMapper = new OnlineDataMapper();
        #endregion

        #region 构造函数
        /// <summary>
        /// Stores the arguments and starts DoWork on a background thread straight away, so the
        /// backup, transaction and clearing begin before ReadCsvFile is called. DoWork then blocks
        /// on the queue until batches arrive. Workthread is null on every new instance, so each
        /// construction starts exactly one worker. A background thread does not keep the process
        /// alive on exit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DownloadWorker(TaskCommand c, DownloadSelectInfo d, string e, Action<double, double, EDataType> f)
        {
            try
            {
                downloadSelectInfo = d;
                taskCommand = c;
                FilePath = e;
                doWorkAction = f;
                csvC = new BlockingCollection<ContentBatch>();
                if (Workthread == null)
                {
                    // The lambda captures this instance, and DoWork reads the fields assigned
                    // above, so they must all be set before Start.
                    Workthread = new Thread(() => DoWork());
                    Workthread.IsBackground = true;
                    Workthread.Start();
                }
            }
            catch (Exception ex)
            {
                // Construction errors are only logged; the caller still receives the instance.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region do
        /// <summary>
        /// 线程工作体
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DoWork()
        {
            // DBHelper is built for the account key outside the try. Once the try is entered,
            // ReleaseWriter in the outer finally runs on every exit path.
            DBHelper conn = new DBHelper(taskCommand.Key);
            try
            {
                bool ExistDataBase = false;
                string backupDatabasePath = string.Empty;
                // Runs before BeginTransaction because BackupDataBase closes and reopens the
                // connection and may replace the file under it. ExistDataBase is true only when
                // ClearOther is set and a new database file is in place; backupDatabasePath is
                // then where the old file went.
                ExistDataBase = BackupDataBase(conn.Conn, out backupDatabasePath);

                // Every row written from here to Commit or Rollback belongs to one transaction. A
                // rollback therefore undoes ClearData's row deletes and all inserts, but not the
                // image folders ClearData deletes from disk.
                conn.BeginTransaction();
                try
                {
                    #region 清除数据
                    // A cancel that arrives during the backup stops here. The empty transaction is
                    // rolled back and, if the file was moved aside, it is moved back. The return
                    // still passes through both finally blocks, which start the backup-delete
                    // thread and set isStart.
                    if (taskCommand.IsCancel)
                    {
                        SendMessageInfo(Strings.Get(57176), Strings.Get(56782), Strings.Get(56790), Brushes.Red);
                        runOk = false;
                        conn.Rollback();
                        if (ExistDataBase == true && !backupDatabasePath.Equals(string.Empty))
                        {
                            RecoverDataBase(backupDatabasePath, conn.Conn);
                        }
                        return;
                    }

                    SendMessageInfo(Strings.Get(64628), Strings.Get(64644));
                    // With a backup in place the new database is already empty, so ClearData only
                    // clears caches, added keywords and image folders. Without a backup it deletes
                    // rows inside the transaction.
                    ClearData(conn.Conn, ExistDataBase);
                    #endregion

                    CacheManager.ClearCache(taskCommand.Key);

                    SendMessageInfo(Strings.Get(64628), Strings.Get(56620));

                    // Consumer loop that takes one batch per pass. It stops on cancel, on a
                    // completed queue, on the null end marker, or on the first batch whose write
                    // method returns false.
                    while (true)
                    {
                        // Cancel is checked before each take, so a cancel stops the loop at the
                        // next pass and leads to the rollback below.
                        if (taskCommand.IsCancel)
                        {
                            SendMessageInfo(Strings.Get(57176), Strings.Get(56782), Strings.Get(56790), Brushes.Red);
                            runOk = false;
                            break;
                        }
                        // Blocks until ReadCsvFile adds a batch or the terminating null. A read
                        // that returned early (CompleteAdding without the null) fails the run, so
                        // it rolls back and gives the writer lock back.
                        ContentBatch idx;
                        if (!csvC.TryTake(out idx, Timeout.Infinite))
                        {
                            runOk = false;
                            break;
                        }

                        #region 结束
                        // The null batch means ReadCsvFile reached the end of the file.
                        // Post-processing runs while the transaction is still open: pictures
                        // first, then group images when requested, then tag synchronisation. The
                        // first step that returns false ends the loop with runOk false.
                        if (idx == null)
                        {
                            runOk = true;
                            // imgids holds the IDs of all groups inserted in this run.
                            // ReportImageProgress turns the downloader's title and count callbacks
                            // into report lines.
                            ImageDownloader downloader = new ImageDownloader(taskCommand, conn.Conn, downloadSelectInfo, imgids, new Action<string, int>(ReportImageProgress));
                            runOk = downloader.DownloadPictures();
                            if (!runOk)
                            {
                                break;
                            }
                            ImageFactory.Load(taskCommand.Key);
                            // Group images are fetched only when IsDownloadIdeaImg equals 1. With
                            // no groups inserted, the step counts as a success without calling the
                            // downloader.
                            if (downloadSelectInfo.IsDownloadIdeaImg == 1)
                            {
                                if (imgids.Count == 0)
                                {
                                    runOk = true;
                                }
                                else
                                {
                                    runOk = downloader.DownloadGroupImages();
                                }
                            }
                            if (!runOk)
                            {
                                // A failed group-image download rolls the import back, as a
                                // failed picture download does.
                                break;
                            }
                            TagSynchronizer synchronizer = new TagSynchronizer(taskCommand, conn.Conn, downloadSelectInfo, new Action<int>(ReportTagProgress));
                            // The tag synchronisation result becomes the run's result. The break
                            // leaves the loop either way, and runOk then decides between commit
                            // and rollback.
                            runOk = synchronizer.CreateDownloadTsak();
                            break;
                        }
                        #endregion

                        // Counts every non-null batch taken, including kinds the switch skips, and
                        // is the progress value sent to doWorkAction. Every
                        // EditorConfig.PerRefreshCount batches the thread sleeps 1 ms and calls
                        // DoEventHelper.DoEvent; with a value of 500 that happens at batches 500,
                        // 1000 and 1500. mailAddCount is a double, so a setting of 0 gives NaN,
                        // which never equals 0, and no pause happens.
                        mailAddCount++;
                        if (mailAddCount % EditorConfig.PerRefreshCount == 0)
                        {
                            Thread.Sleep(1);
                            DoEventHelper.DoEvent();
                        }

                        #region 分类
                        bool success;
                        // Dispatches on the kind ReadCsvFile stored with SetOptions. Kinds without
                        // a case, such as MobileSitelink, which GetTypeText can return, reach
                        // default and are skipped by continue. They are counted but neither
                        // written nor cleared.
                        switch (idx.GetOptions())
                        {
                            case AdEntityKindV2.Campaign: //推广计划
                                success = InsertPlan(idx, conn.Conn);
                                break;
                            case AdEntityKindV2.AdGroup: //推广组
                                success = InsertGroup(idx, conn.Conn);
                                break;
                            // Negative-keyword rows update columns of the last group written
                            // rather than inserting a row.
                            case AdEntityKindV2.AdGroupNegativeKeyword:
                                success = UpdateGroupNegative(idx, conn.Conn);
                                break;
                            // Negative-keyword rows for a plan update the last plan written rather
                            // than inserting a row.
                            case AdEntityKindV2.CampaignNegativeKeyword:
                                success = UpdatePlanNegative(idx, conn.Conn);
                                break;
                            case AdEntityKindV2.Creative: //推广创意
                                success = InsertIdea(idx, conn.Conn);
                                break;
                            case AdEntityKindV2.Keyword: //推广关键词
                                success = InsertKeyword(idx, conn.Conn);
                                break;
                            case AdEntityKindV2.CallExtension: //号码
                                success = InsertPhone(idx, conn.Conn);
                                break;
                            case AdEntityKindV2.Showcase: //Windows页面
                                success = InsertWindows(idx, conn.Conn);
                                break;
                            case AdEntityKindV2.NavigationMenu: //落地页
                                success = InsertGuides(idx, conn.Conn);
                                break;
                            case AdEntityKindV2.ShowcaseLink:
                                success = InsertLinks(idx, conn.Conn);
                                break;
                            case AdEntityKindV2.ShowcaseList:
                                success = InsertLists(idx, conn.Conn);
                                break;
                            case AdEntityKindV2.ShowcaseSitelink: //pc短首页
                                success = InsertPCShortSublinks(idx, conn.Conn);
                                break;
                            case AdEntityKindV2.ShowcaseMobileSitelink: //mobile短首页
                                success = InsertMobileShortSublinks(idx, conn.Conn);
                                break;
                            case AdEntityKindV2.ShortNavigationMenu: //pc短首页链接
                                success = InsertShortGuides(idx, conn.Conn);
                                break;
                            default:
                                continue;
                        }
                        // One failed write aborts the whole import: the loop ends with runOk false
                        // and everything goes through the rollback below.
                        if (!success)
                        {
                            runOk = false;
                            break;
                        }
                        // Drops the written batch's items before the next take.
                        idx.ClearItems();
                        #endregion
                    }

                    // On success, SaveNewWord writes through the transaction's connection, so its
                    // rows commit with the import. ImageFactory and OnlineTabsFactory are reloaded
                    // for the account before Commit.
                    if (runOk == true)
                    {
                        NegativeWordFactory.SaveNewWord(taskCommand.Key, conn.Conn);
                        ImageFactory.Load(taskCommand.Key);
                        OnlineTabsFactory.Load(taskCommand.Key);
                        conn.Commit();
                    }
                    else
                    {
                        // On failure, the rollback undoes the row deletes and inserts. If the file
                        // was moved aside, the cached insert commands are disposed and the cache
                        // emptied before RecoverDataBase closes the connection and moves the old
                        // file back. The user then gets a red failure line with a fixed
                        // description.
                        conn.Rollback();
                        if (ExistDataBase == true && !backupDatabasePath.Equals(string.Empty))
                        {
                            foreach (AdEntityKindV2 key in insertCommandCache.Keys)
                            {
                                insertCommandCache[key].Dispose();
                            }
                            insertCommandCache.Clear();
                            RecoverDataBase(backupDatabasePath, conn.Conn);
                        }

                        SendMessageInfo(Strings.Get(57176), Strings.Get(56782), Strings.Get(64656), Brushes.Red);
                    }

                }
                catch (Exception ex)
                {
                    // An exception anywhere in the import takes the same rollback-and-restore
                    // route as a failed run and then returns. Both finally blocks still run.
                    conn.Rollback();
                    if (ExistDataBase == true && !backupDatabasePath.Equals(string.Empty))
                    {
                        foreach (AdEntityKindV2 key in insertCommandCache.Keys)
                        {
                            insertCommandCache[key].Dispose();
                        }
                        insertCommandCache.Clear();
                        RecoverDataBase(backupDatabasePath, conn.Conn);
                    }

                    // The exception's own message becomes the description of the red failure line.
                    SendMessageInfo(Strings.Get(57176), Strings.Get(56782), ex.Message, Brushes.Red);

                    runOk = false;
                    LogContext.GetLogger().Print.Error(ex);
                    return;
                }
                finally
                {
                    // Runs on every exit from the inner try, on its own background thread so the
                    // worker does not wait for the file check. After a commit it removes the
                    // moved-aside old database. After a restore, that file has already been moved
                    // back.
                    new Thread(new ParameterizedThreadStart(DeleteBackupDataBase)) { IsBackground = true }.Start(backupDatabasePath);
                }
            }
            catch (Exception ex)
            {
                // Catches failures raised from the inner catch itself, such as in Rollback or
                // RecoverDataBase; they are only logged.
                LogContext.GetLogger().Print.Error(ex);
            }
            finally
            {
                // isStart is set only after ReleaseWriter has run, so once ReadCsvFile's wait
                // ends, DoWork has released its DBHelper and written runOk for the last time.
                conn.ReleaseWriter();
                isStart = true;
            }
        }

        /// <summary>
        /// 图片下载进度
        /// </summary>
        private void ReportImageProgress(string title, int count)
        {
            // The count is formatted with a string-table format, inserted into a string-table
            // template and sent with no description and no colour.
            string content = string.Format(Strings.Get(58322), count.ToString(Strings.Get(55530)));
            SendMessageInfo(title, content, "", null);
        }

        /// <summary>
        /// 标签同步进度
        /// </summary>
        private void ReportTagProgress(int count)
        {
            // Same layout as ReportImageProgress, but with a fixed title because TagSynchronizer
            // reports only a count.
            string title = Strings.Get(64732);
            string content = string.Format(Strings.Get(58322), count.ToString(Strings.Get(55530)));
            SendMessageInfo(title, content, "", null);
        }
        #endregion

        #region 清除数据
        /// <summary>
        /// 清除数据
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="existDataBase">是否已备份数据库</param>
        /// <returns></returns>
        private bool ClearData(DbConnection aConn, bool existDataBase)
        {
            // Removes the data the import will replace: the whole account when ClearOther is set,
            // otherwise only rows under downloadSelectInfo.PlanIDs. Row deletes use the given
            // connection and so belong to DoWork's transaction. Returns false on cancel or
            // exception, true otherwise.
            try
            {
                // A cancel before clearing sets runOk false and returns without deleting anything.
                if (taskCommand.IsCancel)
                {
                    SendMessageInfo(Strings.Get(57176), Strings.Get(56782), Strings.Get(56790), Brushes.Red);
                    runOk = false;
                    return false;
                }

                // Whole-account branch. When a backup was made, the database file is new, so the
                // table deletes are skipped; caches and image folders are cleared in both cases.
                if (downloadSelectInfo.ClearOther)
                {
                    if (!existDataBase)
                    {
                        // Fifteen delete-all commands, one per table, each with a null where list.
                        // Each action checks IsCancel first, so a cancel partway through leaves
                        // the remaining tables untouched. The plan table follows its child tables,
                        // and negative words and images come last.
                        Pro.Common.Helper.NewParallel.SerialInvoke(new Action[]
                        {
                            () => { if (taskCommand.IsCancel) return; DalFactory.EditorDB.Group.ExecuteNonQuery(DalFactory.EditorDB.Group.GetDeleteCommand(aConn, (List<SqlWhere>)null)); },
                            () => { if (taskCommand.IsCancel) return; DalFactory.EditorDB.Idea.ExecuteNonQuery(DalFactory.EditorDB.Idea.GetDeleteCommand(aConn, (List<SqlWhere>)null)); },
                            () => { if (taskCommand.IsCancel) return; DalFactory.EditorDB.Keyword.ExecuteNonQuery(DalFactory.EditorDB.Keyword.GetDeleteCommand(aConn, (List<SqlWhere>)null)); },
                            () => { if (taskCommand.IsCancel) return; DalFactory.EditorDB.Sublink.ExecuteNonQuery(DalFactory.EditorDB.Sublink.GetDeleteCommand(aConn, (List<SqlWhere>)null)); },
                            () => { if (taskCommand.IsCancel) return; DalFactory.EditorDB.Phone.ExecuteNonQuery(DalFactory.EditorDB.Phone.GetDeleteCommand(aConn, (List<SqlWhere>)null)); },
                            () => { if (taskCommand.IsCancel) return; DalFactory.EditorDB.Windows.ExecuteNonQuery(DalFactory.EditorDB.Windows.GetDeleteCommand(aConn, (List<SqlWhere>)null)); },
                            () => { if (taskCommand.IsCancel) return; DalFactory.EditorDB.Guides.ExecuteNonQuery(DalFactory.EditorDB.Guides.GetDeleteCommand(aConn, (List<SqlWhere>)null)); },
                            () => { if (taskCommand.IsCancel) return; DalFactory.EditorDB.Lists.ExecuteNonQuery(DalFactory.EditorDB.Lists.GetDeleteCommand(aConn, (List<SqlWhere>)null)); },
                            () => { if (taskCommand.IsCancel) return; DalFactory.EditorDB.Links.ExecuteNonQuery(DalFactory.EditorDB.Links.GetDeleteCommand(aConn, (List<SqlWhere>)null)); },
                            () => { if (taskCommand.IsCancel) return; DalFactory.EditorDB.PCShortSublinks.ExecuteNonQuery(DalFactory.EditorDB.PCShortSublinks.GetDeleteCommand(aConn, (List<SqlWhere>)null)); },
                            () => { if (taskCommand.IsCancel) return; DalFactory.EditorDB.MobileShortSublinks.ExecuteNonQuery(DalFactory.EditorDB.MobileShortSublinks.GetDeleteCommand(aConn, (List<SqlWhere>)null)); },
                            () => { if (taskCommand.IsCancel) return; DalFactory.EditorDB.ShortGuides.ExecuteNonQuery(DalFactory.EditorDB.ShortGuides.GetDeleteCommand(aConn, (List<SqlWhere>)null)); },
                            () => { if (taskCommand.IsCancel) return; DalFactory.EditorDB.Plan.ExecuteNonQuery(DalFactory.EditorDB.Plan.GetDeleteCommand(aConn, (List<SqlWhere>)null)); },
                            () => { if (taskCommand.IsCancel) return; DalFactory.EditorDB.NegativeWord.ExecuteNonQuery(DalFactory.EditorDB.NegativeWord.GetDeleteCommand(aConn, (List<SqlWhere>)null)); },
                            () => { if (taskCommand.IsCancel) return; DalFactory.EditorDB.Image.ExecuteNonQuery(DalFactory.EditorDB.Image.GetDeleteCommand(aConn, (List<SqlWhere>)null)); }
                        });
                    }
                    // The account's image cache and added keywords are cleared even when the table
                    // deletes were skipped.
                    ImageFactory.Clear(taskCommand.Key);
                    TabsFactory.ClearAddKeywords(taskCommand.Key, aConn);
                    // Each of the three per-account folders, named by taskCommand.Key.Key, is
                    // deleted in its own try. A locked file in one folder is logged and does not
                    // stop the others or fail the import.
                    try
                    {
                        string templateImagePath = Path.Combine(EditorConfig.TemplateImagePath, taskCommand.Key.Key);
                        if (Directory.Exists(templateImagePath))
                        {
                            Directory.Delete(templateImagePath, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(Strings.Get(64748), ex);
                    }
                    try
                    {
                        string fengWuImagePath = Path.Combine(EditorConfig.FengWuImageFilePath, taskCommand.Key.Key);
                        if (Directory.Exists(fengWuImagePath))
                        {
                            Directory.Delete(fengWuImagePath, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(Strings.Get(64800), ex);
                    }
                    try
                    {
                        string pictureHousePath = Path.Combine(EditorConfig.PictureHouseFilePath, taskCommand.Key.Key);
                        if (Directory.Exists(pictureHousePath))
                        {
                            Directory.Delete(pictureHousePath, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(Strings.Get(64856), ex);
                    }
                    // Returns before the per-plan branch, so a whole-account clear never also runs
                    // the plan-filtered deletes.
                    return true;
                }

                // Per-plan branch. The selected plans' UUIDs are looked up first because added
                // keywords are cleared by plan UUID, while the row deletes below match
                // downloadSelectInfo.PlanIDs.
                List<long> planUUIDs = BPlan.GetUUIDList(taskCommand.Key, downloadSelectInfo.PlanIDs);
                TabsFactory.ClearAddKeywordByPlanUUID(taskCommand.Key, planUUIDs, aConn);
                // Thirteen filtered deletes: twelve child tables matched on one column against
                // PlanIDs, then the plan table matched on a different column. Unlike the
                // whole-account branch, negative-word and image rows are kept. Each action again
                // returns early on cancel.
                Pro.Common.Helper.NewParallel.SerialInvoke(new Action[]
                {
                    () => { if (taskCommand.IsCancel) return; List<SqlWhere> wheres = new List<SqlWhere>(); wheres.Add(DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, Strings.Get(51934), downloadSelectInfo.PlanIDs)); DalFactory.EditorDB.Group.ExecuteNonQuery(DalFactory.EditorDB.Group.GetDeleteCommand(aConn, wheres)); },
                    () => { if (taskCommand.IsCancel) return; List<SqlWhere> wheres = new List<SqlWhere>(); wheres.Add(DalFactory.EditorDB.Idea.GetWhereContain(ESqlConnectionSign.And, Strings.Get(51934), downloadSelectInfo.PlanIDs)); DalFactory.EditorDB.Idea.ExecuteNonQuery(DalFactory.EditorDB.Idea.GetDeleteCommand(aConn, wheres)); },
                    () => { if (taskCommand.IsCancel) return; List<SqlWhere> wheres = new List<SqlWhere>(); wheres.Add(DalFactory.EditorDB.Keyword.GetWhereContain(ESqlConnectionSign.And, Strings.Get(51934), downloadSelectInfo.PlanIDs)); DalFactory.EditorDB.Keyword.ExecuteNonQuery(DalFactory.EditorDB.Keyword.GetDeleteCommand(aConn, wheres)); },
                    () => { if (taskCommand.IsCancel) return; List<SqlWhere> wheres = new List<SqlWhere>(); wheres.Add(DalFactory.EditorDB.Phone.GetWhereContain(ESqlConnectionSign.And, Strings.Get(51934), downloadSelectInfo.PlanIDs)); DalFactory.EditorDB.Phone.ExecuteNonQuery(DalFactory.EditorDB.Phone.GetDeleteCommand(aConn, wheres)); },
                    () => { if (taskCommand.IsCancel) return; List<SqlWhere> wheres = new List<SqlWhere>(); wheres.Add(DalFactory.EditorDB.Sublink.GetWhereContain(ESqlConnectionSign.And, Strings.Get(51934), downloadSelectInfo.PlanIDs)); DalFactory.EditorDB.Sublink.ExecuteNonQuery(DalFactory.EditorDB.Sublink.GetDeleteCommand(aConn, wheres)); },
                    () => { if (taskCommand.IsCancel) return; List<SqlWhere> wheres = new List<SqlWhere>(); wheres.Add(DalFactory.EditorDB.Windows.GetWhereContain(ESqlConnectionSign.And, Strings.Get(51934), downloadSelectInfo.PlanIDs)); DalFactory.EditorDB.Windows.ExecuteNonQuery(DalFactory.EditorDB.Windows.GetDeleteCommand(aConn, wheres)); },
                    () => { if (taskCommand.IsCancel) return; List<SqlWhere> wheres = new List<SqlWhere>(); wheres.Add(DalFactory.EditorDB.Guides.GetWhereContain(ESqlConnectionSign.And, Strings.Get(51934), downloadSelectInfo.PlanIDs)); DalFactory.EditorDB.Guides.ExecuteNonQuery(DalFactory.EditorDB.Guides.GetDeleteCommand(aConn, wheres)); },
                    () => { if (taskCommand.IsCancel) return; List<SqlWhere> wheres = new List<SqlWhere>(); wheres.Add(DalFactory.EditorDB.Lists.GetWhereContain(ESqlConnectionSign.And, Strings.Get(51934), downloadSelectInfo.PlanIDs)); DalFactory.EditorDB.Lists.ExecuteNonQuery(DalFactory.EditorDB.Lists.GetDeleteCommand(aConn, wheres)); },
                    () => { if (taskCommand.IsCancel) return; List<SqlWhere> wheres = new List<SqlWhere>(); wheres.Add(DalFactory.EditorDB.Links.GetWhereContain(ESqlConnectionSign.And, Strings.Get(51934), downloadSelectInfo.PlanIDs)); DalFactory.EditorDB.Links.ExecuteNonQuery(DalFactory.EditorDB.Links.GetDeleteCommand(aConn, wheres)); },
                    () => { if (taskCommand.IsCancel) return; List<SqlWhere> wheres = new List<SqlWhere>(); wheres.Add(DalFactory.EditorDB.PCShortSublinks.GetWhereContain(ESqlConnectionSign.And, Strings.Get(51934), downloadSelectInfo.PlanIDs)); DalFactory.EditorDB.PCShortSublinks.ExecuteNonQuery(DalFactory.EditorDB.PCShortSublinks.GetDeleteCommand(aConn, wheres)); },
                    () => { if (taskCommand.IsCancel) return; List<SqlWhere> wheres = new List<SqlWhere>(); wheres.Add(DalFactory.EditorDB.MobileShortSublinks.GetWhereContain(ESqlConnectionSign.And, Strings.Get(51934), downloadSelectInfo.PlanIDs)); DalFactory.EditorDB.MobileShortSublinks.ExecuteNonQuery(DalFactory.EditorDB.MobileShortSublinks.GetDeleteCommand(aConn, wheres)); },
                    () => { if (taskCommand.IsCancel) return; List<SqlWhere> wheres = new List<SqlWhere>(); wheres.Add(DalFactory.EditorDB.ShortGuides.GetWhereContain(ESqlConnectionSign.And, Strings.Get(51934), downloadSelectInfo.PlanIDs)); DalFactory.EditorDB.ShortGuides.ExecuteNonQuery(DalFactory.EditorDB.ShortGuides.GetDeleteCommand(aConn, wheres)); },
                    () => { if (taskCommand.IsCancel) return; List<SqlWhere> wheres = new List<SqlWhere>(); wheres.Add(DalFactory.EditorDB.Plan.GetWhereContain(ESqlConnectionSign.And, Strings.Get(51908), downloadSelectInfo.PlanIDs)); DalFactory.EditorDB.Plan.ExecuteNonQuery(DalFactory.EditorDB.Plan.GetDeleteCommand(aConn, wheres)); }
                });
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from a delete, is logged with its full text and
                // reported as false; the transaction itself is left to DoWork.
                LogContext.GetLogger().Print.Error(Strings.Get(64906) + ex.ToString());
                return false;
            }
        }
        #endregion

        #region ReportMessage方法
        /// <summary>
        /// Wraps one report line for taskCommand.ReportMessage. Exceptions from building or sending
        /// the line are logged and swallowed, so a reporting failure never interrupts DoWork,
        /// ReadCsvFile or the progress callbacks. A null fontColor leaves TextColor null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendMessageInfo(string title, string content = "", string desc = "", System.Windows.Media.SolidColorBrush fontColor = null)
        {
            try
            {
                DownloadReportDetailItemModel detailItem = new DownloadReportDetailItemModel();
                detailItem.Title = title;
                detailItem.Content = content;
                detailItem.Desc = desc;
                detailItem.TextColor = fontColor;
                taskCommand.ReportMessage(detailItem);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region 备份数据库
        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <param name="conn">连接</param>
        /// <param name="backupDatabasePath">备份路径</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool BackupDataBase(System.Data.Common.DbConnection conn, out string backupDatabasePath)
        {
            // Moves the account's database file aside and starts from a new empty database, for a
            // ClearOther import. It returns true only when a new database is in place. The out
            // path is a GUID-named file under EditorConfig.DelEditorDBDataPath; it is assigned
            // before the try so it is set on every return. The finally reopens the connection
            // whatever happened, which BeginTransaction in DoWork needs.
            backupDatabasePath = Path.Combine(EditorConfig.DelEditorDBDataPath, Guid.NewGuid().ToString() + Strings.Get(65298));
            try
            {
                if (downloadSelectInfo.ClearOther)
                {
                    // The connection is closed first so the file can be checked and moved.
                    conn.Close();
                    string databasePath = DBFileManager.GetDatabasePath(taskCommand.Key);
                    if (File.Exists(databasePath))
                    {
                        // If the file is still in use, no backup is made: the path is cleared and
                        // false is returned, and DoWork then deletes rows inside its transaction
                        // instead.
                        if (FileHelper.IsFaileInUse(databasePath))
                        {
                            LogContext.GetLogger().Print.Error(Strings.Get(65310));
                            backupDatabasePath = string.Empty;
                            return false;
                        }

                        //备份
                        if (!Directory.Exists(EditorConfig.DelEditorDBDataPath))
                        {
                            // The backup folder is created on demand.
                            Directory.CreateDirectory(EditorConfig.DelEditorDBDataPath);
                        }
                        File.Move(databasePath, backupDatabasePath);
                    }

                    // InitDatabase runs whenever no file is at the database path, whether it was
                    // just moved away or never existed. If it fails, the moved file is put back
                    // through a null connection, so RecoverDataBase neither closes a connection
                    // nor deletes a target first.
                    if (!File.Exists(databasePath) && !DBFileManager.InitDatabase(taskCommand.Key, false))
                    {
                        LogContext.GetLogger().Print.Error(Strings.Get(65332));
                        RecoverDataBase(backupDatabasePath, null);
                        backupDatabasePath = string.Empty;
                        return false;
                    }

                    return true;
                }
                else
                {
                    // Without ClearOther nothing is moved and the connection was never closed, so
                    // the finally has nothing to reopen.
                    backupDatabasePath = string.Empty;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // On an exception, false is returned and the out path keeps its GUID name.
                LogContext.GetLogger().Print.Error(Strings.Get(65354), ex);
                return false;
            }
            finally
            {
                // Reopens the connection closed above, whether or not the backup succeeded.
                if (conn.State == System.Data.ConnectionState.Closed)
                {
                    conn.Open();
                }
            }
        }
        /// <summary>
        /// 删除备份的数据库
        /// </summary>
        /// <param name="obj"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteBackupDataBase(object obj)
        {
            // Runs on its own background thread with the backup path as its argument. A missing
            // file, or one still in use, is left alone. Errors are logged and never thrown, since
            // nothing waits on this thread.
            try
            {
                string path = obj.ToString();
                if (File.Exists(path))
                {
                    if (!FileHelper.IsFaileInUse(path))
                    {
                        File.Delete(path);
                    }
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(Strings.Get(65386), ex);
            }
        }

        /// <summary>
        /// 恢复数据库
        /// </summary>
        /// <param name="backupDatabasePath">备份的数据库路径</param>
        /// <param name="conn">数据库连接</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RecoverDataBase(string backupDatabasePath, System.Data.Common.DbConnection conn = null)
        {
            // Puts the moved-aside database back. With a connection, it closes the connection,
            // deletes the current file unless it is in use, moves the backup in and reopens. With
            // null, as BackupDataBase calls it, it only moves the backup. Exceptions are logged
            // and nothing is reported to the caller.
            string databasePath = DBFileManager.GetDatabasePath(taskCommand.Key);

            try
            {
                //恢复  
                if (conn != null)
                {
                    // The connection must be closed before the file under it can be deleted and
                    // replaced.
                    if (conn.State == System.Data.ConnectionState.Open)
                    {
                        conn.Close();
                    }
                    if (!FileHelper.IsFaileInUse(databasePath))
                    {
                        File.Delete(databasePath);
                    }
                }

                // The backup is moved only when it exists and is not in use; otherwise the current
                // file stays as it is.
                if (File.Exists(backupDatabasePath) && !FileHelper.IsFaileInUse(backupDatabasePath))
                {
                    File.Move(backupDatabasePath, databasePath);
                }
                // Reopened only when a connection was passed and it is now closed, so the caller
                // gets an open connection back.
                if (conn != null && conn.State == System.Data.ConnectionState.Closed)
                {
                    conn.Open();
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(Strings.Get(65412), ex);
            }
        }

        #endregion

        #region infomethod
        /// <summary>
        /// 检查文件头
        /// </summary>
        /// <param name="FileNameRefString"></param>
        /// <returns></returns>
        public string ValidateCsvFile(string FileNameRefString)
        {
            // Checks the file before reading. It returns an empty string when the file passes, or
            // a user-facing message for a missing path, a file that cannot be opened for reading,
            // an empty first line, or a first line without the marker text. As a side effect it
            // sets dataEncoding, which ReadCsvFile uses afterwards. Exceptions are logged and
            // their message is returned.
            try
            {
                if (string.IsNullOrEmpty(FileNameRefString) || !File.Exists(FileNameRefString))
                {
                    LogContext.GetLogger().Print.Error(Strings.Get(65076));
                    return Strings.Get(58338);
                }

                try
                {
                    // Opening a read stream and disposing it at once proves the file can be
                    // opened; a lock or permission error is returned with its message.
                    using (FileStream f = new FileStream(FileNameRefString, FileMode.Open, FileAccess.Read)) { }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(Strings.Get(65112), ex);
                    return Strings.Get(58352) + ex.Message;
                }


                // Encoding detection comes before the first line is read, so the header check
                // compares text decoded with the detected encoding.
                dataEncoding = MyTools.GetFileType(FileNameRefString);

                string titleText = "";
                using (StreamReader sr = new StreamReader(FileNameRefString, dataEncoding))
                {
                    titleText = sr.ReadLine();
                }

                // An empty first line, or a null from ReadLine on an empty file, fails the check.
                if (string.IsNullOrEmpty(titleText))
                {
                    LogContext.GetLogger().Print.Error(Strings.Get(65138));
                    return Strings.Get(58370);
                }

                // A substring test on the raw first line against a string-table marker, not a
                // check of parsed column names.
                if (!titleText.Contains(Strings.Get(54774)))
                {
                    LogContext.GetLogger().Print.Error(Strings.Get(65172));
                    return Strings.Get(57112);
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

        #region GetMaxValue v1.9
        private void GetMaxValue()
        {
            // Chooses the key passed to CSVConfig.GetConfig from the header line: one table value
            // when the line contains it, the field's initial value otherwise. It detects
            // dataEncoding again and reads the first line. A failure is logged and leaves
            // _Encoding at its last value.
            try
            {
                string FileNameRefString = FilePath;
                dataEncoding = MyTools.GetFileType(FileNameRefString);

                string titleText = "";
                using (StreamReader sr = new StreamReader(FileNameRefString, dataEncoding))
                {
                    titleText = sr.ReadLine();
                }

                if (titleText.Contains(Strings.Get(50678)))
                {
                    _Encoding = Strings.Get(50678);
                }
                else
                {
                    _Encoding = Strings.Get(54904);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// 导入数据
        /// </summary>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ReadCsvFile()
        {
            // Producer side of the import, run on the caller's thread after construction. It
            // validates the file, sizes the progress range, maps header names to column indexes,
            // queues one ContentBatch per typed row and then the null end marker, and waits until
            // DoWork ends. It returns DoWork's runOk, or false on cancel, a rejected file or an
            // exception.
            try
            {
                // A cancel before reading is reported and returns false without touching the file.
                if (taskCommand.IsCancel)
                {
                    SendMessageInfo(Strings.Get(57176), Strings.Get(56782), Strings.Get(56790), Brushes.Red);
                    return false;
                }
                // If DoWork has already ended, for instance after a cancel during the backup, its
                // result is returned without reading the file.
                if (isStart)
                {
                    return runOk;
                }
                string headerRes = ValidateCsvFile(FilePath);
                if (!string.IsNullOrEmpty(headerRes)) //文件头异常
                {
                    // A rejected file is logged with the reason and the path; the user sees a
                    // generic red message.
                    LogContext.GetLogger().Print.Error(Strings.Get(64706) + headerRes + Strings.Get(55378) + FilePath);
                    SendMessageInfo(Strings.Get(57176), Strings.Get(56782), Strings.Get(58248), Brushes.Red);
                    return false;
                }
                GetMaxValue();
                // Worked range for a 1,000-line file: _OnePro = 100, proMax = 1,100, _ZiPro = 110,
                // proMax = 1,210. For a count of 0, _OnePro becomes 1, proMax 1, _ZiPro 0.1 and
                // proMax 1.1, so the range is never 0.
                proMax = FileHelper.GetMaxCount(FilePath, dataEncoding);
                _OnePro = proMax / 10d;
                if (_OnePro == 0d)
                {
                    _OnePro = 1d;
                }
                proMax += _OnePro;
                _ZiPro = proMax / 10d;
                if (_ZiPro == 0d)
                {
                    _ZiPro = 1d;
                }
                proMax += _ZiPro;

                using (StreamReader sr = new StreamReader(FilePath, dataEncoding))
                {
                    // CsvReader gets the configuration chosen by GetMaxValue and reads through a
                    // StreamReader in the detected encoding.
                    using (CsvReader csv = new CsvReader(sr, CSVConfig.GetConfig(_Encoding)))
                    {
                        //读取
                        csv.Read();
                        // Read followed by ReadHeader loads the first row as the header, so the
                        // data loop starts on the second row.
                        csv.ReadHeader();
                        string[] tmpArr = csv.HeaderRecord;
                        // A file whose first row yields no header names is rejected even though
                        // the marker check passed.
                        if (tmpArr == null || tmpArr.Length == 0)
                        {
                            SendMessageInfo(Strings.Get(57176), Strings.Get(56782), Strings.Get(58278), Brushes.Red);
                            return false;
                        }
                        // A repeated header name maps to its last index, and typeCellIndex is the
                        // last column matching the type marker. With no such column it stays -1,
                        // every row comes back Unknown, and only the end marker is queued.
                        for (int i = 0; i < tmpArr.Length; i++)
                        {
                            headerDict[tmpArr[i]] = i;
                            if (tmpArr[i] == Strings.Get(58294))
                            {
                                typeCellIndex = i;
                            }
                        }
                        while (csv.Read())
                        {
                            // Stops reading as soon as DoWork has ended, for instance after a
                            // failed write, because nothing would take further batches.
                            if (isStart)
                            {
                                break;
                            }

                            // Rows whose type text is not recognised are dropped here; only known
                            // kinds are queued.
                            AdEntityKindV2 rowType = GetTypeText(csv);
                            ContentBatch idx = new ContentBatch();
                            idx.SetOptions(rowType);
                            if (rowType != AdEntityKindV2.Unknown)
                            {
                                idx.SetItems(new List<ContentItem>());
                                // Columns come from ItemCatalog for the row's kind, and a kind
                                // missing from the catalog yields a batch with no items. Only
                                // catalog columns present in the header are copied. Each item
                                // carries the column's Summary as its content, which is the key
                                // the _Update methods match on, and the cell text as Data.
                                List<DocumentInfo> columns = new List<DocumentInfo>();
                                if (ItemCatalog.ItemsByKey.ContainsKey(rowType))
                                {
                                    columns = ItemCatalog.ItemsByKey[rowType];
                                }
                                foreach (DocumentInfo column in columns)
                                {
                                    if (headerDict.ContainsKey(column.Title))
                                    {
                                        ContentItem item = new ContentItem();
                                        item.Title = column.Title;
                                        item.SetContent(column.Summary);
                                        item.Data = csv.GetField<string>(headerDict[column.Title]);
                                        idx.GetItems().Add(item);
                                    }
                                }
                                #region BlockingCollection<ContentBatch> csvC;
                                // Back-pressure on the producer. When the queue holds more than
                                // EditorConfig.QueueMaxCount batches, reading pauses until the
                                // consumer drains it back to that limit. A cancel, or a worker
                                // that has ended, ends the wait early.
                                if (csvC.Count > EditorConfig.QueueMaxCount)
                                {
                                    while (true)
                                    {
                                        if (taskCommand.IsCancel || isStart)
                                        {
                                            break;
                                        }
                                        if (csvC.Count <= EditorConfig.QueueMaxCount)
                                        {
                                            break;
                                        }
                                        Thread.Sleep(1);
                                    }
                                }
                                // A cancel stops reading; the loop ends and the end marker is
                                // still added below.
                                if (taskCommand.IsCancel)
                                {
                                    break;
                                }
                                // Add does not block because the collection has no bound; the
                                // throttle above is the only limit.
                                csvC.Add(idx);
                                #endregion
                            }
                        }
                    }
                }
                // The end marker is added after a full read, after a cancel and after the worker
                // has ended alike.
                csvC.Add(null);
                // Waits in 1 ms sleeps, calling DoEventHelper.DoEvent each time, until DoWork's
                // outer finally sets isStart.
                while (isStart == false)
                {
                    Thread.Sleep(1);
                    DoEventHelper.DoEvent();
                }
                // runOk was last written by DoWork, so the caller sees the final outcome,
                // including image download and tag sync.
                if (runOk == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception while reading is logged and also shown to the user in red.
                LogContext.GetLogger().Print.Error(ex);
                SendMessageInfo(Strings.Get(57176), Strings.Get(56782), ex.Message, Brushes.Red);
                return false;
            }
            finally
            {
                // Ends DoWork's wait on every return: after a cancel, a bad header or an error
                // before the terminating null, DoWork would otherwise wait for ever in its
                // transaction, holding the account's writer lock.
                csvC.CompleteAdding();
            }
        }

        /// <summary>
        /// 取得类型单元格的类型
        /// </summary>
        /// <param name="cl"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private AdEntityKindV2 GetTypeText(CsvReader cl)
        {
            // Maps the row's type cell to an entity kind by exact, case-sensitive string
            // comparison against string-table entries; CallExtension and ShowcaseLink each accept
            // either of two entries. Returns Unknown when there is no type column, when the text
            // matches none, or when reading the cell throws.
            try
            {
                if (typeCellIndex == -1)
                {
                    return AdEntityKindV2.Unknown;
                }
                // Reads the type cell of the current row by its header index.
                string res = cl.GetField<string>(typeCellIndex);
                if (res == Strings.Get(58382))
                    return AdEntityKindV2.Campaign;
                if (res == Strings.Get(58394))
                    return AdEntityKindV2.AdGroup;
                if (res == Strings.Get(58404))
                    return AdEntityKindV2.AdGroupNegativeKeyword;
                if (res == Strings.Get(58420))
                    return AdEntityKindV2.CampaignNegativeKeyword;
                if (res == Strings.Get(58438))
                    return AdEntityKindV2.Creative;
                if (res == Strings.Get(58446))
                    return AdEntityKindV2.Keyword;
                // MobileSitelink is recognised here but has no case in DoWork's switch, so such
                // rows are queued and then skipped.
                if (res == Strings.Get(58456))
                    return AdEntityKindV2.MobileSitelink;
                if (res == Strings.Get(58468) || res == Strings.Get(58480))
                    return AdEntityKindV2.CallExtension;
                if (res == Strings.Get(65210) || res == Strings.Get(65222))
                    return AdEntityKindV2.ShowcaseLink;
                if (res == Strings.Get(65236))
                    return AdEntityKindV2.ShowcaseList;
                if (res == Strings.Get(65248))
                    return AdEntityKindV2.Showcase;
                if (res == Strings.Get(65260))
                    return AdEntityKindV2.ShortNavigationMenu;
                if (res == Strings.Get(65274))
                    return AdEntityKindV2.ShowcaseSitelink;
                if (res == Strings.Get(65286))
                    return AdEntityKindV2.NavigationMenu;
                return AdEntityKindV2.Unknown;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return AdEntityKindV2.Unknown;
            }
        }

        #region 账户 -> InsertAccountData

        #region 推广计划
        /// <summary>
        /// 推广计划
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="conn">连接对象</param>
        /// <returns></returns>
        private bool InsertPlan(ContentBatch dataSource, DbConnection conn)
        {
            // Builds a plan from the batch and inserts it. Defaults are set first, so fields the
            // batch lacks or fails to parse keep their default values. After UpdateRepeat and
            // UpdateBak the row is written through a cached insert command, and the plan becomes
            // oldPlanInfo for the rows after it. Any exception is logged and returns false, which
            // makes DoWork roll back.
            try
            {
                //计划
                MPlan plan = new MPlan();
                BPlan.SetAddDefault(taskCommand.Key, plan);

                //更新赋值
                Plan_Update(plan, dataSource);

                // Tag is forced to Default after the fill, replacing whatever SetAddDefault put
                // there.
                plan.Tag = ETagType.Default;

                BPlan.UpdateRepeat(plan);
                BPlan.UpdateBak(plan);

                // One insert command per kind is created on first use and reused for every later
                // row of that kind, with its parameters overwritten each time. The commands are
                // disposed only before a restore in DoWork.
                DbCommand findCommand = null;
                if (insertCommandCache.ContainsKey(AdEntityKindV2.Campaign))
                {
                    findCommand = insertCommandCache[AdEntityKindV2.Campaign];
                }
                else
                {
                    findCommand = DalFactory.EditorDB.Plan.GetInsertCommand(conn);
                    insertCommandCache[AdEntityKindV2.Campaign] = findCommand;
                }
                DalFactory.EditorDB.Plan.SetParameter(findCommand, plan);
                DalFactory.EditorDB.Plan.ExecuteNonQuery(findCommand);
                // Set only after the insert succeeds, so a failed plan row never becomes the
                // parent of later rows.
                oldPlanInfo = plan;
                // Reports the batch counter against proMax, tagged as a plan.
                doWorkAction(mailAddCount, proMax, EDataType.Plan);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }


        /// <summary>
        /// 赋值(推广计划)
        /// </summary>
        /// <param name="f"></param>
        /// <param name="bodyArr"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Plan_Update(MPlan f, ContentBatch bodyArr)
        {
            // Fills the plan from the batch's items by matching each item's content key against
            // string-table entries; an item whose key matches none is ignored. Numeric and enum
            // fields are set only when the mapper's parse succeeds. An exception stops the loop,
            // keeps the fields already set and is only logged, so InsertPlan still inserts the
            // partly filled plan.
            try
            {
                #region 设置值
                foreach (ContentItem item in bodyArr.GetItems())
                {
                    string key = item.GetContent();
                    if (key == Strings.Get(51908))
                    {
                        f.ID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == Strings.Get(52966))
                    {
                        f.Name = item.Data;
                    }
                    else if (key == Strings.Get(58492))
                    {
                        double budget;
                        if (dataMapper.ParseDouble(item.Data, out budget))
                        {
                            f.Budget = budget;
                        }
                    }
                    else if (key == Strings.Get(52928))
                    {
                        EDeviceType deviceType;
                        if (dataMapper.ParsePlanDeviceType(item.Data, out deviceType))
                        {
                            f.DeviceType = deviceType;
                        }
                    }
                    else if (key == Strings.Get(58544))
                    {
                        EPause pause;
                        if (dataMapper.ParsePause(item.Data, out pause))
                        {
                            f.Pause = pause;
                        }
                    }
                    else if (key == Strings.Get(57326))
                    {
                        EOnlineStatus tmpEOnlineStatus;
                        if (dataMapper.TryGetOnlineStatus(EDataType.Plan, item.Data, out tmpEOnlineStatus))
                        {
                            f.OnlineStatus = tmpEOnlineStatus;
                        }
                    }
                    else if (key == Strings.Get(58598))
                    {
                        ESearchIntention searchIntention;
                        if (dataMapper.ParseSearchIntention(item.Data, out searchIntention))
                        {
                            f.SearchIntention = searchIntention;
                        }
                    }
                    else if (key == Strings.Get(58652))
                    {
                        string regions;
                        if (dataMapper.ConvertAreaNamesToCodes(item.Data, out regions))
                        {
                            f.Regions = regions;
                        }
                    }
                    else if (key == Strings.Get(58690))
                    {
                        string schedule;
                        if (dataMapper.ConvertPlanSchedules(item.Data, out schedule))
                        {
                            f.Schedule = schedule;
                        }
                    }
                    else if (key == Strings.Get(58730))
                    {
                        // Dates go through MyConvert.ToDateTime with no success flag, so the field
                        // always takes whatever it returns.
                        f.StartDate = MyConvert.ToDateTime(item.Data);
                    }
                    else if (key == Strings.Get(58772))
                    {
                        f.EndDate = MyConvert.ToDateTime(item.Data);
                    }
                    else if (key == Strings.Get(58810))
                    {
                        double priceRatio;
                        // PriceRatio uses ParseDoubleOrFalse rather than Budget's ParseDouble; in
                        // both cases a false result leaves the field unchanged.
                        if (dataMapper.ParseDoubleOrFalse(item.Data, out priceRatio))
                        {
                            f.PriceRatio = priceRatio;
                        }
                    }
                    else if (key == Strings.Get(58834))
                    {
                        EPrecise precise;
                        if (dataMapper.ParsePrecision(item.Data, out precise))
                        {
                            f.Precise = precise;
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region 推广计划否定词
        /// <summary>
        /// 更新推广计划否定词
        /// </summary>
        private bool UpdatePlanNegative(ContentBatch dataSource, DbConnection conn)
        {
            // Writes the negative-word columns of the most recent plan. A new MPlan without
            // SetAddDefault is filled by PlanNegative_Update and given oldPlanInfo's UUID, so a
            // negative row must follow its plan. Before any plan, oldPlanInfo is null and the
            // method returns false.
            try
            {
                MPlan plan = new MPlan();
                PlanNegative_Update(plan, dataSource);
                plan.UUID = oldPlanInfo.UUID;

                DbCommand findCommand = null;
                // These six columns are written on every call, so any column this batch did not
                // fill is written with the value a new MPlan holds.
                List<string> columns = new List<string>() { Strings.Get(58886), Strings.Get(64944), Strings.Get(58928), Strings.Get(64970), Strings.Get(65006), Strings.Get(65036) };
                if (updateCommandCache.ContainsKey(AdEntityKindV2.CampaignNegativeKeyword))
                {
                    findCommand = updateCommandCache[AdEntityKindV2.CampaignNegativeKeyword];
                }
                else
                {
                    // The update command is built once with these arguments, cached under the
                    // negative-keyword kind and reused for later rows of that kind.
                    findCommand = DalFactory.EditorDB.Plan.GetUpdateCommand(conn, 0L, columns.ToArray());
                    updateCommandCache[AdEntityKindV2.CampaignNegativeKeyword] = findCommand;
                }
                // The parameter named by the table entry is set to the last plan's UUID, then the
                // six column parameters are set from the model.
                DalFactory.EditorDB.Plan.SetParameter(findCommand, Strings.Get(27442), plan.UUID);
                DalFactory.EditorDB.Plan.SetParameter(findCommand, plan, columns.ToArray());
                DalFactory.EditorDB.Plan.ExecuteNonQuery(findCommand);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 赋值(推广计划否定词)
        /// </summary>
        private void PlanNegative_Update(MPlan f, ContentBatch bodyArr)
        {
            // Converts the two negative-word cells into word-ID lists for the account. Each value
            // is stored in its field and in the Bak copy, and its count is the length of the JSON
            // list it deserializes to, or 0 when that is null or empty. A result of [12,40,7]
            // gives a count of 3. A failed conversion leaves all three fields unset.
            try
            {
                foreach (ContentItem item in bodyArr.GetItems())
                {
                    string key = item.GetContent();
                    if (key == Strings.Get(58886))
                    {
                        string negative;
                        if (dataMapper.ConvertNegativeWordIds(taskCommand.Key, item.Data, out negative))
                        {
                            f.Negative = negative;
                            f.NegativeBak = negative;

                            int count = 0;
                            List<long> negativeArr = JsonHelper.Deserialize<List<long>>(negative);
                            if (negativeArr != null && negativeArr.Count > 0)
                            {
                                count = negativeArr.Count;
                            }
                            f.NegativeCount = count;
                        }
                    }
                    else if (key == Strings.Get(58928))
                    {
                        string exactNegative;
                        if (dataMapper.ConvertNegativeWordIds(taskCommand.Key, item.Data, out exactNegative))
                        {
                            f.ExactNegative = exactNegative;
                            f.ExactNegativeBak = exactNegative;

                            int count = 0;
                            List<long> negativeArr = JsonHelper.Deserialize<List<long>>(exactNegative);
                            if (negativeArr != null && negativeArr.Count > 0)
                            {
                                count = negativeArr.Count;
                            }
                            f.ExactNegativeCount = count;
                        }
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

        #region 账户-组 -> InsertGroupData

        #region 推广组
        /// <summary>
        /// 推广组子方法
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="conn">连接对象</param>
        /// <returns></returns>
        private bool InsertGroup(ContentBatch dataSource, DbConnection conn)
        {
            // Inserts a group under the last plan. PlanID and PlanUUID come from oldPlanInfo
            // before Group_Update runs, and the row is written through the cached group command.
            // The group then becomes groupInfo for the child rows after it, and its ID joins
            // imgids for the image download at the end.
            try
            {
                MGroup group = new MGroup();
                BGroup.SetAddDefault(taskCommand.Key, group);

                group.PlanID = oldPlanInfo.ID;
                group.PlanUUID = oldPlanInfo.UUID;

                //更新赋值
                Group_Update(group, dataSource);

                group.Tag = ETagType.Default;

                BGroup.UpdateRepeat(group);
                BGroup.UpdateBak(group);


                DbCommand findCommand = null;
                if (insertCommandCache.ContainsKey(AdEntityKindV2.AdGroup))
                {
                    findCommand = insertCommandCache[AdEntityKindV2.AdGroup];
                }
                else
                {
                    findCommand = DalFactory.EditorDB.Group.GetInsertCommand(conn);
                    insertCommandCache[AdEntityKindV2.AdGroup] = findCommand;
                }
                DalFactory.EditorDB.Group.SetParameter(findCommand, group);
                DalFactory.EditorDB.Group.ExecuteNonQuery(findCommand);


                // groupInfo is replaced only after a successful insert.
                groupInfo = group;

                // group.ID is the value Group_Update read, or the default if the cell was absent.
                imgids.Add(group.ID);
                doWorkAction(mailAddCount, proMax, EDataType.Group);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 赋值(推广组)
        /// </summary>
        /// <param name="f"></param>
        /// <param name="bodyArr"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Group_Update(MGroup f, ContentBatch bodyArr)
        {
            // Fills ID, name, price, pause state and online status. Price uses ParseDoubleWithLog,
            // and as in Plan_Update a failed parse keeps the default while an exception keeps
            // whatever was already set.
            try
            {
                #region 设置值
                foreach (ContentItem item in bodyArr.GetItems())
                {
                    string key = item.GetContent();
                    if (key == Strings.Get(51908))
                    {
                        f.ID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == Strings.Get(52966))
                    {
                        f.Name = item.Data;
                    }
                    else if (key == Strings.Get(58958))
                    {
                        double price;
                        if (dataMapper.ParseDoubleWithLog(item.Data, out price))
                        {
                            f.Price = price;
                        }
                    }
                    else if (key == Strings.Get(58544))
                    {
                        EPause pause;
                        if (dataMapper.ParsePause(item.Data, out pause))
                        {
                            f.Pause = pause;
                        }
                    }
                    else if (key == Strings.Get(57326))
                    {
                        EOnlineStatus tmpEOnlineStatus1;
                        if (dataMapper.TryGetOnlineStatus(EDataType.Group, item.Data, out tmpEOnlineStatus1))
                        {
                            f.OnlineStatus = tmpEOnlineStatus1;
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region 推广组否定词
        /// <summary>
        /// 更新推广组否定词
        /// </summary>
        private bool UpdateGroupNegative(ContentBatch dataSource, DbConnection conn)
        {
            // Same pattern as UpdatePlanNegative, applied to the last group. The update command is
            // cached under its own kind, the row is chosen by groupInfo's UUID, and the same six
            // columns are always written. A negative row before any group fails and rolls the
            // import back.
            try
            {
                MGroup group = new MGroup();
                GroupNegative_Update(group, dataSource);
                group.UUID = groupInfo.UUID;

                DbCommand findCommand = null;
                List<string> columns = new List<string>() { Strings.Get(58886), Strings.Get(64944), Strings.Get(58928), Strings.Get(64970), Strings.Get(65006), Strings.Get(65036) };
                if (updateCommandCache.ContainsKey(AdEntityKindV2.AdGroupNegativeKeyword))
                {
                    findCommand = updateCommandCache[AdEntityKindV2.AdGroupNegativeKeyword];
                }
                else
                {
                    findCommand = DalFactory.EditorDB.Group.GetUpdateCommand(conn, 0L, columns.ToArray());
                    updateCommandCache[AdEntityKindV2.AdGroupNegativeKeyword] = findCommand;
                }
                DalFactory.EditorDB.Group.SetParameter(findCommand, Strings.Get(27442), group.UUID);
                DalFactory.EditorDB.Group.SetParameter(findCommand, group, columns.ToArray());
                DalFactory.EditorDB.Group.ExecuteNonQuery(findCommand);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 赋值(推广组否定词)
        /// </summary>
        private void GroupNegative_Update(MGroup f, ContentBatch bodyArr)
        {
            // Mirrors PlanNegative_Update for groups: both cells become word-ID lists through
            // ConvertNegativeWordIds, stored with Bak copies and with counts taken from the
            // deserialized list length.
            try
            {
                foreach (ContentItem item in bodyArr.GetItems())
                {
                    string key = item.GetContent();
                    if (key == Strings.Get(58886))
                    {
                        string negative;
                        if (dataMapper.ConvertNegativeWordIds(taskCommand.Key, item.Data, out negative))
                        {
                            f.Negative = negative;
                            f.NegativeBak = negative;

                            int count = 0;
                            List<long> negativeArr = JsonHelper.Deserialize<List<long>>(negative);
                            if (negativeArr != null && negativeArr.Count > 0)
                            {
                                count = negativeArr.Count;
                            }
                            f.NegativeCount = count;
                        }
                    }
                    else if (key == Strings.Get(58928))
                    {
                        string exactNegative;
                        if (dataMapper.ConvertNegativeWordIds(taskCommand.Key, item.Data, out exactNegative))
                        {
                            f.ExactNegative = exactNegative;
                            f.ExactNegativeBak = exactNegative;

                            int count = 0;
                            List<long> negativeArr = JsonHelper.Deserialize<List<long>>(exactNegative);
                            if (negativeArr != null && negativeArr.Count > 0)
                            {
                                count = negativeArr.Count;
                            }
                            f.ExactNegativeCount = count;
                        }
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

        #region 账户-创意 -> InsertIdeaData

        #region 推广创意
        /// <summary>
        /// 推广创意
        /// </summary>
        private bool InsertIdea(ContentBatch dataSource, DbConnection conn)
        {
            // Inserts a creative under the last plan and the last group, taking both parents' IDs
            // and UUIDs before Idea_Update runs. A creative before any group throws and rolls the
            // import back. Unlike plans and groups, the creative is not kept after the insert.
            try
            {
                MIdea idea = new MIdea();
                BIdea.SetAddDefault(taskCommand.Key, idea);

                idea.PlanID = oldPlanInfo.ID;
                idea.PlanUUID = oldPlanInfo.UUID;
                idea.GroupID = groupInfo.ID;
                idea.GroupUUID = groupInfo.UUID;

                //更新赋值
                Idea_Update(idea, dataSource);

                idea.Tag = ETagType.Default;

                BIdea.UpdateRepeat(idea);
                BIdea.UpdateBak(idea);

                DbCommand findCommand = null;
                if (insertCommandCache.ContainsKey(AdEntityKindV2.Creative))
                {
                    findCommand = insertCommandCache[AdEntityKindV2.Creative];
                }
                else
                {
                    findCommand = DalFactory.EditorDB.Idea.GetInsertCommand(conn);
                    insertCommandCache[AdEntityKindV2.Creative] = findCommand;
                }
                DalFactory.EditorDB.Idea.SetParameter(findCommand, idea);
                DalFactory.EditorDB.Idea.ExecuteNonQuery(findCommand);

                doWorkAction(mailAddCount, proMax, EDataType.Idea);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 赋值(推广创意)
        /// </summary>
        /// <param name="f"></param>
        /// <param name="bodyArr"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Idea_Update(MIdea f, ContentBatch bodyArr)
        {
            // Copies title, descriptions and URLs as raw cell text and parses the pause state. The
            // online status uses TryGetOnlineStatus and the mobile status uses
            // TryGetOverrideOnlineStatus, each with the creative data type.
            try
            {
                #region 设置值
                foreach (ContentItem item in bodyArr.GetItems())
                {
                    string key = item.GetContent();
                    if (key == Strings.Get(51908))
                    {
                        f.ID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == Strings.Get(52952))
                    {
                        f.Title = item.Data;
                    }
                    else if (key == Strings.Get(59266))
                    {
                        f.Desc1 = item.Data;
                    }
                    else if (key == Strings.Get(59280))
                    {
                        f.Desc2 = item.Data;
                    }
                    else if (key == Strings.Get(58544))
                    {
                        EPause pause;
                        if (dataMapper.ParsePause(item.Data, out pause))
                        {
                            f.Pause = pause;
                        }
                    }
                    else if (key == Strings.Get(59318))
                    {
                        f.ShowUrl = item.Data;
                    }
                    else if (key == Strings.Get(59356))
                    {
                        f.MobileShowUrl = item.Data;
                    }
                    else if (key == Strings.Get(59222))
                    {
                        f.VisitUrl = item.Data;
                    }
                    else if (key == Strings.Get(59112))
                    {
                        f.MobileVisitUrl = item.Data;
                    }
                    else if (key == Strings.Get(57326))
                    {
                        EOnlineStatus tmpEOnlineStatus1;
                        if (dataMapper.TryGetOnlineStatus(EDataType.Idea, item.Data, out tmpEOnlineStatus1))
                        {
                            f.OnlineStatus = tmpEOnlineStatus1;
                        }
                    }
                    else if (key == Strings.Get(57486))
                    {
                        EOnlineStatus tmpEOnlineStatus2;
                        if (dataMapper.TryGetOverrideOnlineStatus(EDataType.Idea, item.Data, out tmpEOnlineStatus2))
                        {
                            f.MobileOnlineStatus = tmpEOnlineStatus2;
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }

        }

        #endregion

        #endregion

        #region 账户-关键词 -> InsertKeywordData

        #region 推广关键词
        /// <summary>
        /// 推广关键词
        /// </summary>
        private bool InsertKeyword(ContentBatch dataSource, DbConnection conn)
        {
            // Inserts a keyword under the last plan and group. Parents are set first,
            // keyword_Update fills the rest including Tabs, and failures are logged and roll the
            // import back through DoWork.
            try
            {
                MKeyword keyword = new MKeyword();
                BKeyword.SetAddDefault(taskCommand.Key, keyword);
                keyword.PlanID = oldPlanInfo.ID;
                keyword.PlanUUID = oldPlanInfo.UUID;
                keyword.GroupID = groupInfo.ID;
                keyword.GroupUUID = groupInfo.UUID;

                //更新赋值
                keyword_Update(keyword, dataSource);

                keyword.Tag = ETagType.Default;

                //转化
                BKeyword.UpdateRepeat(keyword);
                BKeyword.UpdateBak(keyword);

                DbCommand findCommand = null;
                if (insertCommandCache.ContainsKey(AdEntityKindV2.Keyword))
                {
                    findCommand = insertCommandCache[AdEntityKindV2.Keyword];
                }
                else
                {
                    findCommand = DalFactory.EditorDB.Keyword.GetInsertCommand(conn);
                    insertCommandCache[AdEntityKindV2.Keyword] = findCommand;
                }
                DalFactory.EditorDB.Keyword.SetParameter(findCommand, keyword);
                DalFactory.EditorDB.Keyword.ExecuteNonQuery(findCommand);

                doWorkAction(mailAddCount, proMax, EDataType.Keyword);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 赋值(推广关键词)
        /// </summary>
        /// <param name="f"></param>
        /// <param name="bodyArr"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void keyword_Update(MKeyword f, ContentBatch bodyArr)
        {
            // Fills the keyword from the batch. Prices use ParseDoubleUnguarded, quality values
            // use MyConvert.ToInt with no success check, and the online tab list uses
            // ConvertTabItemIds.
            try
            {
                #region 设置值
                foreach (ContentItem item in bodyArr.GetItems())
                {
                    string key = item.GetContent();
                    if (key == Strings.Get(51908))
                    {
                        f.ID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == Strings.Get(50444))
                    {
                        f.Word = item.Data;
                        // WordLength is a byte count in Encoding.Default, not a character count.
                        // On .NET Framework that is the machine's ANSI code page, where for
                        // example a two-character Chinese word counts 4 bytes under a double-byte
                        // code page.
                        f.WordLength = (long)(Encoding.Default.GetByteCount(f.Word));
                    }
                    else if (key == Strings.Get(59054))
                    {
                        EMatchType matchType;
                        if (dataMapper.ParseMatchType(item.Data, out matchType))
                        {
                            f.MatchType = matchType;
                        }
                    }
                    else if (key == Strings.Get(58958))
                    {
                        double price;
                        if (dataMapper.ParseDoubleUnguarded(item.Data, out price))
                        {
                            f.Price = price;
                        }
                    }
                    else if (key == Strings.Get(59112))
                    {
                        f.MobileVisitUrl = item.Data;
                    }
                    else if (key == Strings.Get(58544))
                    {
                        EPause pause;
                        if (dataMapper.ParsePause(item.Data, out pause))
                        {
                            f.Pause = pause;
                        }
                    }
                    else if (key == Strings.Get(59180))
                    {
                        double lowestPrice;
                        if (dataMapper.ParseDoubleUnguarded(item.Data, out lowestPrice))
                        {
                            f.PCLowestPrice = lowestPrice;
                        }
                    }
                    else if (key == Strings.Get(59222))
                    {
                        f.VisitUrl = item.Data;
                    }
                    else if (key == Strings.Get(57388))
                    {
                        f.Quality = MyConvert.ToInt(item.Data);
                    }
                    else if (key == Strings.Get(57420))
                    {
                        f.MobileQuality = MyConvert.ToInt(item.Data);
                    }
                    else if (key == Strings.Get(57326))
                    {
                        EOnlineStatus tmpEOnlineStatus1;
                        if (dataMapper.TryGetOnlineStatus(EDataType.Keyword, item.Data, out tmpEOnlineStatus1))
                        {
                            f.OnlineStatus = tmpEOnlineStatus1;
                        }
                    }
                    else if (key == Strings.Get(57486))
                    {
                        EOnlineStatus tmpEOnlineStatus2;
                        if (dataMapper.TryGetOverrideOnlineStatus(EDataType.Keyword, item.Data, out tmpEOnlineStatus2))
                        {
                            f.MobileOnlineStatus = tmpEOnlineStatus2;
                        }
                    }
                    else if (key == Strings.Get(59242))
                    {
                        string tmpOnlineTabs;
                        if (dataMapper.ConvertTabItemIds(item.Data, out tmpOnlineTabs))
                        {
                            f.OnlineTabs = tmpOnlineTabs;
                        }
                    }
                }

                // Tabs are looked up by the final f.ID after all items are read, wherever the ID
                // column sits in the batch. If the loop throws, this step is skipped and Tabs
                // keeps its default.
                f.Tabs = TabsFactory.GetTabByKeywordID(taskCommand.Key, f.ID).ToString();
                #endregion
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #endregion

        #region 账户-号码 -> InsertPhoneData
        #region 号码
        /// <summary>
        /// 号码
        /// </summary>
        private bool InsertPhone(ContentBatch dataSource, DbConnection conn)
        {
            // Inserts a phone number under the last plan and group. It starts from
            // BPhone.SetAddDefaultBase rather than a SetAddDefault call like the other kinds, then
            // follows the same fill, tag, UpdateRepeat, UpdateBak and cached-insert steps.
            try
            {
                MPhone phone = new MPhone();
                BPhone.SetAddDefaultBase(taskCommand.Key, phone);

                phone.PlanID = oldPlanInfo.ID;
                phone.PlanUUID = oldPlanInfo.UUID;
                phone.GroupID = groupInfo.ID;
                phone.GroupUUID = groupInfo.UUID;

                Phone_Update(phone, dataSource);


                phone.Tag = ETagType.Default;

                BPhone.UpdateRepeat(phone);
                BPhone.UpdateBak(phone);


                DbCommand findCommand = null;
                if (insertCommandCache.ContainsKey(AdEntityKindV2.CallExtension))
                {
                    findCommand = insertCommandCache[AdEntityKindV2.CallExtension];
                }
                else
                {
                    findCommand = DalFactory.EditorDB.Phone.GetInsertCommand(conn);
                    insertCommandCache[AdEntityKindV2.CallExtension] = findCommand;
                }
                DalFactory.EditorDB.Phone.SetParameter(findCommand, phone);
                DalFactory.EditorDB.Phone.ExecuteNonQuery(findCommand);

                doWorkAction(mailAddCount, proMax, EDataType.Phone);

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        #endregion

        #region 号码赋值
        /// <summary>
        /// 赋值(号码)
        /// </summary>
        /// <param name="f"></param>
        /// <param name="bodyArr"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Phone_Update(MPhone f, ContentBatch bodyArr)
        {
            // Sets ID, the number text, pause state and online status; any other key is ignored.
            try
            {
                #region 设置值
                foreach (ContentItem item in bodyArr.GetItems())
                {
                    string key = item.GetContent();
                    if (key == Strings.Get(51908))
                    {
                        f.ID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == Strings.Get(52906))
                    {
                        f.Num = item.Data;
                    }
                    else if (key == Strings.Get(58544))
                    {
                        EPause pause;
                        if (dataMapper.ParsePause(item.Data, out pause))
                        {
                            f.Pause = pause;
                        }
                    }
                    else if (key == Strings.Get(57326))
                    {
                        EOnlineStatus tmpEOnlineStatus2;
                        if (dataMapper.TryGetOnlineStatus(EDataType.Phone, item.Data, out tmpEOnlineStatus2))
                        {
                            f.OnlineStatus = tmpEOnlineStatus2;
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
        #endregion

        #region 账户-Windows页 -> InsertWindowsData
        #region Windows页
        /// <summary>
        /// Windows页
        /// </summary>
        private bool InsertWindows(ContentBatch dataSource, DbConnection conn)
        {
            // Showcase rows go into the Windows table under the last plan and group, using the
            // insert command cached under AdEntityKindV2.Showcase.
            try
            {
                MWindows windows = new MWindows();
                BWindows.SetAddDefault(taskCommand.Key, windows);

                windows.PlanID = oldPlanInfo.ID;
                windows.PlanUUID = oldPlanInfo.UUID;
                windows.GroupID = groupInfo.ID;
                windows.GroupUUID = groupInfo.UUID;

                Windows_Update(windows, dataSource);


                windows.Tag = ETagType.Default;

                BWindows.UpdateRepeat(windows);
                BWindows.UpdateBak(windows);


                DbCommand findCommand = null;
                if (insertCommandCache.ContainsKey(AdEntityKindV2.Showcase))
                {
                    findCommand = insertCommandCache[AdEntityKindV2.Showcase];
                }
                else
                {
                    findCommand = DalFactory.EditorDB.Windows.GetInsertCommand(conn);
                    insertCommandCache[AdEntityKindV2.Showcase] = findCommand;
                }
                DalFactory.EditorDB.Windows.SetParameter(findCommand, windows);
                DalFactory.EditorDB.Windows.ExecuteNonQuery(findCommand);

                doWorkAction(mailAddCount, proMax, EDataType.Windows);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 赋值(Windows页)
        /// </summary>
        /// <param name="f"></param>
        /// <param name="bodyArr"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Windows_Update(MWindows f, ContentBatch bodyArr)
        {
            // Apart from ID, a showcase row's data sits in one cell holding JSON, read as
            // FengWuWindows. Its status gives the pause state, and its ad_status together with
            // that pause state gives the online status. MapWindowsToModel then copies the nested
            // windows content into the model. A cell that deserializes to null leaves the
            // defaults, and the row is still inserted.
            try
            {
                #region 设置值
                foreach (ContentItem item in bodyArr.GetItems())
                {
                    string key = item.GetContent();
                    if (key == Strings.Get(51908))
                    {
                        f.ID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == Strings.Get(60096))
                    {
                        FengWuWindows FengWuWindows = JsonHelper.Deserialize<FengWuWindows>(item.Data);
                        if (FengWuWindows != null)
                        {
                            EPause tmpEPause;
                            // tmpEPause is passed on even when ParsePause returns false; it then
                            // holds whatever ParsePause assigned to its out parameter.
                            if (dataMapper.ParsePause(FengWuWindows.status, out tmpEPause))
                            {
                                f.Pause = tmpEPause;
                            }
                            EOnlineStatus tmpEOnlineStatus;
                            if (dataMapper.SetKdOrAxisOnlineStatus(FengWuWindows.ad_status, tmpEPause, out tmpEOnlineStatus))
                            {
                                f.OnlineStatus = tmpEOnlineStatus;
                            }

                            dataMapper.MapWindowsToModel(ref f, FengWuWindows.windows, taskCommand.Key);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }


        #endregion
        #endregion

        #region 账户-落地页 -> InsertGuidesData
        #region 落地页
        /// <summary>
        /// 落地页
        /// </summary>
        private bool InsertGuides(ContentBatch dataSource, DbConnection conn)
        {
            // NavigationMenu rows are stored as guides under the last plan and group, with the
            // same steps as InsertWindows but using the Guides table and its own cached command.
            try
            {
                MGuides guides = new MGuides();
                BGuides.SetAddDefault(taskCommand.Key, guides);

                guides.PlanID = oldPlanInfo.ID;
                guides.PlanUUID = oldPlanInfo.UUID;
                guides.GroupID = groupInfo.ID;
                guides.GroupUUID = groupInfo.UUID;

                Guides_Update(guides, dataSource);


                guides.Tag = ETagType.Default;

                BGuides.UpdateRepeat(guides);
                BGuides.UpdateBak(guides);



                DbCommand findCommand = null;
                if (insertCommandCache.ContainsKey(AdEntityKindV2.NavigationMenu))
                {
                    findCommand = insertCommandCache[AdEntityKindV2.NavigationMenu];
                }
                else
                {
                    findCommand = DalFactory.EditorDB.Guides.GetInsertCommand(conn);
                    insertCommandCache[AdEntityKindV2.NavigationMenu] = findCommand;
                }
                DalFactory.EditorDB.Guides.SetParameter(findCommand, guides);
                DalFactory.EditorDB.Guides.ExecuteNonQuery(findCommand);

                doWorkAction(mailAddCount, proMax, EDataType.Guides);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 赋值(落地页)
        /// </summary>
        /// <param name="f"></param>
        /// <param name="bodyArr"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Guides_Update(MGuides f, ContentBatch bodyArr)
        {
            // Same JSON-cell layout as Windows_Update, read as FengWuGuides. MapGuidesToModel
            // fills the guide fields from the guides member after pause and online status are set.
            try
            {
                #region 设置值
                foreach (ContentItem item in bodyArr.GetItems())
                {
                    string key = item.GetContent();
                    if (key == Strings.Get(51908))
                    {
                        f.ID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == Strings.Get(60096))
                    {
                        FengWuGuides FengWuGuides = JsonHelper.Deserialize<FengWuGuides>(item.Data);
                        if (FengWuGuides != null)
                        {
                            EPause tmpEPause;
                            if (dataMapper.ParsePause(FengWuGuides.status, out tmpEPause))
                            {
                                f.Pause = tmpEPause;
                            }
                            EOnlineStatus tmpEOnlineStatus;
                            if (dataMapper.SetKdOrAxisOnlineStatus(FengWuGuides.ad_status, tmpEPause, out tmpEOnlineStatus))
                            {
                                f.OnlineStatus = tmpEOnlineStatus;
                            }
                            dataMapper.MapGuidesToModel(ref f, FengWuGuides.guides, taskCommand.Key);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
        #endregion

        #region 账户-推广计划假设 -> InsertListsData
        #region 推广计划假设
        /// <summary>
        /// 推广计划假设
        /// </summary>
        private bool InsertLists(ContentBatch dataSource, DbConnection conn)
        {
            // ShowcaseList rows go into the Lists table, attached to the last plan and group,
            // through the command cached under ShowcaseList.
            try
            {
                MLists lists = new MLists();
                BLists.SetAddDefault(taskCommand.Key, lists);

                lists.PlanID = oldPlanInfo.ID;
                lists.PlanUUID = oldPlanInfo.UUID;
                lists.GroupID = groupInfo.ID;
                lists.GroupUUID = groupInfo.UUID;

                Lists_Update(lists, dataSource);


                lists.Tag = ETagType.Default;

                BLists.UpdateRepeat(lists);
                BLists.UpdateBak(lists);



                DbCommand findCommand = null;
                if (insertCommandCache.ContainsKey(AdEntityKindV2.ShowcaseList))
                {
                    findCommand = insertCommandCache[AdEntityKindV2.ShowcaseList];
                }
                else
                {
                    findCommand = DalFactory.EditorDB.Lists.GetInsertCommand(conn);
                    insertCommandCache[AdEntityKindV2.ShowcaseList] = findCommand;
                }
                DalFactory.EditorDB.Lists.SetParameter(findCommand, lists);
                DalFactory.EditorDB.Lists.ExecuteNonQuery(findCommand);

                doWorkAction(mailAddCount, proMax, EDataType.Lists);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 赋值(推广计划假设)
        /// </summary>
        /// <param name="f"></param>
        /// <param name="bodyArr"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Lists_Update(MLists f, ContentBatch bodyArr)
        {
            // Deserializes the JSON cell as FengWuLists. A null result leaves the defaults from
            // SetAddDefault, and InsertLists still inserts the row.
            try
            {
                #region 设置值
                foreach (ContentItem item in bodyArr.GetItems())
                {
                    string key = item.GetContent();
                    if (key == Strings.Get(51908))
                    {
                        f.ID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == Strings.Get(60096))
                    {
                        FengWuLists FengWuLists = JsonHelper.Deserialize<FengWuLists>(item.Data);
                        if (FengWuLists != null)
                        {
                            EPause tmpEPause;
                            if (dataMapper.ParsePause(FengWuLists.status, out tmpEPause))
                            {
                                f.Pause = tmpEPause;
                            }
                            EOnlineStatus tmpEOnlineStatus;
                            if (dataMapper.SetKdOrAxisOnlineStatus(FengWuLists.ad_status, tmpEPause, out tmpEOnlineStatus))
                            {
                                f.OnlineStatus = tmpEOnlineStatus;
                            }
                            dataMapper.MapListsToModel(ref f, FengWuLists.lists, taskCommand.Key);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
        #endregion

        #region 账户-桌面页 -> InsertLinksData
        #region 推广计划桌面页
        /// <summary>
        /// 推广计划桌面页
        /// </summary>
        private bool InsertLinks(ContentBatch dataSource, DbConnection conn)
        {
            // ShowcaseLink rows, which GetTypeText accepts under either of two type texts, go into
            // the Links table under the last plan and group.
            try
            {
                MLinks links = new MLinks();
                BLinks.SetAddDefault(taskCommand.Key, links);

                links.PlanID = oldPlanInfo.ID;
                links.PlanUUID = oldPlanInfo.UUID;
                links.GroupID = groupInfo.ID;
                links.GroupUUID = groupInfo.UUID;

                Links_Update(links, dataSource);


                links.Tag = ETagType.Default;

                BLinks.UpdateRepeat(links);
                BLinks.UpdateBak(links);



                DbCommand findCommand = null;
                if (insertCommandCache.ContainsKey(AdEntityKindV2.ShowcaseLink))
                {
                    findCommand = insertCommandCache[AdEntityKindV2.ShowcaseLink];
                }
                else
                {
                    findCommand = DalFactory.EditorDB.Links.GetInsertCommand(conn);
                    insertCommandCache[AdEntityKindV2.ShowcaseLink] = findCommand;
                }
                DalFactory.EditorDB.Links.SetParameter(findCommand, links);
                DalFactory.EditorDB.Links.ExecuteNonQuery(findCommand);

                doWorkAction(mailAddCount, proMax, EDataType.Links);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 赋值(推广计划桌面页)
        /// </summary>
        /// <param name="f"></param>
        /// <param name="bodyArr"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Links_Update(MLinks f, ContentBatch bodyArr)
        {
            // Reads the FengWuLinks JSON. MapLinksToModel receives the model by ref together with
            // the account key and fills it from the links member.
            try
            {
                #region 设置值
                foreach (ContentItem item in bodyArr.GetItems())
                {
                    string key = item.GetContent();
                    if (key == Strings.Get(51908))
                    {
                        f.ID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == Strings.Get(60096))
                    {
                        FengWuLinks FengWuLinks = JsonHelper.Deserialize<FengWuLinks>(item.Data);
                        if (FengWuLinks != null)
                        {
                            EPause tmpEPause;
                            if (dataMapper.ParsePause(FengWuLinks.status, out tmpEPause))
                            {
                                f.Pause = tmpEPause;
                            }
                            EOnlineStatus tmpEOnlineStatus;
                            if (dataMapper.SetKdOrAxisOnlineStatus(FengWuLinks.ad_status, tmpEPause, out tmpEOnlineStatus))
                            {
                                f.OnlineStatus = tmpEOnlineStatus;
                            }
                            dataMapper.MapLinksToModel(ref f, FengWuLinks.links, taskCommand.Key);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
        #endregion

        #region 账户-pc短首页 -> InsertPCShortSublinksData
        #region 推广计划pc短首页
        /// <summary>
        /// 推广计划pc短首页
        /// </summary>
        private bool InsertPCShortSublinks(ContentBatch dataSource, DbConnection conn)
        {
            // ShowcaseSitelink rows become PC short sublinks under the last plan and group. The
            // cache key is the row kind, so this table keeps its own insert command.
            try
            {
                MPCShortSublinks sublinks = new MPCShortSublinks();
                BPCShortSublinks.SetAddDefault(taskCommand.Key, sublinks);

                sublinks.PlanID = oldPlanInfo.ID;
                sublinks.PlanUUID = oldPlanInfo.UUID;
                sublinks.GroupID = groupInfo.ID;
                sublinks.GroupUUID = groupInfo.UUID;

                PCShortSublinks_Update(sublinks, dataSource);


                sublinks.Tag = ETagType.Default;

                BPCShortSublinks.UpdateRepeat(sublinks);
                BPCShortSublinks.UpdateBak(sublinks);



                DbCommand findCommand = null;
                if (insertCommandCache.ContainsKey(AdEntityKindV2.ShowcaseSitelink))
                {
                    findCommand = insertCommandCache[AdEntityKindV2.ShowcaseSitelink];
                }
                else
                {
                    findCommand = DalFactory.EditorDB.PCShortSublinks.GetInsertCommand(conn);
                    insertCommandCache[AdEntityKindV2.ShowcaseSitelink] = findCommand;
                }
                DalFactory.EditorDB.PCShortSublinks.SetParameter(findCommand, sublinks);
                DalFactory.EditorDB.PCShortSublinks.ExecuteNonQuery(findCommand);

                doWorkAction(mailAddCount, proMax, EDataType.PCShortSublinks);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 赋值(pc短首页)
        /// </summary>
        /// <param name="f"></param>
        /// <param name="bodyArr"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PCShortSublinks_Update(MPCShortSublinks f, ContentBatch bodyArr)
        {
            // Same pattern with FengWuPCShortSublinks: status and ad_status set the pause and
            // online state, and the sublinks member goes to MapPCShortSublinksToModel with the
            // account key.
            try
            {
                #region 设置值
                foreach (ContentItem item in bodyArr.GetItems())
                {
                    string key = item.GetContent();
                    if (key == Strings.Get(51908))
                    {
                        f.ID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == Strings.Get(60096))
                    {
                        FengWuPCShortSublinks FengWuPCShortSublinks = JsonHelper.Deserialize<FengWuPCShortSublinks>(item.Data);
                        if (FengWuPCShortSublinks != null)
                        {
                            EPause tmpEPause;
                            if (dataMapper.ParsePause(FengWuPCShortSublinks.status, out tmpEPause))
                            {
                                f.Pause = tmpEPause;
                            }
                            EOnlineStatus tmpEOnlineStatus;
                            if (dataMapper.SetKdOrAxisOnlineStatus(FengWuPCShortSublinks.ad_status, tmpEPause, out tmpEOnlineStatus))
                            {
                                f.OnlineStatus = tmpEOnlineStatus;
                            }
                            dataMapper.MapPCShortSublinksToModel(ref f, FengWuPCShortSublinks.sublinks, taskCommand.Key);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
        #endregion

        #region 账户-移动短首页 -> InsertMobileShortSublinksData
        #region 推广计划移动短首页
        /// <summary>
        /// 推广计划移动短首页
        /// </summary>
        private bool InsertMobileShortSublinks(ContentBatch dataSource, DbConnection conn)
        {
            // ShowcaseMobileSitelink batches are stored as mobile short sublinks under the last
            // plan and group, with their own cached insert command and an
            // EDataType.MobileShortSublinks progress tag.
            try
            {
                MMobileShortSublinks sublinks = new MMobileShortSublinks();
                BMobileShortSublinks.SetAddDefault(taskCommand.Key, sublinks);

                sublinks.PlanID = oldPlanInfo.ID;
                sublinks.PlanUUID = oldPlanInfo.UUID;
                sublinks.GroupID = groupInfo.ID;
                sublinks.GroupUUID = groupInfo.UUID;

                MobileShortSublinks_Update(sublinks, dataSource);


                sublinks.Tag = ETagType.Default;

                BMobileShortSublinks.UpdateRepeat(sublinks);
                BMobileShortSublinks.UpdateBak(sublinks);


                DbCommand findCommand = null;
                if (insertCommandCache.ContainsKey(AdEntityKindV2.ShowcaseMobileSitelink))
                {
                    findCommand = insertCommandCache[AdEntityKindV2.ShowcaseMobileSitelink];
                }
                else
                {
                    findCommand = DalFactory.EditorDB.MobileShortSublinks.GetInsertCommand(conn);
                    insertCommandCache[AdEntityKindV2.ShowcaseMobileSitelink] = findCommand;
                }
                DalFactory.EditorDB.MobileShortSublinks.SetParameter(findCommand, sublinks);
                DalFactory.EditorDB.MobileShortSublinks.ExecuteNonQuery(findCommand);

                doWorkAction(mailAddCount, proMax, EDataType.MobileShortSublinks);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 赋值(移动短首页)
        /// </summary>
        /// <param name="f"></param>
        /// <param name="bodyArr"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MobileShortSublinks_Update(MMobileShortSublinks f, ContentBatch bodyArr)
        {
            // Reads the JSON cell as FengWuMobileShortSublinks and passes its sublinks member to
            // MapMobileShortSublinksToModel after setting pause and online status.
            try
            {
                #region 设置值
                foreach (ContentItem item in bodyArr.GetItems())
                {
                    string key = item.GetContent();
                    if (key == Strings.Get(51908))
                    {
                        f.ID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == Strings.Get(60096))
                    {
                        FengWuMobileShortSublinks FengWuMobileShortSublinks = JsonHelper.Deserialize<FengWuMobileShortSublinks>(item.Data);
                        if (FengWuMobileShortSublinks != null)
                        {
                            EPause tmpEPause;
                            if (dataMapper.ParsePause(FengWuMobileShortSublinks.status, out tmpEPause))
                            {
                                f.Pause = tmpEPause;
                            }
                            EOnlineStatus tmpEOnlineStatus;
                            if (dataMapper.SetKdOrAxisOnlineStatus(FengWuMobileShortSublinks.ad_status, tmpEPause, out tmpEOnlineStatus))
                            {
                                f.OnlineStatus = tmpEOnlineStatus;
                            }
                            dataMapper.MapMobileShortSublinksToModel(ref f, FengWuMobileShortSublinks.sublinks, taskCommand.Key);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
        #endregion

        #region 账户-pc短落地页 -> InsertShortGuidesData
        #region 推广计划pc短落地页
        /// <summary>
        /// 推广计划pc短落地页
        /// </summary>
        private bool InsertShortGuides(ContentBatch dataSource, DbConnection conn)
        {
            // ShortNavigationMenu rows become short guides under the last plan and group, written
            // through the command cached under that kind.
            try
            {
                MShortGuides sublinks = new MShortGuides();
                BShortGuides.SetAddDefault(taskCommand.Key, sublinks);

                sublinks.PlanID = oldPlanInfo.ID;
                sublinks.PlanUUID = oldPlanInfo.UUID;
                sublinks.GroupID = groupInfo.ID;
                sublinks.GroupUUID = groupInfo.UUID;

                ShortGuides_Update(sublinks, dataSource);


                sublinks.Tag = ETagType.Default;

                BShortGuides.UpdateRepeat(sublinks);
                BShortGuides.UpdateBak(sublinks);


                DbCommand findCommand = null;
                if (insertCommandCache.ContainsKey(AdEntityKindV2.ShortNavigationMenu))
                {
                    findCommand = insertCommandCache[AdEntityKindV2.ShortNavigationMenu];
                }
                else
                {
                    findCommand = DalFactory.EditorDB.ShortGuides.GetInsertCommand(conn);
                    insertCommandCache[AdEntityKindV2.ShortNavigationMenu] = findCommand;
                }
                DalFactory.EditorDB.ShortGuides.SetParameter(findCommand, sublinks);
                DalFactory.EditorDB.ShortGuides.ExecuteNonQuery(findCommand);

                doWorkAction(mailAddCount, proMax, EDataType.ShortGuides);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 赋值(pc短落地页)
        /// </summary>
        /// <param name="f"></param>
        /// <param name="bodyArr"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShortGuides_Update(MShortGuides f, ContentBatch bodyArr)
        {
            // Last of the JSON-cell kinds: FengWuShortGuides supplies status and ad_status, and
            // its short_guides member is mapped into the model by MapShortGuidesToModel.
            try
            {
                #region 设置值
                foreach (ContentItem item in bodyArr.GetItems())
                {
                    string key = item.GetContent();
                    if (key == Strings.Get(51908))
                    {
                        f.ID = MyConvert.ToLong(item.Data);
                    }
                    else if (key == Strings.Get(60096))
                    {
                        FengWuShortGuides FengWuShortGuides = JsonHelper.Deserialize<FengWuShortGuides>(item.Data);
                        if (FengWuShortGuides != null)
                        {
                            EPause tmpEPause;
                            if (dataMapper.ParsePause(FengWuShortGuides.status, out tmpEPause))
                            {
                                f.Pause = tmpEPause;
                            }
                            EOnlineStatus tmpEOnlineStatus;
                            if (dataMapper.SetKdOrAxisOnlineStatus(FengWuShortGuides.ad_status, tmpEPause, out tmpEOnlineStatus))
                            {
                                f.OnlineStatus = tmpEOnlineStatus;
                            }
                            dataMapper.MapShortGuidesToModel(ref f, FengWuShortGuides.short_guides, taskCommand.Key);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
        #endregion
    }
}
