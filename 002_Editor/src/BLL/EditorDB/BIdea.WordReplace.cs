using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.RegularExpressions;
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
    /// 创意 查找替换: the entry around the first commit's IdeaRepeatContext (BIdea, BIdea.WordEditWorkers), as
    /// BPhone.WordReplace: the find text as a pattern with the options of aData.ROpt (as
    /// BSeniorIosDetail's), batches of EditorConfig.TaskCount, one transaction.
    /// </summary>
    public static partial class BIdea
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordReplaceEditModel aData)
        {
            WordReplaceFilterContext context = new WordReplaceFilterContext();
            context.aComm = aComm;
            context.aData = aData;
            context.aKey = aKey;
            context._DBHelper = new DBHelper(aKey);
            context._DBHelper.BeginTransaction();
            context._GridAgent = new GridIndexFactory(aKey);
            context._TreeStatus = new TreeEditStatusFactory(aKey);
            context._EditResult = new AdvEditResult() { TotalCount = aSelectedUuid.Count };
            try
            {
                IdeaRepeatContext task = new IdeaRepeatContext();
                task.Context = context;
                task._NeedRepeat = aData.Coloums.Exists(c => Array.IndexOf(TextColumns, c) >= 0);
                task._UpdateColumns = new List<string> { nameof(MIdea.LocalStatus), nameof(MIdea.Tag), nameof(MIdea.LastUpdateTime) };
                if (task._NeedRepeat)
                {
                    task._UpdateColumns.Add(nameof(MIdea.Repeat));
                }
                task._UpdateColumns.AddRange(aData.Coloums);
                task._ParentDic = new ConcurrentDictionary<long, long>();
                task._PlanTypes = new ConcurrentDictionary<long, EPlanDeviceType>();
                string pattern = Regex.Escape(aData.FindString);
                RegexOptions options = RegexOptions.IgnoreCase;
                switch (aData.ROpt)
                {
                    case EWordReplaceOpt.Normal: options = RegexOptions.None; break;
                    case EWordReplaceOpt.FullWord: pattern = @"\b" + pattern + @"\b"; break;
                    case EWordReplaceOpt.NVFullWord: options = RegexOptions.None; pattern = @"\b" + pattern + @"\b"; break;
                }
                task._Regex = new Regex(pattern, options);
                task._UpdateTime = DateTime.Now;
                task._TaskTotalCount = aSelectedUuid.Count;
                task._TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), task.ProcessTaskRecords);
                if (aComm.IsCancel || !task._TaskResult)
                {
                    context._DBHelper.Rollback();
                    return context._EditResult;
                }
                context._DBHelper.Commit();
                if (aData.NeedBackup)
                {
                    context._GridAgent.Commit();
                }
                context._TreeStatus.Commit();
                context._EditResult.Result = true;
            }
            catch (Exception e)
            {
                context._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
            }
            finally
            {
                context._DBHelper.ReleaseWriter();
            }
            return context._EditResult;
        }
    }
}
