/*
 * Runs keyword URL-tracking edits as tasks shown in a progress dialog. Each entry method first
 * records a click for the chosen data type. It then asks CommandManager for a command bound to
 * DoTrackURL or DoForceTrackURL. The dbKey, entity IDs, template and type travel as a four-slot
 * array that the worker unpacks by position. Workers end the task through Complate with a status
 * message and refresh the display for the same dbKey. Exceptions end the task and are logged.
 */
using System;
using System.Collections.Generic;
using Editor.Application.CustomControls.CustomProgressBar;
using Editor.Application.Manager;
using Editor.BLL.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.MyEnums;
using Pro.Common;
using AppFramework = Pro.Custom.Log.MyLog;

namespace TaskTracking
{
    internal class EditTaskLauncher
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TrackDataTypeClick(EDataType type)
        {
            // Logs a click under module code 201 and item 179, labelled with a resource string
            // followed by the type's attached binder data.
            TrackManager.Click((EModuleCode)201, 179, StringResources.Tjv9MHrKN2(49528) + type.GetAttachBinderData(), "", true);
        }

        /// <summary>
        /// 添加链接跳转
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void StartTrackUrlTask(DBKey dbKey, List<long> entityIDs, MConditionTemplate item, EDataType type)
        {
            TrackDataTypeClick(type);
            // A null command means nothing runs and no dialog opens.
            TaskCommand taskCommand = CommandManager.CreateCommand(dbKey, StringResources.Tjv9MHrKN2(17774), DoTrackURL, ETaskType.Edit, true);
            if (taskCommand != null)
            {
                TaskProgressBar progressBar = new TaskProgressBar(taskCommand, true, false, false);
                // The slot order must match the indexes the worker reads: 0 dbKey, 1 entityIDs, 2
                // item, 3 type.
                progressBar.ShowDialog(new object[] { dbKey, entityIDs, item, type });
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void DoTrackURL(TaskCommand task, object[] args)
        {
            try
            {
                // A cancelled task finishes with a null first argument and returns before any
                // argument is read.
                if (task.IsCancel) { task.Complate(null, null, StringResources.Tjv9MHrKN2(28424), 0); return; }
                DBKey dbKey = args[0] as DBKey;
                List<long> entityIDs = args[1] as List<long>;
                MConditionTemplate item = args[2] as MConditionTemplate;
                // The unboxing cast throws if slot 3 is not an EDataType, and the catch below then
                // ends the task.
                EDataType type = (EDataType)args[3];
                var addResult = new AdvEditResult();
                // For any type other than Keyword no edit runs, and the freshly constructed result
                // decides the branch below.
                if (type == EDataType.Keyword)
                {
                    addResult = BKeyword.TrackURL(task, dbKey, entityIDs, item);
                }
                if (addResult.Result)
                {
                    task.Complate(true, null, StringResources.Tjv9MHrKN2(17708), 0);
                    // Only a successful result is passed on to CheckManager.
                    CheckManager.AdvEditResultCheck(addResult);
                }
                else
                {
                    task.Complate(true, null, StringResources.Tjv9MHrKN2(29016), 0);
                }
                // Runs after either handled outcome, but not after cancellation or an exception.
                MainManager.ToDisplayCenter(dbKey);
            }
            catch (Exception ex)
            {
                // As with cancellation, the first argument is null here, unlike the true passed
                // after a handled outcome.
                task.Complate(null, null, StringResources.Tjv9MHrKN2(29016), 0);
                AppFramework.Log.Print.Error(StringResources.Tjv9MHrKN2(49546), ex);
            }
        }

        /// <summary>
        /// 强制添加链接跳转
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void StartTrackUrlSilentTask(DBKey dbKey, List<long> entityIDs, MConditionTemplate item, EDataType type)
        {
            TrackDataTypeClick(type);
            // Differs from StartTrackUrlTask only in the worker it binds.
            TaskCommand taskCommand = CommandManager.CreateCommand(dbKey, StringResources.Tjv9MHrKN2(17774), DoForceTrackURL, ETaskType.Edit, true);
            if (taskCommand != null)
            {
                TaskProgressBar progressBar = new TaskProgressBar(taskCommand, true, false, false);
                progressBar.ShowDialog(new object[] { dbKey, entityIDs, item, type });
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void DoForceTrackURL(TaskCommand task, object[] args)
        {
            try
            {
                if (task.IsCancel) { task.Complate(null, null, StringResources.Tjv9MHrKN2(28424), 0); return; }
                DBKey dbKey = args[0] as DBKey;
                List<long> entityIDs = args[1] as List<long>;
                MConditionTemplate item = args[2] as MConditionTemplate;
                EDataType type = (EDataType)args[3];
                var addResult = new AdvEditResult();
                // TrackURL runs whatever the type is. Its result is neither checked nor passed to
                // CheckManager, and the task is always reported with the success message.
                addResult = BKeyword.TrackURL(task, dbKey, entityIDs, item);
                task.Complate(true, null, StringResources.Tjv9MHrKN2(17708), 0);
                MainManager.ToDisplayCenter(dbKey);
            }
            catch (Exception ex)
            {
                task.Complate(null, null, StringResources.Tjv9MHrKN2(29016), 0);
                AppFramework.Log.Print.Error(StringResources.Tjv9MHrKN2(49546), ex);
            }
        }
    }
}
