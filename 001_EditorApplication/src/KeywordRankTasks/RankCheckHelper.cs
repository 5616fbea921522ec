/*
 * Runs a batch keyword rank check. StartRankCheck records a click, creates a rank task keyed on
 * the first item's DBkey, and shows a modal progress bar with the list. Command_DoWork clears
 * RankApi task state, then starts three background threads: one runs RankApi.DispatchTaskHtml, one
 * saves results, and one queries ranks by ID. The save thread gets DisplayResult and
 * ShowRankResult as callbacks, and ShowRankResult shows the final summary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using Editor.Domain.Common.LookingRank;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.BLL.CheckRank.NewDataTask;
using Editor.Domain.Model.LookingRank;
using Editor.Application.Manager;
using Editor.Application.CheckRankWin;
using System.Threading;
using Editor.Application.CustomControls.CustomProgressBar;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.MyEnums;
using Pro.Common;


namespace KeywordRankTasks
{
    class RankCheckHelper
    {
        /// <summary>
        /// Set to ShowRankResult on every Command_DoWork run, then handed to the save thread inside
        /// saveArgs.
        /// </summary>
        private static RankApi.ShowMsg ShowMsgK;

        /// <summary>
        /// Set to DisplayResult on every Command_DoWork run, then handed to the save thread next to
        /// ShowMsgK.
        /// </summary>
        private static RankApi.Display DisplayK;

        /// <summary>
        /// 记录批量查排名的点击
        /// </summary>
        public static void TrackRankClick()
        {
              TrackManager.Click(EModuleCode.Function, 180, "批量查排名--" + ((EDataType)5).GetAttachBinderData(), "");
        }

        /// <summary>
        /// 批量查排名
        /// </summary>
        /// <param name="list">
        /// list 为查询对象集合
        /// </param>
        public static void StartRankCheck(List<MKeywordRank> list)
        {
            TrackRankClick();
            // The DBkey comes from list[0], so an empty list throws here, after the click has
            // already been tracked.
            TaskCommand command = CommandManager.CreateCommand(list[0].DBkey, "查询相关搜索词的排名", Command_DoWork, ETaskType.Rank, true);
            // If CommandManager returns null, no progress bar is shown and the check never starts.
            if (command != null)
            {
                TaskProgressBar taskProgress = new TaskProgressBar(command, true, false, false);
                taskProgress.ShowDialog(list[0].DBkey, list);
            }
        }
        /// <summary>
        /// 批量查排名 所需方法
        /// </summary>
        /// <param name="tc"></param>
        /// <param name="args"></param>
        static void Command_DoWork(TaskCommand tc, params object[] args)
        {
            // The args are read as a DBKey first and the keyword list second. A wrong type becomes
            // null through the as casts.
            try
            {
                DBKey key = args[0] as DBKey;
                List<MKeywordRank> list = args[1] as List<MKeywordRank>;
                // Clears RankApi task state before any thread starts. ShowRankResult clears it
                // again when the run ends.
                RankApi.TaskClear();
                Thread taskHtml = new Thread(RankApi.DispatchTaskHtml)
                {
                    IsBackground = true
                };
                taskHtml.Start(tc);
                DisplayK = DisplayResult;
                ShowMsgK = ShowRankResult;
                // The save thread gets the task, the key, the number of keywords and both
                // callbacks.
                object[] saveArgs = new object[] { tc, key, list.Count, DisplayK, ShowMsgK };
                object[] rankArgs = new object[] { tc, list, key };
                Thread keywordtask = new Thread(RankApi.KeywordRankSave)
                {
                    IsBackground = true
                };
                keywordtask.Start(saveArgs);
                Thread ranksrapi = new Thread(RankApi.RanksApiByID)
                {
                    IsBackground = true
                };
                ranksrapi.Start(rankArgs);
            }
            catch (Exception ex)
            {
                // Only logs the error. Any thread that already started keeps running.
                MsgManager.Log.Print.Error("批量查排名-", ex);
            }
        }

        /// <summary>
        /// 查排名结束显示结果提示框
        /// </summary>
        /// <param name="successCount">成功个数</param>
        /// <param name="errorRank"></param>
        private static void ShowRankResult(int successCount, System.Collections.Concurrent.ConcurrentDictionary<MKeywordRank, string> errorRank)
        {
            try
            {
                // The summary dialog is built through InvokeHelper on the dispatcher, with the
                // main window as owner.
                InvokeHelper.Invoke(null, delegate()
               {
                   RankResultTips tips = new RankResultTips(successCount, errorRank);
                   tips.Owner = System.Windows.Application.Current.MainWindow;
                   tips.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                   tips.ShowDialog();
               }, DispatcherPriority.Normal);
                Editor.BLL.CheckRank.NewDataTask.RankApi.TaskClear();
            }
            catch (Exception ex)
            {
                MsgManager.Log.Print.Error("批量查排名-查排名结束显示结果提示框", ex);
            }

        }

        /// <summary>
        /// 显示内容
        /// </summary>
        /// <param name="argument"></param>
        private static void DisplayResult(object argument)
        {
            // An argument that is not a DBKey is passed on as null.
            MainManager.ToDisplayCenter(argument as DBKey);
        }
    }
}
