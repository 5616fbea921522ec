/*
 * Starts URL-tracking edits as background tasks. Each entry point records a click through
 * TrackManager, creates an edit command with CommandManager and shows a TaskProgressBar with the
 * key, selected UUIDs, condition template and data type. The worker reads these back by position
 * in the same order. The workers run the keyword or idea tracking call, complete the command with
 * a status text and refresh the main view for the key.
 */
using System;
using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.BLL;
using Editor.BLL.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.TaskQueue;
using Editor.Application.CustomControls.CustomProgressBar;
using Editor.Application.Manager;
using Pro.Common;
using static Pro.Custom.Log.MyLog;
using Editor.DalInterface;

using Privonex.MainSDK;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.MyEnums;


namespace Editor.Application.Command
{
    class TrackURLCommand
    {
        public static void TrackingTrackURL(EDataType eDataType)
        {
            // The click text is a fixed prefix followed by the data type's attached display text,
            // so each data type is recorded separately.
            TrackManager.Click(EModuleCode.编辑器, 179L,
              "设置Url追踪" + eDataType.GetAttachBinderData(),
             "", true);
        }
        /// <summary>
        /// 创建后台任务
        /// </summary>
        internal static void TrackURL(DBKey aKey, List<long> aSelectedUuid, MConditionTemplate aValue, EDataType type)
        {
            TrackingTrackURL(type);
            // If CreateCommand returns null, no dialog is shown and the worker never runs.
            var commned = CommandManager.CreateCommand(aKey, "修改中...", TrackURLFun, ETaskType.Edit);
            if (commned != null)
            {
                TaskProgressBar bar = new TaskProgressBar(commned);
                bar.ShowDialog(aKey, aSelectedUuid, aValue, type);
            }
        }

        /// <summary>
        /// 后台任务线程
        /// </summary>
        private static void TrackURLFun(TaskCommand aCommd, object[] aParams)
        {
            try
            {
                // A command cancelled before it starts completes with the cancel status and does
                // no work.
                if (aCommd.IsCancel)
                {
                    aCommd.Complate(null, null, "取消");
                    return;
                }
                DBKey key = aParams[0] as DBKey;
                List<long> aSelectedUuid = aParams[1] as List<long>;
                MConditionTemplate aValue = aParams[2] as MConditionTemplate;
                // The unboxing cast throws if slot 3 is not an EDataType; the catch then completes
                // the command as failed.
                EDataType type = (EDataType)aParams[3];

                AdvEditResult aEditStatus = new AdvEditResult();
                // Only Keyword runs the tracking call. For any other type aEditStatus stays a new
                // AdvEditResult, and its Result alone decides which completion is reported.
                if (type == EDataType.Keyword)
                {
                    aEditStatus = BKeyword.TrackURL(aCommd, key, aSelectedUuid, aValue);
                }

                if (aEditStatus.Result)
                {
                    aCommd.Complate(true, null, "完成");
                    // The result check runs only on success, after the command is marked complete.
                    CheckManager.AdvEditResultCheck(aEditStatus);
                }
                else
                {
                    aCommd.Complate(true, null, "失败");
                }

                // The view refreshes after both success and failure, but not after an exception.
                MainManager.ToDisplayCenter(key);
            }
            catch (Exception ex)
            {
                aCommd.Complate(null, null, "失败");
                Log.Print.Error("TrackURLFun", ex);
            }
        }

        internal static void Idea_TrackURL(DBKey aKey, List<long> aSelectedUuid, MConditionTemplate aValue, EDataType type)
        {
            TrackingTrackURL(type);

            // Same flow as TrackURL, except that the worker calls BIdea.
            var commned = CommandManager.CreateCommand(aKey, "修改中...", Idea_TrackURLFun, ETaskType.Edit);
            if (commned != null)
            {
                TaskProgressBar bar = new TaskProgressBar(commned);
                bar.ShowDialog(aKey, aSelectedUuid, aValue, type);
            }
        }

        /// <summary>
        /// 后台任务线程
        /// </summary>
        private static void Idea_TrackURLFun(TaskCommand aCommd, object[] aParams)
        {
            try
            {
                if (aCommd.IsCancel)
                {
                    aCommd.Complate(null, null, "取消");
                    return;
                }
                DBKey key = aParams[0] as DBKey;
                List<long> aSelectedUuid = aParams[1] as List<long>;
                MConditionTemplate aValue = aParams[2] as MConditionTemplate;
                EDataType type = (EDataType)aParams[3];

                AdvEditResult aEditStatus = new AdvEditResult();
                // Runs the idea tracking call whatever the type is, and reports completion
                // without checking the result.
                aEditStatus = BIdea.TrackURL(aCommd, key, aSelectedUuid, aValue);

                aCommd.Complate(true, null, "完成");

                MainManager.ToDisplayCenter(key);
            }
            catch (Exception ex)
            {
                // The log entry carries the same "TrackURLFun" label as the keyword worker.
                aCommd.Complate(null, null, "失败");
                Log.Print.Error("TrackURLFun", ex);
            }
        }
    }
}
