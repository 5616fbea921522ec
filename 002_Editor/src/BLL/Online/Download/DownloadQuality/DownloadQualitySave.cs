/*
 * Reads downloaded CSV files for plans, groups, keywords, ideas, crown styles and mobile crown
 * styles, and writes each row's online status (plus keyword quality scores) into the local
 * database inside a single transaction. The constructor starts a background consumer thread. Save
 * then runs as the producer on the calling thread: it checks every file, sums their row counts,
 * and reads the files in a fixed parent-to-child order, queuing one package per row and ending
 * with a null marker. The consumer dispatches each package to a per-type save method. It commits
 * or rolls back when it meets the marker, a cancellation or a failed row, then sets mSaveComplate.
 * Save spins on that flag and returns mSaveResult.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Media;
using CsvHelper;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using static Pro.Custom.Log.MyLog;

namespace Editor.BLL.Online.Download.DownloadQuality
{
    /// <summary>
    /// 保存csv
    /// </summary>
    class DownloadQualitySave
    {
        /// <summary>
        /// Supplies the cancel flag, the key used for the database helper and cache reload, and the
        /// sink for report messages; both threads read it.
        /// </summary>
        TaskCommand mCommand;
        /// <summary>
        /// Maps each item type to its CSV path. Only types present here are read, and the read
        /// order comes from the fixed sequence in Save, not from this dictionary.
        /// </summary>
        Dictionary<EDownloadItemType, string> mDicFile;
        DownloadSelectInfo mSelectInfo;
        /// <summary>
        /// Incremented only on the consumer thread, once for every non-null package taken,
        /// including rows later skipped for a missing parent. It is passed to the progress callback
        /// as the first argument.
        /// </summary>
        double mCurrentCount;

        /// <summary>
        /// Set to true only in the consumer's finally block. Save waits on it, Save skips reading
        /// when it is already set, and CsvWork stops queuing rows once it is set.
        /// </summary>
        bool mSaveComplate;

        /// <summary>
        /// Written by the consumer thread and read by Save only after mSaveComplate is true. True
        /// means the transaction was committed.
        /// </summary>
        bool mSaveResult;

        /// <summary>
        /// Set by the producer when a file fails the check, has no header or throws while being
        /// read. The consumer reads it at the end marker, so one bad file rolls back every row
        /// already written from the other files.
        /// </summary>
        volatile bool mReadFailed;

        /// <summary>
        /// Sum of FileHelper.GetMaxCount over all files, computed before any row is queued; for
        /// example, files counted at 100 and 50 give 150. It is the second argument of the progress
        /// callback.
        /// </summary>
        double mTotalCount;

        readonly string mFileDelimiter = ",";
        /// <summary>
        /// Check overwrites this for every file. After the check loop it therefore holds the
        /// encoding detected for the last file checked, and that one encoding is used to count and
        /// read all the files.
        /// </summary>
        private Encoding mFileEncoding = Encoding.Default;

        /// <summary>
        /// Progress callback (current, total, data type), invoked on the consumer thread after each
        /// successful update.
        /// </summary>
        Action<double, double, EDataType> SaveDataCallback;
        /// <summary>
        /// Unbounded queue between producer and consumer. The producer throttles itself against
        /// EditorConfig.QueueMaxCount, and a null item is the end-of-input marker.
        /// </summary>
        BlockingCollection<DownloadQualityPackage> mCsvQueue;
        /// <summary>
        /// Marked as a background thread so it does not keep the process alive on its own.
        /// </summary>
        Thread mQueueThread;

        /// <summary>
        /// One prepared update command per data type. It is built from the first row of that type
        /// on the consumer's connection, then reused with fresh parameter values for every later
        /// row of that type.
        /// </summary>
        ConcurrentDictionary<EDataType, DbCommand> mDicCommUpdate = new ConcurrentDictionary<EDataType, DbCommand>();

        /// <summary>
        /// IDs of groups written in this run. Keyword, idea and crown style rows whose GroupID is
        /// not here are skipped.
        /// </summary>
        ConcurrentDictionary<long, MGroup> mParentGroup = new ConcurrentDictionary<long, MGroup>();
        /// <summary>
        /// IDs of plans written in this run. Group and all child rows whose PlanID is not here are
        /// skipped.
        /// </summary>
        ConcurrentDictionary<long, MPlan> mParentPlan = new ConcurrentDictionary<long, MPlan>();
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aSelectInfo"></param>
        /// <param name="aDicFile"></param>
        /// <param name="aCallback"></param>
        public DownloadQualitySave(TaskCommand aComm, DownloadSelectInfo aSelectInfo, Dictionary<EDownloadItemType, string> aDicFile, Action<double, double, EDataType> aCallback)
        {
            // The consumer starts at once and blocks in Take until Save adds a package or the null
            // marker, so Save must be called on the same instance for the thread to finish.
            try
            {
                mSelectInfo = aSelectInfo;
                mCommand = aComm;
                mDicFile = aDicFile;
                SaveDataCallback = aCallback;
                mCsvQueue = new BlockingCollection<DownloadQualityPackage>();

                // In a freshly constructed instance this field is always null, so the thread is
                // always created here.
                if (mQueueThread == null)
                {
                    mQueueThread = new Thread(QueueTaskFun);
                    mQueueThread.IsBackground = true;
                    mQueueThread.Start();
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Translates a status text from the CSV into EOnlineStatus for a given data type. Every
        /// parsing method below uses it.
        /// </summary>
        DownloadQualityHelper _Helper = new DownloadQualityHelper();

        /// <summary>
        /// 保存
        /// </summary>
        public bool Save()
        {
            try
            {
                // If the task is already cancelled, the null marker still goes in so a consumer
                // blocked in Take can wake up and finish. The method returns without waiting for
                // it.
                if (mCommand.IsCancel)
                {
                    SendReportDetailItem("保存数据", "失败", "手动取消", Brushes.Red);
                    mCsvQueue.Add(null);
                    return false;
                }

                // If the consumer has already finished, for example because it saw the cancel flag
                // first, nothing is read and the stored result is returned.
                if (!mSaveComplate)
                {

                    // Every file is checked before any row is read, so one unreadable or empty
                    // file fails the save before any row is queued.
                    foreach (var file in mDicFile.Values)
                    {
                        // Check returns an empty string for a usable file and a message otherwise.
                        // As a side effect it sets mFileEncoding.
                        var msg = this.Check(file);

                        if (!string.IsNullOrEmpty(msg))
                        {
                            SendReportDetailItem("保存数据", "失败", "文件格式无法识别或文件损坏"
                            , Brushes.Red);
                            // Flagging the failure and adding the marker lets the consumer finish
                            // with a false result and roll back its still-empty transaction. This
                            // path returns without waiting for it.
                            mReadFailed = true;
                            mCsvQueue.Add(null);
                            return false;
                        }
                    }

                    //数量统计
                    foreach (var file in mDicFile.Values)
                    {
                        // Counts are summed for progress reporting only and do not limit how many
                        // rows are read.
                        var total = FileHelper.GetMaxCount(file, mFileEncoding);
                        mTotalCount += total;
                    }

                    //子推广计划
                    if (mDicFile.ContainsKey(EDownloadItemType.Plan))
                    {
                        // Plans are queued before groups, and groups before the child types. The
                        // consumer takes packages in FIFO order, so parents are saved into
                        // mParentPlan and mParentGroup before their children are checked against
                        // them. The bool result of CsvWork is not used here; failures surface
                        // through mReadFailed.
                        CsvWork(EDownloadItemType.Plan, mDicFile[EDownloadItemType.Plan]);
                    }
                    //子推广组
                    if (mDicFile.ContainsKey(EDownloadItemType.Group))
                    {
                        CsvWork(EDownloadItemType.Group, mDicFile[EDownloadItemType.Group]);
                    }
                    //关键词
                    if (mDicFile.ContainsKey(EDownloadItemType.Keyword))
                    {
                        CsvWork(EDownloadItemType.Keyword, mDicFile[EDownloadItemType.Keyword]);
                    }
                    //创意
                    if (mDicFile.ContainsKey(EDownloadItemType.Idea))
                    {
                        CsvWork(EDownloadItemType.Idea, mDicFile[EDownloadItemType.Idea]);
                    }
                    //皇冠样式
                    if (mDicFile.ContainsKey(EDownloadItemType.CrownStyle))
                    {
                        CsvWork(EDownloadItemType.CrownStyle, mDicFile[EDownloadItemType.CrownStyle]);
                    }

                    //移动皇冠样式
                    if (mDicFile.ContainsKey(EDownloadItemType.MobileCrownStyle))
                    {
                        CsvWork(EDownloadItemType.MobileCrownStyle, mDicFile[EDownloadItemType.MobileCrownStyle]);
                    }

                    //结束 增加一个空节点
                    mCsvQueue.Add(null);
                }

                // Sleeps 1 ms and calls DoEventHelper.DoEvent on each pass until the consumer's
                // finally sets mSaveComplate. Only after that is mSaveResult final.
                while (!mSaveComplate)
                {
                    Thread.Sleep(1);
                    Editor.Domain.Common.DoEventHelper.DoEvent();
                }

                // True only when the consumer committed.
                if (mSaveResult)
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
                // Any exception thrown on the producer side is logged and reported, and false is
                // returned.
                Log.Print.Error(ex);
                SendReportDetailItem("保存数据", "失败", ex.Message, Brushes.Red);
                return false;
            }


        }

        /// <summary>
        /// 列表
        /// </summary>
        bool CsvWork(EDownloadItemType aItemType, string aFilePath)
        {

            try
            {

                // Reads with the shared encoding and a CsvHelper configuration built by
                // CSVConfig.GetConfig for a comma delimiter.
                using (StreamReader sr = new StreamReader(aFilePath, mFileEncoding))
                using (var csv = new CsvReader(sr, Editor.BLL.CSVConfig.GetConfig(this.mFileDelimiter)))
                {
                    // The first Read followed by ReadHeader makes the file's first record the
                    // header row; every later Read yields a data row.
                    csv.Read();
                    csv.ReadHeader();
                    string[] head = csv.HeaderRecord;
                    // A missing header fails this file and marks the whole save as failed. Save
                    // still goes on to read the remaining files.
                    if (head == null || head.Length == 0)
                    {
                        SendReportDetailItem("保存数据", "失败", "头部解析失败"
                            , Brushes.Red);
                        mReadFailed = true;
                        return false;
                    }

                    // Maps header title to column index. If a title appears twice, the later index
                    // wins.
                    Dictionary<string, int> dicHead = new Dictionary<string, int>();
                    for (int i = 0; i < head.Length; i++)
                    {
                        dicHead[head[i]] = i;
                    }


                    while (csv.Read())
                    {
                        // Once the consumer has finished, after a failure or cancellation, nothing
                        // more is queued.
                        if (mSaveComplate)
                        {
                            break;
                        }
                        DownloadQualityPackage aModel = new DownloadQualityPackage();
                        aModel.ItemType = aItemType;

                        // Rows of type None are dropped. The package already created is discarded.
                        if (aItemType == EDownloadItemType.None)
                        {
                            continue;
                        }

                        aModel.Package = new List<DownloadQualityPackageItem>();


                        // Column definitions for the type come from
                        // DownloadQualityColumn.SogouColumn. A type with no entry yields packages
                        // with no items.
                        List<DownloadColumnItem> columnList = new List<DownloadColumnItem>();
                        if (DownloadQualityColumn.SogouColumn.ContainsKey(aItemType))
                        {
                            columnList = DownloadQualityColumn.SogouColumn[aItemType];
                        }

                        // Only definitions whose Title exists in the header are copied. Column
                        // holds the name that the parsing methods switch on, so a header missing
                        // from the file leaves that model field at its default value.
                        foreach (var item in columnList)
                        {
                            if (dicHead.ContainsKey(item.Title))
                            {
                                var sitem = new DownloadQualityPackageItem();
                                sitem.Title = item.Title;
                                sitem.Column = item.Column;
                                sitem.Data = csv.GetField<string>(dicHead[item.Title]);
                                aModel.Package.Add(sitem);
                            }
                        }


                        // Throttle: while the queue holds more than QueueMaxCount items, the
                        // producer spins 1 ms at a time. With a limit of 1000 and 1001 queued, it
                        // waits until the consumer brings the queue down to 1000, or until cancel
                        // or completion.
                        if (mCsvQueue.Count > EditorConfig.QueueMaxCount)
                        {
                            //等待队列完成
                            while (!mCommand.IsCancel && !mSaveComplate && mCsvQueue.Count > EditorConfig.QueueMaxCount)
                            {
                                Thread.Sleep(1);
                            }
                        }
                        // After a cancel this file stops here. Save still calls CsvWork for the
                        // remaining files, and each of them stops at its first data row.
                        if (mCommand.IsCancel)
                        {
                            break;
                        }
                        /*加入队列*/
                        mCsvQueue.Add(aModel);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // A read error marks the save failed. Rows already queued are still written but
                // are rolled back when the consumer reaches the end marker.
                Log.Print.Error("CsvWork", ex);
                mReadFailed = true;
                return false;
            }
        }

        /// <summary>
        /// 保存计划
        /// </summary>
        bool SavePlan(DownloadQualityPackage aData, DbConnection aConn)
        {

            try
            {
                // The model is filled only from the package. Fields whose column was absent keep
                // their defaults.
                MPlan aModel = new MPlan();

                this.SavePlanParsing(aModel, aData);

                DbCommand dbCmd = null;
                // The first plan row builds an update of OnlineStatus filtered on ID, using 0L as
                // a placeholder value. It is bound to aConn, which is always the consumer's
                // connection. Later rows reuse it and only overwrite the ID and OnlineStatus
                // parameters.
                if (mDicCommUpdate.ContainsKey(EDataType.Plan))
                {
                    dbCmd = mDicCommUpdate[EDataType.Plan];

                }
                else
                {
                    List<SqlWhere> lstWhere = new List<SqlWhere>();
                    var where = DalFactory.EditorDB.Plan.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L);
                    lstWhere.Add(where);

                    string[] column = new[] { "OnlineStatus" };
                    dbCmd = DalFactory.EditorDB.Plan.GetUpdateCommand(aConn, lstWhere, column);

                    mDicCommUpdate[EDataType.Plan] = dbCmd;
                }

                DalFactory.EditorDB.Plan.SetParameter(dbCmd, "ID", aModel.ID);
                DalFactory.EditorDB.Plan.SetParameter(dbCmd, "OnlineStatus", aModel.OnlineStatus);
                // The affected-row count is not checked, so an ID missing from the database is
                // treated as saved.
                DalFactory.EditorDB.Plan.ExecuteNonQuery(dbCmd);

                // Recording the plan is what lets its groups and other child rows pass the parent
                // check.
                mParentPlan[aModel.ID] = aModel;

                SaveDataCallback(mCurrentCount, mTotalCount, EDataType.Plan);
                return true;
            }
            catch (Exception ex)
            {
                // Returning false makes the consumer stop and roll back the whole transaction.
                Log.Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 组织数据
        /// </summary>
        void SavePlanParsing(MPlan aModel, DownloadQualityPackage aData)
        {
            // Maps package items by their Column name. Columns other than ID and OnlineStatus are
            // ignored.
            try
            {
                foreach (var item in aData.Package)
                {
                    switch (item.Column)
                    {

                        case "ID":
                            aModel.ID = item.Data.ToLong();
                            break;
                        case "OnlineStatus":
                            {
                                EOnlineStatus val;

                                // If the helper does not recognise the status text, OnlineStatus
                                // keeps the model's default.
                                if (_Helper.GetOnlineStatus(EDataType.Plan, item.Data, out val))
                                {
                                    aModel.OnlineStatus = val;
                                }

                            }
                            break;
                        default:
                            break;
                    }
                }



            }
            catch (Exception ex)
            {
                // A parsing exception is only logged, so the caller goes on with a partly filled
                // model.
                Log.Print.Error(ex);
            }
        }



        /// <summary>
        /// 保存推广组
        /// </summary>
        bool SaveGroup(DownloadQualityPackage aData, DbConnection aConn)
        {
            try
            {
                MGroup aModel = new MGroup();

                // Parsing fills PlanID, ID and OnlineStatus.
                this.SaveGroupParsing(aModel, aData);

                // A group whose plan was not saved in this run is skipped but reported as success:
                // no update, no callback, and no entry in mParentGroup, so its keywords, ideas and
                // crown styles are skipped as well.
                if (!mParentPlan.ContainsKey(aModel.PlanID))
                {
                    return true;
                }

                DbCommand dbCmd = null;
                // Same command caching as SavePlan: one update of OnlineStatus by ID, created once
                // and reused.
                if (mDicCommUpdate.ContainsKey(EDataType.Group))
                {
                    dbCmd = mDicCommUpdate[EDataType.Group];

                }
                else
                {
                    List<SqlWhere> lstWhere = new List<SqlWhere>();
                    var where = DalFactory.EditorDB.Group.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L);
                    lstWhere.Add(where);

                    string[] column = new[] { "OnlineStatus" };
                    dbCmd = DalFactory.EditorDB.Group.GetUpdateCommand(aConn, lstWhere, column);

                    mDicCommUpdate[EDataType.Group] = dbCmd;
                }

                DalFactory.EditorDB.Group.SetParameter(dbCmd, "ID", aModel.ID);
                // The status is written as its integer value.
                DalFactory.EditorDB.Group.SetParameter(dbCmd, "OnlineStatus", (int)aModel.OnlineStatus);
                DalFactory.EditorDB.Group.ExecuteNonQuery(dbCmd);

                // Recording the group lets its child rows pass the GroupID check.
                mParentGroup[aModel.ID] = aModel;

                // The callback runs only for rows actually updated, so the current count it
                // receives can run ahead of the updates made when rows are skipped.
                SaveDataCallback(mCurrentCount, mTotalCount, EDataType.Group);
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }

        }
        /// <summary>
        /// 组织数据
        /// </summary>
        void SaveGroupParsing(MGroup aModel, DownloadQualityPackage aData)
        {
            try
            {
                // Reads PlanID, ID and OnlineStatus, ignoring every other column.
                foreach (var item in aData.Package)
                {
                    switch (item.Column)
                    {
                        case "PlanID":
                            aModel.PlanID = item.Data.ToLong();
                            break;

                        case "ID":
                            aModel.ID = item.Data.ToLong();
                            break;
                        case "OnlineStatus":
                            {
                                EOnlineStatus val;

                                if (_Helper.GetOnlineStatus(EDataType.Group, item.Data, out val))
                                {
                                    aModel.OnlineStatus = val;
                                }

                            }
                            break;
                        default:
                            break;
                    }
                }



            }
            catch (Exception ex)
            {
                // As with plans, parse errors are logged and the partial model is used.
                Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 保存关键词
        /// </summary>
        bool SaveKeyword(DownloadQualityPackage aData, DbConnection aConn)
        {
            try
            {

                MKeyword aModel = new MKeyword();

                // Parsing fills PlanID, GroupID, ID, status and both quality values.
                this.SaveKeywordParsing(aModel, aData);

                // Both parents are checked separately, by plan ID and by group ID; the code does
                // not check that the group belongs to that plan. A miss returns true without
                // writing.
                if (!mParentPlan.ContainsKey(aModel.PlanID))
                {
                    return true;
                }
                if (!mParentGroup.ContainsKey(aModel.GroupID))
                {
                    return true;
                }

                DbCommand dbCmd = null;
                if (mDicCommUpdate.ContainsKey(EDataType.Keyword))
                {
                    dbCmd = mDicCommUpdate[EDataType.Keyword];

                }
                else
                {
                    // The keyword command updates three columns, OnlineStatus, PCQuality and
                    // MobileQuality, filtered on ID.
                    List<SqlWhere> lstWhere = new List<SqlWhere>();
                    var where = DalFactory.EditorDB.Keyword.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L);
                    lstWhere.Add(where);

                    string[] column = new[] { "OnlineStatus"
                                            ,"PCQuality"
                                            ,"MobileQuality" };
                    dbCmd = DalFactory.EditorDB.Keyword.GetUpdateCommand(aConn, lstWhere, column);

                    mDicCommUpdate[EDataType.Keyword] = dbCmd;
                }

                DalFactory.EditorDB.Keyword.SetParameter(dbCmd, "ID", aModel.ID);
                DalFactory.EditorDB.Keyword.SetParameter(dbCmd, "OnlineStatus", (int)aModel.OnlineStatus);
                // The quality values come straight from the parsed integers. A missing column
                // writes the model's default.
                DalFactory.EditorDB.Keyword.SetParameter(dbCmd, "PCQuality", aModel.PCQuality);
                DalFactory.EditorDB.Keyword.SetParameter(dbCmd, "MobileQuality", aModel.MobileQuality);
                DalFactory.EditorDB.Keyword.ExecuteNonQuery(dbCmd);

                // Keywords are not recorded anywhere, because nothing below them depends on
                // keyword IDs.
                SaveDataCallback(mCurrentCount, mTotalCount, EDataType.Keyword);
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }

        }

        /// <summary>
        /// 组织关键词数据
        /// </summary>
        void SaveKeywordParsing(MKeyword aModel, DownloadQualityPackage aData)
        {

            try
            {
                // Same mapping pattern as the other parsing methods, adding GroupID and the two
                // quality columns.
                foreach (var item in aData.Package)
                {
                    switch (item.Column)
                    {
                        case "PlanID":
                            aModel.PlanID = item.Data.ToLong();
                            break;

                        case "GroupID":
                            aModel.GroupID = item.Data.ToLong();
                            break;

                        case "ID":
                            aModel.ID = item.Data.ToLong();
                            break;

                        case "OnlineStatus":
                            {
                                EOnlineStatus val;

                                if (_Helper.GetOnlineStatus(EDataType.Keyword, item.Data, out val))
                                {
                                    aModel.OnlineStatus = val;
                                }

                            }
                            break;

                        case "PCQuality":
                            // Quality texts are converted with ToInt.
                            aModel.PCQuality = item.Data.ToInt();
                            break;

                        case "MobileQuality":
                            aModel.MobileQuality = item.Data.ToInt();
                            break;
                        default:

                            break;
                    }
                }



            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 保存创意
        /// </summary>
        bool SaveIdea(DownloadQualityPackage aData, DbConnection aConn)
        {
            try
            {

                MIdea aModel = new MIdea();

                // Parsing fills PlanID, GroupID, ID and OnlineStatus.
                this.SaveIdeaParsing(aModel, aData);

                // An idea row is written only when both its plan and its group were saved earlier
                // in this run; otherwise it is skipped as a success.
                if (!mParentPlan.ContainsKey(aModel.PlanID))
                {
                    return true;
                }
                if (!mParentGroup.ContainsKey(aModel.GroupID))
                {
                    return true;
                }

                DbCommand dbCmd = null;
                // One cached update of OnlineStatus by ID for ideas.
                if (mDicCommUpdate.ContainsKey(EDataType.Idea))
                {
                    dbCmd = mDicCommUpdate[EDataType.Idea];

                }
                else
                {
                    List<SqlWhere> lstWhere = new List<SqlWhere>();
                    var where = DalFactory.EditorDB.Idea.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L);
                    lstWhere.Add(where);

                    string[] column = new[] { "OnlineStatus" };
                    dbCmd = DalFactory.EditorDB.Idea.GetUpdateCommand(aConn, lstWhere, column);

                    mDicCommUpdate[EDataType.Idea] = dbCmd;
                }

                DalFactory.EditorDB.Idea.SetParameter(dbCmd, "ID", aModel.ID);
                DalFactory.EditorDB.Idea.SetParameter(dbCmd, "OnlineStatus", (int)aModel.OnlineStatus);
                DalFactory.EditorDB.Idea.ExecuteNonQuery(dbCmd);

                SaveDataCallback(mCurrentCount, mTotalCount, EDataType.Idea);
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }

        }
        /// <summary>
        /// 组织数据
        /// </summary>
        void SaveIdeaParsing(MIdea aModel, DownloadQualityPackage aData)
        {
            try
            {
                // Only PlanID, GroupID, ID and OnlineStatus are taken from the package.
                foreach (var item in aData.Package)
                {
                    switch (item.Column)
                    {
                        case "PlanID":
                            aModel.PlanID = item.Data.ToLong();
                            break;

                        case "GroupID":
                            aModel.GroupID = item.Data.ToLong();
                            break;

                        case "ID":
                            aModel.ID = item.Data.ToLong();
                            break;
                        case "OnlineStatus":
                            {
                                EOnlineStatus val;

                                if (_Helper.GetOnlineStatus(EDataType.Idea, item.Data, out val))
                                {
                                    aModel.OnlineStatus = val;
                                }

                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 保存皇冠样式
        /// </summary>
        bool SaveCrownStyle(DownloadQualityPackage aData, DbConnection aConn)
        {
            try
            {

                MCrownStyle aModel = new MCrownStyle();

                // Parsing fills PlanID, GroupID, ID and OnlineStatus.
                this.SaveCrownStyleParsing(aModel, aData);

                // Crown style rows follow the same parent rule as ideas: both parents must have
                // been saved, or the row is skipped with success.
                if (!mParentPlan.ContainsKey(aModel.PlanID))
                {
                    return true;
                }
                if (!mParentGroup.ContainsKey(aModel.GroupID))
                {
                    return true;
                }

                DbCommand dbCmd = null;
                // One cached update of OnlineStatus by ID for crown styles.
                if (mDicCommUpdate.ContainsKey(EDataType.CrownStyle))
                {
                    dbCmd = mDicCommUpdate[EDataType.CrownStyle];

                }
                else
                {
                    List<SqlWhere> lstWhere = new List<SqlWhere>();
                    var where = DalFactory.EditorDB.CrownStyle.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L);
                    lstWhere.Add(where);

                    string[] column = new[] { "OnlineStatus" };
                    dbCmd = DalFactory.EditorDB.CrownStyle.GetUpdateCommand(aConn, lstWhere, column);

                    mDicCommUpdate[EDataType.CrownStyle] = dbCmd;
                }

                DalFactory.EditorDB.CrownStyle.SetParameter(dbCmd, "ID", aModel.ID);
                DalFactory.EditorDB.CrownStyle.SetParameter(dbCmd, "OnlineStatus", (int)aModel.OnlineStatus);
                DalFactory.EditorDB.CrownStyle.ExecuteNonQuery(dbCmd);

                SaveDataCallback(mCurrentCount, mTotalCount, EDataType.CrownStyle);
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }

        }

        /// <summary>
        /// 组织数据
        /// </summary>
        void SaveCrownStyleParsing(MCrownStyle aModel, DownloadQualityPackage aData)
        {
            try
            {

                // Same four columns as ideas, with status parsed under EDataType.CrownStyle.
                foreach (var item in aData.Package)
                {
                    switch (item.Column)
                    {
                        case "PlanID":
                            aModel.PlanID = item.Data.ToLong();
                            break;

                        case "GroupID":
                            aModel.GroupID = item.Data.ToLong();
                            break;

                        case "ID":
                            aModel.ID = item.Data.ToLong();
                            break;
                        case "OnlineStatus":
                            {
                                EOnlineStatus val;

                                if (_Helper.GetOnlineStatus(EDataType.CrownStyle, item.Data, out val))
                                {
                                    aModel.OnlineStatus = val;
                                }

                            }
                            break;
                        default:
                            break;
                    }
                }


            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 保存移动皇冠样式
        /// </summary>
        bool SaveMCrownStyle(DownloadQualityPackage aData, DbConnection aConn)
        {
            try
            {

                MMCrownStyle aModel = new MMCrownStyle();

                // Parsing fills PlanID, GroupID, ID and OnlineStatus.
                this.SaveMCrownStyleParsing(aModel, aData);

                // Mobile crown style rows need both their plan and their group saved earlier in
                // this run.
                if (!mParentPlan.ContainsKey(aModel.PlanID))
                {
                    return true;
                }
                if (!mParentGroup.ContainsKey(aModel.GroupID))
                {
                    return true;
                }

                DbCommand dbCmd = null;
                // Cached under EDataType.MobileCrownStyle and built through
                // DalFactory.EditorDB.MCrownStyle.
                if (mDicCommUpdate.ContainsKey(EDataType.MobileCrownStyle))
                {
                    dbCmd = mDicCommUpdate[EDataType.MobileCrownStyle];

                }
                else
                {
                    List<SqlWhere> lstWhere = new List<SqlWhere>();
                    var where = DalFactory.EditorDB.MCrownStyle.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L);
                    lstWhere.Add(where);

                    string[] column = new[] { "OnlineStatus" };
                    dbCmd = DalFactory.EditorDB.MCrownStyle.GetUpdateCommand(aConn, lstWhere, column);

                    mDicCommUpdate[EDataType.MobileCrownStyle] = dbCmd;
                }

                DalFactory.EditorDB.MCrownStyle.SetParameter(dbCmd, "ID", aModel.ID);
                DalFactory.EditorDB.MCrownStyle.SetParameter(dbCmd, "OnlineStatus", (int)aModel.OnlineStatus);
                DalFactory.EditorDB.MCrownStyle.ExecuteNonQuery(dbCmd);

                SaveDataCallback(mCurrentCount, mTotalCount, EDataType.MobileCrownStyle);
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 组织数据
        /// </summary>
        void SaveMCrownStyleParsing(MMCrownStyle aModel, DownloadQualityPackage aData)
        {
            try
            {

                // Same four columns, with status parsed under EDataType.MobileCrownStyle.
                foreach (var item in aData.Package)
                {
                    switch (item.Column)
                    {
                        case "PlanID":
                            aModel.PlanID = item.Data.ToLong();
                            break;

                        case "GroupID":
                            aModel.GroupID = item.Data.ToLong();
                            break;

                        case "ID":
                            aModel.ID = item.Data.ToLong();
                            break;
                        case "OnlineStatus":
                            {
                                EOnlineStatus val;

                                if (_Helper.GetOnlineStatus(EDataType.MobileCrownStyle, item.Data, out val))
                                {
                                    aModel.OnlineStatus = val;
                                }

                            }
                            break;
                        default:
                            break;
                    }
                }


            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 检测
        /// </summary>
        public string Check(string aFilePath)
        {
            try
            {
                // An empty path or a nonexistent file fails the check.
                if (string.IsNullOrEmpty(aFilePath) || !File.Exists(aFilePath))
                {

                    return "文件不存在";
                }

                try
                {
                    // The stream is opened and closed at once only to prove the file can be opened
                    // for reading. A lock or permission error is returned with its message.
                    using (var fs = new FileStream(aFilePath, FileMode.Open, FileAccess.Read))
                    {

                    }
                }
                catch (Exception ex)
                {
                    return "文件打开失败:" + ex.Message;
                }

                // The detected encoding replaces the shared mFileEncoding that later counting and
                // reading use.
                mFileEncoding = aFilePath.GetFileType();

                string FirstLineContent = "";
                using (var sr = new StreamReader(aFilePath, mFileEncoding))
                {
                    // Only the first line is read. A file whose first line is empty counts as
                    // empty even if more lines follow.
                    FirstLineContent = sr.ReadLine();
                }

                if (string.IsNullOrEmpty(FirstLineContent))
                {

                    return "文件为空";
                }

                // An empty string means the file passed; Save treats any other value as failure.
                return "";
            }
            catch (Exception ex)
            {

                Log.Print.Error(ex);
                // Unexpected errors return their message, so they also count as failure.
                return ex.Message;
            }

        }
        /// <summary>
        /// 报告信息
        /// </summary>
        void SendReportDetailItem(string aTitle, string aContent = "", string aDesc = ""
            , SolidColorBrush aColor = null)
        {
            try
            {

                // Wraps title, result, description and colour in a report item passed to
                // mCommand.ReportMessage. This method is called from both the producer and the
                // consumer thread.
                DownloadReportDetailItemModel model = new DownloadReportDetailItemModel();
                model.Title = aTitle;
                model.Content = aContent;
                model.Desc = aDesc;
                model.TextColor = aColor;


                mCommand.ReportMessage(model);
            }
            catch (Exception ex)
            {
                // Reporting errors are only logged, so a failed report never aborts the save.
                Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// Logs the exception and ignores the reader argument.
        /// </summary>
        void ReadingExceptionCallback(Exception arg1, IReader arg2)
        {
            Log.Print.Error(arg1);
        }

        void QueueTaskFun()
        {
            // One helper for the task key supplies the connection for every update. The
            // transaction begins before the first Take, so all rows from all files are committed
            // or rolled back together.
            DBHelper helper = new DBHelper(mCommand.Key);
            try
            {
                helper.BeginTransaction();

                try
                {
                    // A cancel seen before the loop sets the result to false and returns. The
                    // finally block still releases the helper and sets mSaveComplate, which is
                    // what Save waits on.
                    if (mCommand.IsCancel)
                    {
                        SendReportDetailItem("保存数据", "失败", "手动取消", Brushes.Red);
                        mSaveResult = false;

                        return;
                    }

                    while (true)
                    {
                        // Cancellation is checked once per package, before Take. A consumer
                        // already blocked in Take wakes only when the producer adds a package or
                        // the marker.
                        if (mCommand.IsCancel)
                        {
                            SendReportDetailItem("保存数据", "失败", "手动取消", Brushes.Red);
                            mSaveResult = false;
                            break;
                        }


                        // Blocks until the producer adds a package or the null marker.
                        var aData = mCsvQueue.Take();
                        if (aData == null)
                        {
                            // The end marker commits only when no file failed to read and the task
                            // was not cancelled.
                            mSaveResult = !mReadFailed && !mCommand.IsCancel;
                            break;
                        }
                        // Counted before dispatch, so rows that are skipped or later fail also
                        // advance the progress count.
                        mCurrentCount++;

                        bool aResult = false;

                        switch (aData.ItemType)
                        {
                            case EDownloadItemType.Plan:
                                //推广计划
                                aResult = SavePlan(aData, helper.Conn);
                                break;
                            case EDownloadItemType.Group:
                                //推广组
                                aResult = SaveGroup(aData, helper.Conn);
                                break;
                            case EDownloadItemType.Idea:
                                //创意
                                aResult = SaveIdea(aData, helper.Conn);
                                break;
                            case EDownloadItemType.Keyword:
                                //关键词
                                aResult = SaveKeyword(aData, helper.Conn);
                                break;
                            case EDownloadItemType.CrownStyle:
                                //皇冠样式
                                aResult = SaveCrownStyle(aData, helper.Conn);
                                break;
                            case EDownloadItemType.MobileCrownStyle:
                                //移动皇冠样式
                                aResult = SaveMCrownStyle(aData, helper.Conn);
                                break;
                            default:
                                // Unknown item types are skipped without counting as a failure.
                                continue;
                        }

                        if (aResult)
                        {
                            // The package's items are cleared once written, before the next row is
                            // taken.
                            aData.Clear();
                            continue;
                        }
                        else
                        {
                            // The first failed row stops the loop and leads to rollback. The
                            // producer stops queuing once mSaveComplate is set in the finally
                            // block.
                            mSaveResult = false;
                            break;
                        }
                    }
                    if (mSaveResult)
                    {
                        // New words are saved on the same connection before the commit, so they
                        // share the transaction with the row updates.
                        NegativeWordFactory.SaveNewWord(mCommand.Key, helper.Conn);

                        helper.Commit();
                    }
                    else
                    {
                        // The rollback path runs for every false result, including cancellation
                        // and read failures, and each of these reports the same database message.
                        // The cache for the key is then reloaded.
                        helper.Rollback();
                        SendReportDetailItem("保存数据", "失败"
                            , "数据库异常,请重新安装最新版软件或联系客服解决"
                            , Brushes.Red);

                        CacheManager.ReloadCache(mCommand.Key);
                    }

                }
                catch (Exception ex)
                {
                    // An exception inside the loop rolls back, reports its message, reloads the
                    // cache and marks the save as failed.
                    helper.Rollback();
                    SendReportDetailItem("保存数据", "失败", ex.Message, Brushes.Red);

                    CacheManager.ReloadCache(mCommand.Key);

                    mSaveResult = false;
                    Log.Print.Error(ex);
                }
            }
            catch (Exception ex)
            {
                // Only exceptions from creating the transaction reach here; they are logged, and
                // mSaveResult keeps its current value.
                Log.Print.Error(ex);
            }
            finally
            {
                // Runs on every exit. Setting mSaveComplate releases Save's wait loop and stops
                // CsvWork from queuing further rows.
                helper.ReleaseWriter();
                this.mSaveComplate = true;
            }
        }
    }
}
