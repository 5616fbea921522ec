/*
 * Copies the contents of a list of groups into a new plan when they are pasted onto a parent node,
 * one content kind at a time. For each group, eleven copy routines run in a fixed order, each
 * given the same command, target and source keys, grid and tree helpers, source parent UUID, new
 * plan IDs, and the group's own UUID and ID. Each step runs on a pool thread but is awaited before
 * the next starts, so no two copies overlap. A shared success flag is checked before each step and
 * cleared by any step that returns false, so one failure skips all later steps and becomes the
 * result.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 分组业务类
    /// </summary>
    public partial class BGroup
    {
        /// <summary>
        /// 按新转换规则 ---粘贴到父节点--处理
        /// </summary>
        public static bool TransResourceNewLogic_ParentIntoPlan(List<MGroup> models, TaskCommand aComm, DBKey aTargetKey, DBKey aSourceKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, 
            long aNewPlanID, long aNewPlanUUID)
        {
            // Every group is copied with the first item's parent UUID as the source group UUID, so
            // the list is expected to share one parent. An empty list makes FirstOrDefault return
            // null, and reading ParentUUID then throws.
            long _SourceGroupUUID = models.FirstOrDefault().ParentUUID;
            // This flag only ever goes from true to false. The lambdas below capture this local,
            // so a false set inside any task is seen by every later task and by the return.
            bool _TaskResult = true;
            foreach (var model in models)
            {
                // Task.Run moves the keyword copy onto a pool thread, and the Wait below blocks
                // until it ends. An exception thrown inside therefore surfaces at the Wait,
                // wrapped in an AggregateException.
                Task aGroupTask = Task.Run(() =>
                {
                    // Skip this step if any earlier step, in this group or a previous one, has
                    // already failed.
                    if (_TaskResult)
                    {
                        if (!BKeyword.ParentPaste_Copy_DiffKey(aComm, aTargetKey, aSourceKey, aGridAgent, aTreeStatus, _SourceGroupUUID,
                            aNewPlanUUID, aNewPlanID, model.UUID, model.ID))
                        {
                            _TaskResult = false;
                        }
                    }
                });
                // Waiting before the idea copy starts keeps the steps strictly serial, so each
                // step sees the flag and data left by the one before it.
                aGroupTask.Wait();
                Task aIdeaTask = Task.Run(() =>
                {
                    if (_TaskResult)
                    {
                        if (!BIdea.ParentPaste_Copy_DiffKey(aComm, aTargetKey, aSourceKey, aGridAgent, aTreeStatus, _SourceGroupUUID,
                            aNewPlanUUID, aNewPlanID, model.UUID, model.ID))
                        {
                            _TaskResult = false;
                        }
                    }
                });
                aIdeaTask.Wait();
                Task aPhoneTask = Task.Run(() =>
                {
                    if (_TaskResult)
                    {
                        if (!BPhone.ParentPaste_Copy_DiffKey(aComm, aTargetKey, aSourceKey, aGridAgent, aTreeStatus, _SourceGroupUUID,
                            aNewPlanUUID, aNewPlanID, model.UUID, model.ID))
                        {
                            _TaskResult = false;
                        }
                    }
                });
                aPhoneTask.Wait();
                Task aWindowTask = Task.Run(() =>
                {
                    if (_TaskResult)
                    {
                        if (!BWindows.ParentPaste_Copy_DiffKey(aComm, aTargetKey, aSourceKey, aGridAgent, aTreeStatus, _SourceGroupUUID,
                             aNewPlanUUID, aNewPlanID, model.UUID, model.ID))
                        {
                            _TaskResult = false;
                        }
                    }
                });
                aWindowTask.Wait();
                Task aGuideTask = Task.Run(() =>
                {
                    if (_TaskResult)
                    {
                        if (!BGuides.ParentPaste_Copy_DiffKey(aComm, aTargetKey, aSourceKey, aGridAgent, aTreeStatus, _SourceGroupUUID,
                            aNewPlanUUID, aNewPlanID, model.UUID, model.ID))
                        {
                            _TaskResult = false;
                        }
                    }
                });
                aGuideTask.Wait();
                Task aListTask = Task.Run(() =>
                {
                    if (_TaskResult)
                    {
                        if (!BLists.ParentPaste_Copy_DiffKey(aComm, aTargetKey, aSourceKey, aGridAgent, aTreeStatus, _SourceGroupUUID,
                            aNewPlanUUID, aNewPlanID, model.UUID, model.ID))
                        {
                            _TaskResult = false;
                        }
                    }
                });
                aListTask.Wait();
                Task aLinkTask = Task.Run(() =>
                {                    
                    if (_TaskResult)
                    {
                        if (!BLinks.ParentPaste_Copy_DiffKey(aComm, aTargetKey, aSourceKey, aGridAgent, aTreeStatus, _SourceGroupUUID,
                            aNewPlanUUID, aNewPlanID, model.UUID, model.ID))
                        {
                            _TaskResult = false;
                        }
                    }
                });
                aLinkTask.Wait();
                // PC and mobile short sublinks are copied by separate routines that take the same
                // arguments.
                Task aPcTask = Task.Run(() =>
                {
                    if (_TaskResult)
                    {
                        if (!BPCShortSublinks.ParentPaste_Copy_DiffKey(aComm, aTargetKey, aSourceKey, aGridAgent, aTreeStatus, _SourceGroupUUID,
                            aNewPlanUUID, aNewPlanID, model.UUID, model.ID))
                        {
                            _TaskResult = false;
                        }
                    }
                });
                aPcTask.Wait();
                Task aMobileTask = Task.Run(() =>
                {
                    if (_TaskResult)
                    {
                        if (!BMobileShortSublinks.ParentPaste_Copy_DiffKey(aComm, aTargetKey, aSourceKey, aGridAgent, aTreeStatus, _SourceGroupUUID,
                            aNewPlanUUID, aNewPlanID, model.UUID, model.ID))
                        {
                            _TaskResult = false;
                        }
                    }
                });
                aMobileTask.Wait();
                Task aShortGuideTask = Task.Run(() =>
                {
                    if (_TaskResult)
                    {
                        if (!BShortGuides.ParentPaste_Copy_DiffKey(aComm, aTargetKey, aSourceKey, aGridAgent, aTreeStatus, _SourceGroupUUID,
                            aNewPlanUUID, aNewPlanID, model.UUID, model.ID))
                        {
                            _TaskResult = false;
                        }
                    }
                });
                aShortGuideTask.Wait();
                Task aSublinkTask = Task.Run(() =>
                {
                    if (_TaskResult)
                    {
                        if (!BSublink.ParentPaste_Copy_DiffKey(aComm, aTargetKey, aSourceKey, aGridAgent, aTreeStatus, _SourceGroupUUID,
                            aNewPlanUUID, aNewPlanID, model.UUID, model.ID))
                        {
                            _TaskResult = false;
                        }
                    }
                });
                // For example, with three groups where the phone copy fails for the second, the
                // flag turns false there. The remaining eight steps of that group and all eleven
                // of the third are skipped.
                aSublinkTask.Wait();             
            }
            // The result is true only when every step for every group returned true. Steps that
            // finished before a failure are not undone here.
            return _TaskResult;

        }



    }
}
