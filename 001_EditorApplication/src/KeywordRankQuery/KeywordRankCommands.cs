/*
 * Runs a keyword rank query as a task with a modal progress dialog, then saves the ranks and tells
 * the user how it went. StartRankQueryTask logs the click, creates a TaskCommand bound to
 * ExecuteRankQuery, and hands it an argument array through the progress bar's ShowDialog.
 * ExecuteRankQuery unpacks that array by position and runs the query through QueryActuality, which
 * keeps its results in the static dictionary IDResultRankDit. On success it passes that shared
 * dictionary to SaveRankResult, which writes the ranks and refreshes the display. Message boxes
 * and the result window are opened through InvokeHelper.Invoke.
 */
using Editor.Application.CheckRankWin;
using Editor.BLL.CheckRank;
using Editor.BLL.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Common.LookingRank;
using Editor.Domain.CommEnum;
using Privonex.MainSDK.V2.MyEnums;
using Pro.Common;
using Pro.ExControls.Windows;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;

namespace KeywordRankQuery;

internal class KeywordRankCommands
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TrackRankQueryClick()
    {
        // Records a click for the RankQuery module; the label joins a resource string with the
        // binder data attached to EDataType.Keyword.
        global::Editor.BLL.Factory.EditorTrackingManager.Click(EModuleCode.RankQuery, 180L, ResourceStrings.StringTable.GetString(57448) + global::Editor.Domain.Common.EnumExtensions.GetAttachBinderData(EDataType.Keyword), "", true);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StartRankQueryTask(List<MKeywordRank> list, List<long> ids, EQueryType queryType, bool UpdataName)
    {
        try
        {
            TrackRankQueryClick();
            // The extra RankCheckTasks report is made only for automatic estimate queries.
            if (queryType == EQueryType.AutoEstimateQuery)
            {
                RankCheckCommands.RankCheckTasks.ReportClick();
            }
            // The database key comes from the first row, so list must hold at least one item. An
            // empty list throws here, and the catch below logs it.
            TaskCommand taskCommand = global::Editor.Application.Manager.CommandManager.CreateCommand(list[0].DBkey, ResourceStrings.StringTable.GetString(89254), new TaskCommand.WorkEventHandler(ExecuteRankQuery), ETaskType.QueryRank, (bool?)true);
            if (taskCommand == null)
            {
                // If no command could be created, no dialog opens and no error is shown.
                return;
            }
            global::Editor.Application.CustomControls.CustomProgressBar.TaskProgressBar taskProgressBar = new(taskCommand, true, false, false);
            // ExecuteRankQuery reads these entries by index (0 key, 1 list, 3 query type, 4 update
            // flag), so their order must be kept.
            object[] args =
            {
                list[0].DBkey, list, ids, queryType, UpdataName
            };
            taskProgressBar.ShowDialog(args);
        }
        catch (Exception ex)
        {
            AppLogging.LoggerHost.Log.Print.Error(ResourceStrings.StringTable.GetString(89270), ex);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ExecuteRankQuery(TaskCommand task, object[] parms)
    {
        try
        {
            DBKey dBKey = parms[0] as DBKey;
            List<MKeywordRank> list = parms[1] as List<MKeywordRank>;
            // These unboxing casts throw if the array holds other types; the outer catch then
            // completes the task as failed.
            EQueryType queryType = (EQueryType)parms[3];
            bool updataName = (bool)parms[4];
            bool flag = false;
            // Clearing first stops ranks left over from an earlier run from mixing into the shared
            // result dictionary.
            Editor.BLL.CheckRank.QueryActuality.ClearDictionary();
            flag = Editor.BLL.CheckRank.QueryActuality.QueryPriceRank(task, dBKey, list, queryType, updataName);
            // The cancel check comes before saving, so ranks from a cancelled run are never
            // written.
            if (task.IsCancel)
            {
                task.Complate(false, null, ResourceStrings.StringTable.GetString(18742));
                InvokeHelper.Invoke(null, delegate
                {
                    MessageDialog.Show(ResourceStrings.StringTable.GetString(101662), ResourceStrings.StringTable.GetString(252));
                });
                return;
            }
            if (flag)
            {
                flag = SaveRankResult(task, list[0].DBkey, Editor.BLL.CheckRank.QueryActuality.IDResultRankDit, queryType);
            }
            // flag is false here if the query failed or the save failed.
            if (!flag)
            {
                task.Complate(false, null, ResourceStrings.StringTable.GetString(18750));
                InvokeHelper.Invoke(null, delegate
                {
                    MessageDialog.Show(ResourceStrings.StringTable.GetString(101676), ResourceStrings.StringTable.GetString(252));
                });
            }
            else
            {
                task.Complate(true, null, ResourceStrings.StringTable.GetString(35980));
                InvokeHelper.Invoke(null, delegate
                {
                    RankResultTips tips = new(Editor.BLL.CheckRank.QueryActuality.IDResultRankDit, dBKey, queryType)
                    {
                        Owner = System.Windows.Application.Current.MainWindow,
                        WindowStartupLocation = WindowStartupLocation.CenterOwner
                    };
                    tips.ShowDialog();
                });
                Editor.BLL.CheckRank.QueryActuality.ClearDictionary();
            }
        }
        catch (Exception ex)
        {
            // Any exception ends the task as failed and is logged; nothing is rethrown to the
            // caller.
            task.Complate(false, null, ResourceStrings.StringTable.GetString(89298));
            AppLogging.LoggerHost.Log.Print.Error(ResourceStrings.StringTable.GetString(89310), ex);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool SaveRankResult(TaskCommand task, DBKey dbKey, ConcurrentDictionary<long, QueryResult> idResultRankDic, EQueryType queryType)
    {
        try
        {
            bool flag = BKeyword._EditRank(task, dbKey, idResultRankDic, queryType);
            // The display is refreshed whenever _EditRank returns, even if it returned false.
            global::Editor.Application.Manager.MainManager.ToDisplayCenter(dbKey);
            return flag;
        }
        catch (Exception ex)
        {
            AppLogging.LoggerHost.Log.Print.Error(ex);
            // An exception is turned into false, so ExecuteRankQuery shows its failure message.
            return false;
        }
    }
}
