using System;
using System.Collections.Generic;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 设置Url追踪: the job that BatchTrackPara calls for this component. The first commit's row worker
    /// (BSeniorNavigationSupremacy.ApplyUrlTemplate, TemplateUpdateTask.ApplyUrlTemplate) does each batch; this entry creates it with
    /// the state it reads, runs it over the UUIDs in batches of EditorConfig.TaskCount in one
    /// transaction and commits the tree status after it.
    /// </summary>
    public partial class BSeniorNavigationSupremacy
    {
        private sealed partial class TemplateUpdateTask
        {
            internal TaskCommand aComm;
            internal DBKey aKey;
            internal MConditionTemplate aTemplate;
            internal DBHelper _DBHelper;
            internal TreeEditStatusFactory _TreeStatus;
            internal AdvEditResult _EditResult;
            internal bool _TaskResult;
            internal List<string> _UpdateColumns;
            internal DateTime _UpdateTime;
            internal int _TaskCurrentCount;
            internal int _TaskTotalCount;
        }

        /// <summary>
        /// Track编辑操作
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            TemplateUpdateTask _Task = new TemplateUpdateTask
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
            _Task._EditResult.TotalCount = UUIDs.Count;
            _Task._DBHelper.BeginTransaction();
            try
            {
                foreach (List<long> _Part in TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount))
                {
                    _Task.ApplyUrlTemplate(_Part);
                }
                // a cancel or a failed batch keeps none of the run's edits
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
