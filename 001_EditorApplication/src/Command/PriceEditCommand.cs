/*
 * Runs bulk bid-price edits for plans, groups and keywords as background tasks that show a
 * progress dialog. Each Start method creates a task command bound to one worker, and opens a
 * TaskProgressBar dialog with the database key, the id list and the edit model. The worker reads
 * those three values back from its args array in that order. It then calls the matching
 * business-layer edit, refreshes the center and tree views, and completes the command. The command
 * finishes with true on success, false on failure, and null when cancelled or when an exception is
 * thrown.
 */
using System;
using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Application.CustomControls.CustomProgressBar;
using Editor.Application.Manager;
using AppLogging;
using Editor.BLL.EditorDB;

namespace Editor.Application.Command
{
    public class PriceEditCommand
    {
        /// <summary>
        /// 计划批量修改调价幅度
        /// </summary>
        /// <param name="db"></param>
        /// <param name="id"></param>
        /// <param name="model"></param>
        internal static void StartPriceEdit(DBKey db, List<long> id, PriceEditModel model)
        {
            // A null command means no task was created, so no dialog is shown and nothing is
            // edited.
            TaskCommand _task = CommandManager.CreateCommand(db, "正在批量修改...", TaskCommandWork, ETaskType.None, true);
            if (_task != null)
            {
                TaskProgressBar _pro = new TaskProgressBar(_task, true, false, false);
                // The worker casts args[0], args[1] and args[2] to DBKey, List<long> and
                // PriceEditModel, so the argument order here must match.
                _pro.ShowDialog(db, id, model);
            }
        }
        /// <summary>
        /// 计划批量修改调价幅度
        /// </summary>
        /// <param name="command"></param>
        /// <param name="args"></param>
        private static void TaskCommandWork(TaskCommand command, object[] args)
        {
            try
            {
                // A cancel seen before any work starts completes with a null result and the cancel
                // message, without touching the database.
                if (command.IsCancel)
                {
                    command.Complate(null, null, "批量修改已取消", 0);
                }
                else
                {
                    // The as casts give null instead of throwing when an argument has another
                    // type, so such problems only show up later inside the business call.
                    DBKey _db = args[0] as DBKey;
                    List<long> plans = args[1] as List<long>;
                    PriceEditModel _priceModel = args[2] as PriceEditModel;
                    AdvEditResult _editResult = new AdvEditResult();

                    // The command is passed to the plan-level ratio edit together with the plan
                    // ids and the model.
                    _editResult = BPlan.PriceRatioEdit(command, _db, plans, _priceModel);

                    // Both views are refreshed whether the edit succeeded or failed, so the
                    // display matches whatever the edit changed.
                    MainManager.ToDisplayCenter(_db);
                    MainManager.ToDisplayTree(_db);

                    if (_editResult.Result) //修改成功
                    {
                        // The command is completed before the result check runs, so the check runs
                        // after the dialog's task has finished.
                        command.Complate(true, null, "批量修改已完成", 0);
                        CheckManager.AdvEditResultCheck(_editResult);
                    }
                    else
                    {
                        command.Complate(false, null, "批量修改失败", 0);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into a null-result completion with the
                // failure message, so the progress dialog still finishes.
                LoggerHost.Log.Print.Error(ex);
                command.Complate(null, null, "批量修改失败", 0);
            }
        }




        /// <summary>
        /// 分组批量修改出价
        /// </summary>
        /// <param name="db"></param>
        /// <param name="id"></param>
        /// <param name="model"></param>
        internal static void StartGroupPriceEdit(DBKey db, List<long> id, PriceEditModel model)
        {
            // Same flow as the plan edit, but bound to TaskCommandWork2, which edits groups.
            TaskCommand _task = CommandManager.CreateCommand(db, "正在批量修改...", TaskCommandWork2, ETaskType.None, true);
            if (_task != null)
            {
                TaskProgressBar _pro = new TaskProgressBar(_task, true, false, false);
                _pro.ShowDialog(db, id, model);
            }
        }
        /// <summary>
        /// 分组批量修改出价
        /// </summary>
        /// <param name="command"></param>
        /// <param name="args"></param>
        private static void TaskCommandWork2(TaskCommand command, object[] args)
        {
            try
            {
                if (command.IsCancel)
                {
                    command.Complate(null, null, "批量修改已取消", 0);
                }
                else
                {
                    DBKey _db = args[0] as DBKey;
                    List<long> plans = args[1] as List<long>;
                    PriceEditModel _priceModel = args[2] as PriceEditModel;
                    AdvEditResult _editResult = new AdvEditResult();

                    // Unlike the plan worker, this calls the group price edit, with the ids read
                    // as plans.
                    _editResult = BGroup.PriceEdit(command, _db, plans, _priceModel);

                    MainManager.ToDisplayCenter(_db);
                    MainManager.ToDisplayTree(_db);

                    // A false Result gives a false completion, and the result check is skipped.
                    if (_editResult.Result) //修改成功
                    {
                        command.Complate(true, null, "批量修改已完成", 0);
                        CheckManager.AdvEditResultCheck(_editResult);
                    }
                    else
                    {
                        command.Complate(false, null, "批量修改失败", 0);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
                command.Complate(null, null, "批量修改失败", 0);
            }
        }

        /// <summary>
        /// 关键词批量修改出价
        /// </summary>
        /// <param name="db"></param>
        /// <param name="id"></param>
        /// <param name="model"></param>
        internal static void StartKeywordPriceEdit(DBKey db, List<long> id, PriceEditModel model)
        {
            // Same flow again, bound to TaskCommandWork3, which treats the id list as keyword ids.
            TaskCommand _task = CommandManager.CreateCommand(db, "正在批量修改...", TaskCommandWork3, ETaskType.None, true);
            if (_task != null)
            {
                TaskProgressBar _pro = new TaskProgressBar(_task, true, false, false);
                _pro.ShowDialog(db, id, model);
            }
        }
        /// <summary>
        /// 关键词批量修改出价
        /// </summary>
        /// <param name="command"></param>
        /// <param name="args"></param>
        private static void TaskCommandWork3(TaskCommand command, object[] args)
        {
            try
            {
                if (command.IsCancel)
                {
                    command.Complate(null, null, "批量修改已取消", 0);
                }
                else
                {
                    DBKey _db = args[0] as DBKey;
                    List<long> keywords = args[1] as List<long>;
                    PriceEditModel _priceModel = args[2] as PriceEditModel;
                    AdvEditResult _editResult = new AdvEditResult();

                    // The keyword ids go to the keyword-level price edit. The cancel check, view
                    // refresh and completion rules match the other two workers.
                    _editResult = BKeyword.PriceEdit(command, _db, keywords, _priceModel);

                    MainManager.ToDisplayCenter(_db);
                    MainManager.ToDisplayTree(_db);

                    if (_editResult.Result) //修改成功
                    {
                        command.Complate(true, null, "批量修改已完成", 0);
                        CheckManager.AdvEditResultCheck(_editResult);
                    }
                    else
                    {
                        command.Complate(false, null, "批量修改失败", 0);
                    }
                }
            }
            catch (Exception ex)
            {
                // This handler also catches exceptions from the view refresh or the result check,
                // and still completes the command with null.
                LoggerHost.Log.Print.Error(ex);
                command.Complate(null, null, "批量修改失败", 0);
            }
        }
    }
}
