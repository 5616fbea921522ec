using System;
using System.Collections.Generic;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 设置Url追踪: the entry that BatchTrackPara calls for this component around the first commit's
    /// worker AsyncSkipCampaign (BSeniorSubChain.AsyncSkipCampaign), with the task state that it reads and no piece
    /// declares (declared once, as it reads it); each row's edit is .WordCommonTrackUrl's URLEditFun (.WordCommonTrackUrl's own TrackURL,
    /// written for columns and a data access the model lacks: UpdateUser, DaoFactory ..., stays guarded).
    /// </summary>
    public partial class BSeniorSubChain
    {
        private TaskCommand aComm;
        private DBKey aKey;
        private MConditionTemplate aTemplate;
        private DBHelper _DBHelper;
        private TreeEditStatusFactory _TreeStatus;
        private AdvEditResult _EditResult;
        private bool _TaskResult;
        private List<string> _UpdateColumns;
        private DateTime _UpdateTime;
        private int _TaskCurrentCount;
        private int _TaskTotalCount;

        /// <summary>
        /// Track编辑操作: AsyncSkipCampaign over the UUIDs in batches of EditorConfig.TaskCount, in one
        /// transaction.
        /// </summary>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            BSeniorSubChain _Task = new BSeniorSubChain
            {
                aComm = aComm,
                aKey = aKey,
                aTemplate = aTemplate,
                _DBHelper = new DBHelper(aKey),
                _TreeStatus = new TreeEditStatusFactory(aKey),
                _EditResult = new AdvEditResult(),
                _TaskResult = true,
                _UpdateColumns = new List<string> { "Tag", "LocalStatus", "LastUpdateTime" },
                _UpdateTime = DateTime.Now,
                _TaskTotalCount = UUIDs.Count
            };
            if (aTemplate.URLModel.Coloums != null)
            {
                _Task._UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
            }
            _Task._DBHelper.BeginTransaction();
            try
            {
                foreach (List<long> _Part in TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount))
                {
                    _Task.AsyncSkipCampaign(_Part);
                }
                if (aComm.IsCancel || !_Task._TaskResult)
                {
                    _Task._DBHelper.Rollback();
                    _Task._EditResult.Result = false;
                    return _Task._EditResult;
                }
                _Task._DBHelper.Commit();
                _Task._TreeStatus.Commit();
                _Task._EditResult.Result = true;
                return _Task._EditResult;
            }
            catch (Exception ex)
            {
                _Task._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _Task._EditResult.Result = false;
                return _Task._EditResult;
            }
            finally
            {
                _Task._DBHelper.ReleaseWriter();
            }
        }

    }
}
