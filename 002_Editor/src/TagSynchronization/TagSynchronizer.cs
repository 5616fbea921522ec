/*
 * Downloads the tag list from the remote tag service for one task command and writes each tag into
 * the local online-tabs table through a replace command. CreateDownloadTsak is the entry point: it
 * checks for cancellation, builds an auth header from the task key, calls getList up to three
 * times and passes the returned list to Save_TagList. Save_TagList converts each item with ToItem
 * and executes the command once per tag. After each tag it passes a running count to the percent
 * callback. Exceptions are logged with logFlag and turned into a false or null result instead of
 * being rethrown.
 */
using System;
using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Privonex.qh360api.Common;
using Privonex.qh360api.Api;
using Privonex.qh360api.Model.MTagInfo;
using Pro.Common;
using Editor.Domain.Common.Download;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalInterface;
using System.Data.Common;
using App.Logging;

namespace TagSynchronization
{
    /// <summary>
    /// 360-标签列表下载任务
    /// </summary>
    internal class TagSynchronizer
    {
        TaskCommand mTaskCommand;
        DownloadSelectInfo mDownloadSelectInfo;
        DbConnection _DBCoreBase;
        TagService client;
        string logFlag = "\r\n" + "<WTagListDownloadTask>--";

        object Sender = MyTools.NewGuid();
        /// <summary>
        /// Count of tags handled so far, which is also the value passed to the percent callback; it
        /// is not reset between calls.
        /// </summary>
        int CompleteCount = 0;


        /// <summary>
        /// 处理percentChanged回调函数
        /// </summary>
        Action<int> mActionPercent;

        /// <summary>
        /// 标签列表下载任务
        /// </summary>
        internal TagSynchronizer(TaskCommand c, DbConnection d, DownloadSelectInfo e, Action<int> j)
        {
          
            try
            {
                // The constructor only stores its arguments, so no connection or service call
                // happens until CreateDownloadTsak runs.
                mTaskCommand = c;
                _DBCoreBase = d;
                mDownloadSelectInfo = e;
                mActionPercent = j;
              
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(logFlag, ex);
            }
        }

        /// <summary>
        /// 创建任务
        /// </summary>
        public bool CreateDownloadTsak()
        {
            Int32 tryCount = 0;
            Boolean isSuccess = false;
            Int32 maxTryCount = 3;
            APIResult<TagsRsp> apiResult = null;
            try
            {
                // A cancelled task returns false before any auth lookup or network call.
                if (mTaskCommand.IsCancel)
                {
                    return false;
                }
                //获取授权
                APIAuthHeader header = AuthHeaderFactory.GetAuthHeaderByID(mTaskCommand.Key.Key);
                // Without an auth header for the task key the method gives up with false and never
                // contacts the service.
                if (header==null)
                {
                    return false;
                }
                client = new TagService(header);
                // The loop stops at the first Succeed; otherwise apiResult keeps the third failed
                // result and the method returns false.
                while (tryCount < maxTryCount)
                {
                    apiResult = client.getList();
                    if (apiResult.status == ResultStatus.Succeed)
                    {
                        break;
                    }
                    tryCount += 1;
                }
                if (apiResult.status == ResultStatus.Succeed)
                {
                    // A successful response with no body or no tag list still counts as success,
                    // since there is nothing to save.
                    if (apiResult != null && apiResult != null && apiResult.body!=null && apiResult.body.tagList!=null)
                    {
                        isSuccess = Save_TagList(mTaskCommand, apiResult.body.tagList);
                    }
                    else
                    {
                        isSuccess = true;
                    }
                }

                return isSuccess;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(logFlag, ex);
                return false;
            }
        }

        /// <summary>
        /// 保存标签
        /// </summary>
        private bool Save_TagList(TaskCommand taskCommand , List<TagItem> data)
        {
            try
            {
                if (data==null || data.Count==0)
                {
                    return true;
                }
                // One command is built once and reused for every row, with its parameters rebound
                // before each execution.
                DbCommand cmd = DalFactory.EditorDB.OnlineTabs.GetReplaceCommand(_DBCoreBase);
              
                MOnlineTabs Item = null;
                foreach (TagItem item in data)
                {
                    // Cancellation or completion is checked before every tag, so a long list can
                    // be stopped partway through with a false result.
                    if (taskCommand.IsCancel || taskCommand.IsComplate)
                    {
                        return false;
                    }
                    Item = ToItem(item);
                    if (Item!=null)
                    {
                        DalFactory.EditorDB.OnlineTabs.SetParameter(cmd, Item);
                        DalFactory.EditorDB.OnlineTabs.ExecuteNonQuery(cmd);
                    }
                    // The count rises even when ToItem returned null. For example, 5 tags with one
                    // failed conversion drive the callback up to 5 while only 4 rows are written.
                    MyTools.CountIncrement(ref CompleteCount);
                    //*********进度
                    if (mActionPercent!=null)
                    {
                        mActionPercent(CompleteCount);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(logFlag, ex);
                return false;
            }
        }

        /// <summary>
        /// to ref model
        /// </summary>
        private MOnlineTabs ToItem(TagItem item)
        {
            try
            {
                MOnlineTabs theRef = new MOnlineTabs();
                // If any of these conversions throws, the error is logged and null is returned, so
                // Save_TagList skips this tag.
                theRef.ID = (long)item.id;
                theRef.Name = item.title;
                theRef.IsImportant = (long)item.is_important;
                return theRef;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(logFlag, ex);
                return null;
            }
        }
    }
}
