/*
 * Runs a keyword price query as a progress-bar task. StartRankCheck records a tracking click, asks
 * CommandManager for a TaskCommand whose worker is RunRankCheck, and shows a TaskProgressBar with
 * the key, UUID list and query type. RunRankCheck turns the UUIDs into IDs and fills the static
 * QueryActuality.IDResultPriceDit through QuerPrice. It then writes those results back through
 * EditRank and shows them in a RankResultTips window. The dictionary is shared static state, so it
 * is cleared before each query and again after the results are shown.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using AppLogging;
using Editor.Application.CustomControls.CustomProgressBar;
using Editor.Application.Manager;
using Editor.Application.CheckRankWin;
using Editor.BLL.CheckRank;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Privonex.MainSDK.V2.MyEnums;
using Pro.Common;
using Pro.ExControls.Windows;

namespace RankCheckCommands
{
    internal class RankCheckTasks
    {
        public static void ReportClick()
        {
            EditorTrackingManager.Click(EModuleCode.API, 181L, "" + EDataType.Keyword.GetAttachBinderData(), "", true);
        }

        /// <summary>
        /// 查询首选价
        /// </summary>
        /// <param name="dBkey"></param>
        /// <param name="DataUUIDList"></param>
        /// <param name="queryType"></param>
        public static void StartRankCheck(DBKey dBkey, List<long> DataUUIDList, EQueryType queryType)
        {
            // The click is recorded before the command is created, so it is counted even when no
            // task starts.
            ReportClick();
            TaskCommand commandData = CommandManager.CreateCommand(dBkey, "", new TaskCommand.WorkEventHandler(RunRankCheck), ETaskType.Edit);
            // When CreateCommand returns null, no dialog is shown and RunRankCheck never runs.
            if (commandData != null)
            {
                TaskProgressBar taskProBar = new TaskProgressBar(commandData, true);
                taskProBar.ShowDialog(dBkey, DataUUIDList, queryType);
            }
        }

        /// <summary>
        /// 执行 查询首选价
        /// </summary>
        /// <param name="Command"></param>
        /// <param name="args"></param>
        public static void RunRankCheck(TaskCommand Command, object[] args)
        {
            try
            {
                // Only the first two task arguments are read here, as the DBKey and the UUID list;
                // the worker always applies EQueryType.QueryPrice.
                var dBkey = args[0] as DBKey;
                var Uuidlist = args[1] as List<long>;
                List<long> idList = QueryActuality.GetIDByUUID(dBkey, Uuidlist);
                // An empty ID list ends the task as failed before any query is made.
                if (idList.Count <= 0)
                {
                    Command.Complate(false, null, "提示_无可处理数据", 0);
                    InvokeHelper.Invoke(null, new Action(() => MessageDialog.Show("", "")), DispatcherPriority.Normal);
                    return;
                }
                // Clearing first keeps results from an earlier run out of this query's dictionary.
                QueryActuality.ClearDictionary();
                if (!QueryActuality.QuerPrice(Command, dBkey, idList))
                {
                    InvokeHelper.Invoke(null, new Action(() => MessageDialog.Show("", "")), DispatcherPriority.Normal);
                    return;
                }
                // Cancellation is checked only once QuerPrice has returned.
                if (Command.IsCancel)/////////////////////用户主动取消
                {
                    Command.Complate(false, null, "提示_您取消了", 0);
                    MessageDialog.Show("", "");
                    return;
                }
                // A query that fills no entries ends as "no data" and shows no message dialog.
                if (QueryActuality.IDResultPriceDit.Count <= 0)
                {
                    Command.Complate(false, null, "提示_无可处理数据", 0);
                    return;
                }
                if (EditRank(Command, dBkey))
                {
                    Command.Complate(true, null, "提示_完成任务", 0);
                    // The result window is opened through InvokeHelper at Normal dispatcher
                    // priority and centred on the main window.
                    InvokeHelper.Invoke(null, new Action(() =>
                    {
                        new RankResultTips(QueryActuality.IDResultPriceDit, dBkey, EQueryType.QueryPrice)
                        {
                            Owner = System.Windows.Application.Current.MainWindow,
                            WindowStartupLocation = WindowStartupLocation.CenterOwner
                        }.ShowDialog();
                    }), DispatcherPriority.Normal);
                    QueryActuality.ClearDictionary();
                }
                else
                {
                    Command.Complate(false, null, "提示_您取消了", 0);
                    InvokeHelper.Invoke(null, new Action(() => MessageDialog.Show("", "")), DispatcherPriority.Normal);
                }
            }
            catch (Exception e)
            {
                LoggerHost.Log.Print.Error("", e);
                Command.Complate(false, null, "提示_您取消了", 0);
                InvokeHelper.Invoke(null, new Action(() => MessageDialog.Show("", "")), DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// Applies the dictionary's results through BKeyword._EditRank and refreshes the centre
        /// view. It returns false, after logging, if either call throws, and the caller then ends
        /// the task with the cancel message.
        /// </summary>
        private static bool EditRank(TaskCommand Command, DBKey dBkey)
        {
            try
            {
                BKeyword._EditRank(Command, dBkey, QueryActuality.IDResultPriceDit, EQueryType.QueryPrice);
                MainManager.ToDisplayCenter(dBkey);
                return true;
            }
            catch (Exception e)
            {
                LoggerHost.Log.Print.Error("", e);
                return false;
            }
        }
    }
}
