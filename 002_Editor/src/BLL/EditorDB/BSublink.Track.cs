using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.BLL.Validate;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 子链: the task state of BSublink.TaskContexts's copy within one account, the checks and address edit its
    /// workers run on each row, and the tracking entry that BatchTrackPara calls, around
    /// BSublink.TaskContexts's UrlTrackUpdateContext (batches of EditorConfig.TaskCount, one transaction).
    /// </summary>
    public partial class BSublink
    {
        private sealed partial class CopyGroupSublinksContext
        {
            public CopyGroupSublinksState TaskState;
            public MGroup _ParentGroup;
        }

        /// <summary>
        /// 同账户复制的任务状态, shared by every batch of one copy.
        /// </summary>
        private sealed class CopyGroupSublinksState
        {
            public TaskCommand aComm;
            public DBKey aKey;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumns;
            public ConcurrentDictionary<long, long> _ParentDic;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// 跟踪地址编辑: the template's address (URLEditHelper) on the sublink's address column
        /// (DescUrl) when the template names it; an empty address is left as it is.
        /// </summary>
        public static bool URLTrackFun(MSublink aSource, MConditionTemplate aTemplate)
        {
            if (!aTemplate.URLModel.Coloums.Contains(nameof(MSublink.DescUrl)) || string.IsNullOrEmpty(aSource.DescUrl))
            {
                return false;
            }
            URLEditResult edit = URLEditHelper.URLEditHttp(aSource.DescUrl, aTemplate);
            if (!edit.Result || edit.NewValue == aSource.DescUrl)
            {
                return false;
            }
            aSource.DescUrl = edit.NewValue;
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            UrlTrackUpdateContext task = new UrlTrackUpdateContext();
            task.aComm = aComm;
            task.aKey = aKey;
            task.aTemplate = aTemplate;
            task._DBHelper = new DBHelper(aKey);
            task._DBHelper.BeginTransaction();
            task._TreeStatus = new TreeEditStatusFactory(aKey);
            task._EditResult = new AdvEditResult() { TotalCount = UUIDs.Count };
            try
            {
                task._UpdateColumns = new List<string>(aTemplate.URLModel.Coloums ?? new List<string>()) { nameof(MSublink.LocalStatus), nameof(MSublink.Tag), nameof(MSublink.LastUpdateTime) };
                task._UpdateTime = DateTime.Now;
                task._TaskTotalCount = UUIDs.Count;
                task._TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), task.UpdateTrackedUrls);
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
    }
}
