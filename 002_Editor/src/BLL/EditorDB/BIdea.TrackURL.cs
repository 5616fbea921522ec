using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 创意 设置Url追踪: the entry that BatchTrackPara calls; the rows are edited by BIdea.CopyTemplateWorkers's
    /// TemplateUpdateTask, in batches of EditorConfig.TaskCount, in one transaction.
    /// </summary>
    public static partial class BIdea
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            TemplateUpdateTask task = new TemplateUpdateTask();
            task.aComm = aComm;
            task.aKey = aKey;
            task.aTemplate = aTemplate;
            task._DBHelper = new DBHelper(aKey);
            task._DBHelper.BeginTransaction();
            task._TreeStatus = new TreeEditStatusFactory(aKey);
            task._EditResult = new AdvEditResult() { TotalCount = UUIDs.Count };
            try
            {
                task._UpdateColumns = new List<string>(aTemplate.URLModel.Coloums ?? new List<string>()) { nameof(MIdea.LocalStatus), nameof(MIdea.Tag), nameof(MIdea.LastUpdateTime) };
                task._PlanTypes = new ConcurrentDictionary<long, EPlanDeviceType>();
                task._UpdateTime = DateTime.Now;
                task._TaskTotalCount = UUIDs.Count;
                task._TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), task.ExecuteUpdate);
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
