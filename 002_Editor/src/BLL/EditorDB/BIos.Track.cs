using System;
using System.Collections.Generic;
using System.Linq;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// iOS: the entry BatchTrackPara calls (TrackURL, around the tracking worker AdvUpdatePhoneState of
    /// BIos.AdvUpdatePhoneState), the worker's task state, and the row steps it calls that no buildable piece holds
    /// (the checks and RepeatValid stand in BIos.QueriesChecksEdits/.AddRestoreDelete).
    /// </summary>
    public partial class BIos
    {
        private sealed partial class AdvUpdatePhoneState
        {
            public TaskCommand aComm;
            public DBKey aKey;
            public MConditionTemplate aTemplate;
            public DBHelper _DBHelper;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public string[] _UpdateColumns;
            public DateTime _UpdateTime;
            public int _TaskTotalCount;
            public int _TaskCurrentCount;
            public bool _TaskResult;
        }

        /// <summary>
        /// 跟踪地址编辑: the template's tracking address on the selected rows, in batches of TaskCount, in one transaction.
        /// </summary>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            AdvUpdatePhoneState task = new AdvUpdatePhoneState();
            task.aComm = aComm;
            task.aKey = aKey;
            task.aTemplate = aTemplate;
            task._DBHelper = new DBHelper(aKey);
            task._DBHelper.BeginTransaction();
            task._TreeStatus = new TreeEditStatusFactory(aKey);
            task._EditResult = new AdvEditResult() { TotalCount = UUIDs.Count };
            try
            {
                task._UpdateColumns = new List<string>(aTemplate.URLModel.Coloums ?? new List<string>()) { nameof(MIos.LocalStatus), nameof(MIos.Tag), nameof(MIos.LastUpdateTime) }.ToArray();
                task._UpdateTime = DateTime.Now;
                task._TaskTotalCount = UUIDs.Count;
                task._TaskResult = true;
                foreach (List<long> batch in TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount))
                {
                    task.UpdatePhoneByTask(batch);
                }
                if (aComm.IsCancel || !task._TaskResult)
                {
                    task._DBHelper.Rollback();
                    return task._EditResult;
                }
                task._DBHelper.Commit();
                task._TreeStatus.Commit();
                task._EditResult.Result = true;
            }
            catch (Exception e)
            {
                task._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
            }
            finally
            {
                task._DBHelper.ReleaseWriter();
            }
            return task._EditResult;
        }

        /// <summary>
        /// 跟踪地址编辑: the template's address (URLEditHelper) on the download address when the template names it;
        /// an empty address is left as it is. True when it changed.
        /// </summary>
        public static bool URLTrackFun(MIos aModel, MConditionTemplate aTemplate)
        {
            if (!aTemplate.URLModel.Coloums.Contains(nameof(MIos.IosdownloadUrl)) || string.IsNullOrEmpty(aModel.IosdownloadUrl))
            {
                return false;
            }
            URLEditResult edit = URLEditHelper.URLEditHttp(aModel.IosdownloadUrl, aTemplate);
            if (!edit.Result || edit.NewValue == aModel.IosdownloadUrl)
            {
                return false;
            }
            aModel.IosdownloadUrl = edit.NewValue;
            return true;
        }
    }
}
