/*
 * Runs three kinds of batch edit on tracking settings as progress-bar tasks: tracking a URL from a
 * condition template, adding tracking parameters and deleting them. Each Start method builds a
 * TaskCommand around a private worker and passes its arguments to TaskProgressBar.ShowDialog, and
 * the worker reads them back by position. Each worker first checks for cancellation, then uses the
 * EDataType to pick the matching business class. It refreshes the main view and completes the
 * command with true, false or null. The two tracking-URL and add-parameter starters record a
 * tracking click first and get their command from CommandManager; the delete starter builds its
 * TaskCommand directly and records no click.
 */
using System;
using System.Collections.Generic;
using AppLogging;
using Editor.Application.CustomControls.CustomProgressBar;
using Editor.Application.Manager;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Privonex.MainSDK.V2.MyEnums;
using Pro.Common;

namespace TrackParaCommands
{
    internal class TrackParaTasks
    {
        /// <summary>
        /// Records tracking event 179, labelled with the data type's bound text, so each starter's
        /// click is counted under the type it acts on.
        /// </summary>
        public static void ReportTrackClick(EDataType dType)
        {
            EditorTrackingManager.Click(EModuleCode.API, 179L, "追踪地址 选中" + dType.GetAttachBinderData(), "", true);
        }

        /// <summary>
        /// 追踪地址 登录任务 不进行判断 
        /// </summary>
        /// <param name="dBkey"></param>
        /// <param name="DataUUIDList"></param>
        /// <param name="conditionTemplate"></param>
        /// <param name="dType"></param>
        internal static void StartTrackUrl(DBKey dBkey, List<long> DataUUIDList, MConditionTemplate conditionTemplate, EDataType dType)
        {
            // Errors while creating the command or showing the dialog are only logged, and the
            // caller gets no error back.
            try
            { 
                ReportTrackClick(dType);
                // A null command from CommandManager means no dialog is shown and ExeTrackURL is
                // not run.
                TaskCommand commandData = CommandManager.CreateCommand(dBkey, "执行_追踪地址", new TaskCommand.WorkEventHandler(ExeTrackURL), ETaskType.Edit);
                if (commandData != null)
                {
                    TaskProgressBar taskProBar = new TaskProgressBar(commandData, true);
                    taskProBar.ShowDialog(dBkey, DataUUIDList, conditionTemplate, dType);
                }
            }
            catch (Exception e)
            {
                LoggerHost.Log.Print.Error("说明_追踪地址", e);
            }
        }

        /// <summary>
        /// 追踪地址 执行
        /// </summary>
        /// <param name="Command"></param>
        /// <param name="args"></param>
        private static void ExeTrackURL(TaskCommand Command, object[] args)
        {
            try
            {
                // A cancel raised before the work starts ends the task with a null status and
                // touches no data.
                if (Command.IsCancel)/////////////////////用户主动取消
                {
                    Command.Complate(null, null, "提示_您取消了", 0);
                    return;
                }
                // The positions match the order used in StartTrackUrl: key, UUID list, condition
                // template, then the boxed EDataType at index 3.
                var dBkey = args[0] as DBKey;
                var Uuidlist = args[1] as List<long>;
                var mConditionTemplate = args[2] as MConditionTemplate;
                // This is an unboxing cast, so anything other than a boxed EDataType throws and is
                // handled by the catch below.
                var eDataType = (EDataType)args[3];
                // A type with no case below keeps this newly built result, and its Result then
                // decides the outcome.
                AdvEditResult advEditResult = new AdvEditResult();
                // Ten data types are handled here, including Sublink, which the add and delete
                // workers below have no case for.
                switch (eDataType)
                {
                    case EDataType.Keyword:
                        advEditResult = BKeyword.TrackURL(Command, dBkey, Uuidlist, mConditionTemplate); //追加
                        break;
                    case EDataType.Idea:
                        advEditResult = BIdea.TrackURL(Command, dBkey, Uuidlist, mConditionTemplate); //追加
                        break;
                    case EDataType.Sublink:
                        advEditResult = BSublink.TrackURL(Command, dBkey, Uuidlist, mConditionTemplate);
                        break;
                    case EDataType.Windows:
                        advEditResult = BWindows.TrackURL(Command, dBkey, Uuidlist, mConditionTemplate);
                        break;
                        case EDataType.Guides:
                        advEditResult = BGuides.TrackURL(Command, dBkey, Uuidlist, mConditionTemplate);
                        break;
                    case EDataType.Lists:
                        advEditResult = BLists.TrackURL(Command, dBkey, Uuidlist, mConditionTemplate);
                        break;
                    case EDataType.Links:
                        advEditResult = BLinks.TrackURL(Command, dBkey, Uuidlist, mConditionTemplate);
                        break;
                    case EDataType.PCShortSublinks:
                        advEditResult = BPCShortSublinks.TrackURL(Command, dBkey, Uuidlist, mConditionTemplate);
                        break;
                    case EDataType.MobileShortSublinks:
                        advEditResult = BMobileShortSublinks.TrackURL(Command, dBkey, Uuidlist, mConditionTemplate);
                        break;
                    case EDataType.ShortGuides:
                        advEditResult = BShortGuides.TrackURL(Command, dBkey, Uuidlist, mConditionTemplate);
                        break;
                }
                // Both branches complete with status true; only a true Result also runs
                // AdvEditResultCheck and may send the extra tracking event.
                if(advEditResult.Result)
                {
                    Command.Complate(true, null, "提示_完成任务", 0);
                    CheckManager.AdvEditResultCheck(advEditResult);
                    // The conversion tracking event is sent only when the template's IsConv
                    // compares equal to true.
                    if (mConditionTemplate.IsConv == true)
                    {
                        EditorTrackingManager.Click(EModuleCodeV2.KnobKeyworker, 2026002L, "点击事件 追踪事件", "", true);
                    }
                }
                else
                    Command.Complate(true, null, "提示_无可处理数据", 0);
                // The centre view is refreshed whether or not any row changed, but only the centre
                // view, unlike the two workers below, which also refresh the tree.
                MainManager.ToDisplayCenter(dBkey);
            }
            catch (Exception e)
            {
                // Any failure, including a bad argument cast, ends the task with a null status and
                // the "no data" message after the error is logged.
                Command.Complate(null, null, "提示_无可处理数据", 0);
                LoggerHost.Log.Print.Error("执行 追踪参数 添加", e);
            }
        }

        #region 追踪参数

        /// <summary>
        /// 添加追踪参数
        /// </summary>
        /// <param name="dBkey"></param>
        /// <param name="DataUUIDList"></param>
        /// <param name="DataType"></param>
        internal static void StartAddTrackPara(DBKey dBkey, List<long> DataUUIDList, EDataType DataType)
        {
            // The click is recorded before the command exists, so it is counted even if
            // CommandManager returns null.
            ReportTrackClick(DataType);
            // This command uses the same title key as the tracking-URL task.
            TaskCommand commandData = CommandManager.CreateCommand(dBkey, "执行_追踪地址", new TaskCommand.WorkEventHandler(ExeAUTrackPara), ETaskType.Edit);
            if (commandData != null)
            {
                TaskProgressBar taskProBar = new TaskProgressBar(commandData, true);
                // The arguments are key, UUID list and data type, so the type sits at index 2 for
                // the worker, not index 3 as in ExeTrackURL.
                taskProBar.ShowDialog(dBkey, DataUUIDList, DataType);
            }
        }


        /// <summary>
        /// 执行 追踪参数 添加
        /// </summary>
        /// <param name="Command"></param>
        /// <param name="args"></param>
        private static void ExeAUTrackPara(TaskCommand Command, object[] args)
        {
            try
            {
                // The cancel check comes before the arguments are read, so a task cancelled early
                // ends with a null status and no edits.
                if (Command.IsCancel)/////////////////////用户主动取消
                {
                    Command.Complate(null, null, "提示_您取消了", 0);
                    return;
                }

                var dBkey = args[0] as DBKey;
                var Uuidlist = args[1] as List<long>;
                var DataType = (EDataType)args[2];
                // Stays false for any type without a case. For example, EDataType.Sublink falls
                // through the switch, and the task ends as false with "no data".
                bool bl = false;
                switch (DataType)
                {
                    case EDataType.Keyword:
                        bl = BKeyword.KeywordAddTrackPara(Command, dBkey, Uuidlist); //追加
                        break;
                    case EDataType.Idea:
                        bl = BIdea.IdeaAddTrackPara(Command, dBkey, Uuidlist); //追加
                        break;
                    case EDataType.Guides:
                        bl = BGuides.AddTrackPara(Command, dBkey, Uuidlist);
                        break;
                    case EDataType.Links:
                        bl = BLinks.AddTrackPara(Command, dBkey, Uuidlist); 
                        break;
                    case EDataType.Lists:
                        bl = BLists.AddTrackPara(Command, dBkey, Uuidlist);
                        break;
                    case EDataType.MobileShortSublinks:
                        bl = BMobileShortSublinks.AddTrackPara(Command, dBkey, Uuidlist);
                        break;
                    case EDataType.PCShortSublinks:
                        bl = BPCShortSublinks.AddTrackPara(Command, dBkey, Uuidlist);
                        break;
                    case EDataType.ShortGuides:
                        bl = BShortGuides.AddTrackPara(Command, dBkey, Uuidlist);
                        break;
                    case EDataType.Windows:
                        bl = BWindows.AddTrackPara(Command, dBkey, Uuidlist);
                        break;
                }
                // Both the centre view and the tree are refreshed before completion, whatever the
                // outcome, so partial changes made before a false return are still shown.
                MainManager.ToDisplayCenter(dBkey);
                MainManager.ToDisplayTree(dBkey);
                // The business call's boolean alone chooses between the "done" and "no data"
                // endings.
                if (bl)
                {
                    Command.Complate(true, null, "提示_完成任务", 0);
                }
                else
                {
                    Command.Complate(false, null, "提示_无可处理数据", 0);
                }

            }
            catch (Exception e)
            {
                // An exception ends the task with a null status, which sets it apart from a normal
                // false result.
                Command.Complate(null, null, "提示_无可处理数据", 0);
                LoggerHost.Log.Print.Error("执行 追踪参数 添加", e);
            }
        }



        /// <summary>
        /// 删除追踪参数
        /// </summary>
        /// <param name="dBkey"></param>
        /// <param name="DataUUIDList"></param>
        /// <param name="DataType"></param>
        public static void StartDelTrackPara(DBKey dBkey, List<long> DataUUIDList, EDataType DataType)
        {
            // Unlike the other two starters, no tracking click is recorded here, and failures
            // while setting up are logged with an empty message.
            try
            {
                // The command is built with its constructor instead of
                // CommandManager.CreateCommand, under its own title.
                TaskCommand commandData = new TaskCommand(dBkey, "删除追加参数", new TaskCommand.WorkEventHandler(ExeDelTrackPara), ETaskType.Edit);
                if (commandData != null)
                {
                    TaskProgressBar taskProBar = new TaskProgressBar(commandData, true);
                    taskProBar.ShowDialog(dBkey, DataUUIDList, DataType);
                }
            }
            catch (Exception e)
            {
                LoggerHost.Log.Print.Error("", e);
            }
        }

        /// <summary>
        /// 执行 追踪参数 删除
        /// </summary>
        /// <param name="Command"></param>
        /// <param name="args"></param>
        private static void ExeDelTrackPara(TaskCommand Command, object[] args)
        {
            try
            {
                // As in the add worker, cancellation is checked only once, before any business
                // call.
                if (Command.IsCancel)/////////////////////用户主动取消
                {
                    Command.Complate(null, null, "提示_您取消了", 0);
                    return;
                }
                var dBkey = args[0] as DBKey;
                var Uuidlist = args[1] as List<long>;
                // The argument layout matches StartDelTrackPara: key, UUID list and boxed
                // EDataType at index 2.
                var DataType = (EDataType)args[2];
                bool bl = false;
                // The cases are the same nine types as the add worker, so Sublink again leaves bl
                // false.
                switch (DataType)
                {
                    case EDataType.Keyword:
                        bl = BKeyword.KeywordDelTrackPara(Command, dBkey, Uuidlist); 
                        break;
                    case EDataType.Idea:
                        bl = BIdea.IdeaDelTrackPara(Command, dBkey, Uuidlist); 
                        break;
                       
                    case EDataType.Guides:
                        bl = BGuides.DelTrackPara(Command, dBkey, Uuidlist); 
                        break;
                    case EDataType.Links:
                        bl = BLinks.DelTrackPara(Command, dBkey, Uuidlist); 
                        break;
                    case EDataType.Lists:
                        bl = BLists.DelTrackPara(Command, dBkey, Uuidlist);
                        break;
                    case EDataType.MobileShortSublinks:
                        bl = BMobileShortSublinks.DelTrackPara(Command, dBkey, Uuidlist);
                        break;
                    case EDataType.PCShortSublinks:
                        bl = BPCShortSublinks.DelTrackPara(Command, dBkey, Uuidlist);
                        break;
                    case EDataType.ShortGuides:
                        bl = BShortGuides.DelTrackPara(Command, dBkey, Uuidlist);
                        break;
                    case EDataType.Windows:
                        bl = BWindows.DelTrackPara(Command, dBkey, Uuidlist);
                        break;
                }
                // The views are refreshed before the command completes, on success and on a false
                // result alike.
                MainManager.ToDisplayCenter(dBkey);
                MainManager.ToDisplayTree(dBkey);

                if (bl)
                {
                    Command.Complate(true, null, "提示_完成任务", 0);
                }
                else
                {
                    Command.Complate(false, null, "提示_无可处理数据", 0);
                }

          }
            catch (Exception e)
            {
                // A thrown exception ends the task with a null status after the views may already
                // have been partly changed, and it is logged under the delete label.
                Command.Complate(null, null, "提示_无可处理数据", 0);
                LoggerHost.Log.Print.Error("执行 追踪参数 删除", e);
            }
        }
        #endregion
    }
}
