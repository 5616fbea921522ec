/*
 * Records uploaded project data in a local IBoxDB store through a single background writer thread.
 * The constructor opens the store for the given key and starts the thread, which drains a blocking
 * queue and writes each queued item with ReplaceData. AddTask enqueues items, and EndAddTask
 * enqueues a null marker that stops the writer. CloseDB, ClearDB, GetCount and GetList work on the
 * same store directly, outside the queue.
 */
using App.Logging;
using Editor.BLL.IBoxDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Upload;
using Editor.Domain.Config;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 记录上传成功的工程文件数据
    /// </summary>
    public class UploadSuccessToIBoxDBHelper
    {
        /// <summary>
        /// Key whose Key value opens the store and also selects which files ClearDB deletes.
        /// </summary>
        DBKey mDBKey;
        IBoxDBHelper mDBHelper;
        /// <summary>
        /// Unbounded queue shared between the callers of AddTask and the writer thread; a null
        /// entry means no more items.
        /// </summary>
        BlockingCollection<UploadSaveIBoxDBItem> mQueueList;
        Thread mThread;

        public UploadSuccessToIBoxDBHelper(DBKey aKey)
        {
            mDBKey = aKey;
            // The key string is converted to a long to open the store.
            mDBHelper = new IBoxDBHelper(MyConvert.ToLong(mDBKey.Key));
            mQueueList = new BlockingCollection<UploadSaveIBoxDBItem>();
            // On a new instance mThread is always null, so every constructor starts exactly one
            // writer thread.
            if (mThread == null)
            {
                mThread = new Thread(ActionWrite);
                // A background thread does not keep the process alive if the null marker never
                // arrives.
                mThread.IsBackground = true;
                mThread.Start();
            }
        }

        private void ActionWrite()
        {
            try
            {
                while (true)
                {
                    // Take blocks until an item is queued, so the loop waits without polling.
                    UploadSaveIBoxDBItem item = mQueueList.Take();
                    // The null marker from EndAddTask ends the loop; items added after it stay in
                    // the queue and are never written.
                    if (item == null)
                    {
                        break;
                    }
                    // ReplaceData writes each item, keyed by the aUuid value from AddTask.
                    mDBHelper.ReplaceData(item);
                }
            }
            catch (Exception ex)
            {
                // Any write error is logged and ends the thread, so no later items are written.
                LogContext.GetLogger().Print.Error("写入待上传的IBoxDB时出错", ex);
            }
        }

        /// <summary>
        /// 增加任务
        /// </summary>
        /// <param name="aUploadType"></param>
        /// <param name="aTag"></param>
        /// <param name="aUuid"></param>
        /// <param name="aID"></param>
        /// <param name="aPlanUuid"></param>
        /// <param name="aPlanID"></param>
        /// <param name="aGroupUuid"></param>
        /// <param name="aGroupID"></param>
        public void AddTask(EUploadDataType aUploadType, ETagType aTag, long aUuid, long aID, long aPlanUuid, long aPlanID, long aGroupUuid = -1, long aGroupID = -1)
        {
            try
            {
                UploadSaveIBoxDBItem item = new UploadSaveIBoxDBItem();
                // aUuid becomes the item's DbIndex; both enums are stored as ints.
                item.DbIndex = aUuid;
                item.UploadDataType = (int)aUploadType;
                item.TagType = (int)aTag;
                item.ID = aID;
                item.PlanUUID = aPlanUuid;
                item.PlanID = aPlanID;
                // Group fields keep -1 when the caller passes no group.
                item.GroupUUID = aGroupUuid;
                item.GroupID = aGroupID;
                mQueueList.Add(item);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("增加任务出错", ex);
            }
        }

        /// <summary>
        /// 结束增加任务
        /// </summary>
        public void EndAddTask()
        {
            try
            {
                // Queued after all earlier items, so the writer handles those before it stops.
                mQueueList.Add(null);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("结束增加任务出错", ex);
            }
        }

        /// <summary>
        /// 清理iBoxDB
        /// </summary>
        public void ClearDB()
        {
            try
            {
                if (mDBKey == null)
                {
                    return;
                }
                // The store is closed before its files are removed.
                mDBHelper.CloseDB();
                //清理保留的数据
                string xPath = EditorConfig.IBoxDBUploadPath;
                if (!Directory.Exists(xPath))
                {
                    return;
                }
                DirectoryInfo xInfo = new DirectoryInfo(xPath);
                // For a key of 42 the pattern is "down_*_42_*", matched only in the top directory.
                string xName = "down_*_" + mDBKey.Key + "_*";
                FileInfo[] xFiles = xInfo.GetFiles(xName, SearchOption.TopDirectoryOnly);
                if (xFiles == null || xFiles.Length == 0)
                {
                    return;
                }
                foreach (var xFile in xFiles)
                {
                    xFile.Delete();
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("结束IBoxDB", ex);
            }
        }

        /// <summary>
        /// 关闭数据库
        /// </summary>
        public void CloseDB()
        {
            try
            {
                if (mDBHelper == null)
                {
                    return;
                }
                mDBHelper.CloseDB();
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("结束IBoxDB", ex);
            }
        }

        public int GetCount()
        {
            try
            {
                // The count from the store is narrowed to int; 0 is returned on error.
                return MyConvert.ToInt(mDBHelper.GetCount());
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("获取Db的个数出错", ex);
                return 0;
            }
        }

        /// <summary>
        /// 获取待上传的结果
        /// </summary>
        /// <param name="aType"></param>
        /// <returns></returns>
        public List<UploadSaveIBoxDBItem> GetList(EUploadDataType aType)
        {
            try
            {
                return mDBHelper.Select<UploadSaveIBoxDBItem>(aType);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("获取待上传的结果出错", ex);
                // Returns null rather than an empty list on failure, so callers can tell an error
                // apart from no results.
                return null;
            }
        }

    }
}
