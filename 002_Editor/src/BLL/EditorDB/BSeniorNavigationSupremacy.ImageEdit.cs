/*
 * Applies a bulk edit to the stored rows selected by a condition set and writes each changed row
 * back to the database, either as an updated row or as a new mirror copy. ImageEdit borrows a
 * database helper, queries the matching row ids, then hands them to TaskResultHelper, which passes
 * them in batches to a callback. For each batch the callback reads the full rows, lets
 * ImageEditApply change them, and revalidates the edited columns. It then merges the validation
 * errors into the row's stored local status and writes the row with either an insert or an update
 * command. Progress, the success count and a shared failure flag are kept across batches, and any
 * batch exception stops later work.
 */
using Editor.DalInterface.EditorDB;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Pro.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System.ComponentModel;
using Editor.BLL.Factory;
using Editor.Domain.Error;
using Editor.Domain.Config;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高速公路超车道
    /// </summary>
    public partial class BSeniorNavigationSupremacy
    {
        #region ImageEdit

        /// <summary>
        /// 快速修改
        /// </summary>
        /// <param name="aComm">进度条</param>
        /// <param name="aData">任务关键字</param>
        /// <returns></returns>
        public AdvEditResult ImageEdit(TaskCommand aComm, ImageEditModel aData)
        {
            // The key must be a DBKey; a null Key or a key of any other type throws here, before a
            // helper is borrowed.
            DBKey aKey = aData.Key as DBKey;
            if (aKey == null) { throw new NullReferenceException(nameof(aKey)); }

            // The helper is disposed when this using block ends, so every command below must
            // finish inside it; a null helper means no connection is available and raises an
            // exception with the DBClosed text.
            using (DBHelper _DBHelper = DBHelperManager.BorrowTask())
            {
                if (_DBHelper == null) { throw new Exception(nameof(DBHelper) + ToLogTran.EN(CommText.DBClosed)); }
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(_DBHelper);
                AdvEditResult _EditResult = new AdvEditResult();

                //显示到用什么维度或什么内容
                if (aComm != null) aComm.ReportValue(0, 0, ToLogTran.EN(CommText.ExecuteQuery)); //显示数据操作用了什么方法
                // A null id list is replaced by an empty one, so the total reported as progress is
                // then zero.
                List<long> taskUuid = _DBHelper.GetSelectTask(aComm, aData.Conditions, nameof(JW_SeniorNavigationSupremacy), StringPool.Get(42344));
                if (taskUuid == null) taskUuid = new List<long>();
                GridAgent _GridAgent = new GridAgent(aKey, new Dictionary<EDataType, List<long>>());
                bool _TaskResult = true;
                // Union keeps the first-seen order and drops duplicates, so Coloums ["A","Tag"]
                // gives ["A","Tag","LocalStatus","LastUpdateTime"]; the three bookkeeping columns
                // are always written because the loop below changes them on every row it saves.
                List<string> _UpdateColumns = aData.Coloums.Union(new[] { nameof(JW_SeniorNavigationSupremacy.LocalStatus), nameof(JW_SeniorNavigationSupremacy.Tag), nameof(JW_SeniorNavigationSupremacy.LastUpdateTime) }).ToList();
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = taskUuid.Count;
                // Taken once, so every row updated in this call gets the same LastUpdateTime.
                DateTime _UpdateTime = DateTime.Now;
                // Batches stop early once the helper reports a failed result or the user cancels;
                // a null aComm is treated as never cancelled, like the guarded report above.
                TaskResultHelper _TaskHelper = new TaskResultHelper(() => { return _DBHelper.Result == false || (aComm != null && aComm.IsCancel); });
                // The callback receives one batch of ids at a time, and the thread limit is taken
                // from the advanced-query setting.
                _TaskHelper.InitOptions(taskUuid, MyConfig._ThreadMaxAdvQuery, (tasks) =>
                {
                    try
                    {
                        // Set by the catch block of an earlier failed batch, so later batches do
                        // no work.
                        if (_TaskResult == false) { return; }
                        if (aComm != null && aComm.IsCancel) { return; }

                        List<SqlWhere> taskWhere = new List<SqlWhere>();
                        // Restricts the select to the ids of this batch, using the same pooled
                        // name as the id query above.
                        SqlWhere taskWhereIn = BSeniorNavigationSupremacy.SeniorNavigationSupremacy.GetWhereContain(ESqlConnectionSign.And, StringPool.Get(42344), tasks);
                        taskWhere.Add(taskWhereIn);
                        DbCommand taskUpdateCommand = null;
                        if (aData.NeedBackup)
                        {
                            //批量导入的表数据是镜像表特殊处理
                            taskUpdateCommand = BSeniorNavigationSupremacy.SeniorNavigationSupremacy.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            // Only the columns in _UpdateColumns are set, so columns outside the
                            // edit keep their stored values.
                            taskUpdateCommand = BSeniorNavigationSupremacy.SeniorNavigationSupremacy.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        }
                        using (DbCommand comm = BSeniorNavigationSupremacy.SeniorNavigationSupremacy.GetSelectCommand(_DBHelper.Conn, taskWhere))
                        {
                            using (DbCommand tagUpdateCommand = BSeniorNavigationSupremacy.SeniorNavigationSupremacy.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader reader = BSeniorNavigationSupremacy.SeniorNavigationSupremacy.ExecuteReader(comm))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            // Checked per row as well, so a failure in another
                                            // batch or a cancel stops this reader part-way
                                            // through.
                                            if (_TaskResult == false) { return; }
                                            if (aComm != null && aComm.IsCancel) { return; }

                                            MSeniorNavigationSupremacy item = new MSeniorNavigationSupremacy();
                                            ReaderToModel(reader, item);
                                            // A row that ImageEditApply does not change is still
                                            // counted for progress but is neither written nor
                                            // added to the success count.
                                            if (!ImageEditApply(item, aData))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm?.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                continue;
                                            }
                                            if (aData.NeedBackup)
                                            {
                                                //镜像一份保存
                                                string localStatus = item.LocalStatus;
                                                // The local status is saved before SetAddDefault and
                                                // UpdateBak and restored after them, so the merge
                                                // below starts from the row's stored status.
                                                SetAddDefault(aKey, item);
                                                UpdateBak(item);
                                                item.LocalStatus = localStatus;
                                            }
                                            else
                                            {
                                                item.LastUpdateTime = _UpdateTime;
                                            }
                                            // Only the edited columns are revalidated; each
                                            // failure becomes a column-and-error-code entry.
                                            List<ValidResult> validResults = ToValid(aKey, item, aData.Coloums, true);
                                            List<LocalStatusModel> localStatusModels = null;
                                            if (validResults != null && validResults.Count > 0)
                                            {
                                                localStatusModels = new List<LocalStatusModel>();
                                                foreach (var validResult in validResults)
                                                {
                                                    LocalStatusModel localStatusModel = new LocalStatusModel();
                                                    localStatusModel.ColumnName = validResult.ColumnName;
                                                    localStatusModel.ErrorCode = validResult.ErrorCode;
                                                    localStatusModels.Add(localStatusModel);
                                                }
                                            }
                                            // The stored status is a JSON list of per-column
                                            // errors, and entries for columns outside this edit
                                            // are kept.
                                            List<LocalStatusModel> localStatusModelsOld = JsonHelper.Deserialize<List<LocalStatusModel>>(item.LocalStatus);
                                            if (localStatusModels != null && localStatusModels.Count > 0)
                                            {
                                                //有错误
                                                if (localStatusModelsOld == null)
                                                {
                                                    localStatusModelsOld = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    // Old entries for the edited columns are dropped
                                                    // before the new ones are added; for example, old
                                                    // [A:1, C:3] with a new error A:2 on column A
                                                    // becomes [C:3, A:2].
                                                    localStatusModelsOld.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                localStatusModelsOld.AddRange(localStatusModels);
                                            }
                                            else
                                            {
                                                if (localStatusModelsOld != null)
                                                {
                                                    // With no new errors, the old entries for the edited
                                                    // columns are cleared, so old [A:1, C:3] becomes
                                                    // [C:3].
                                                    localStatusModelsOld.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                            }
                                            if (localStatusModelsOld == null || localStatusModelsOld.Count == 0)
                                            {
                                                // An empty list is stored as an empty string, not as
                                                // "[]".
                                                item.LocalStatus = "";
                                            }
                                            else
                                            {
                                                item.LocalStatus = JsonHelper.SerializeObject(localStatusModelsOld);
                                            }
                                            if (item.Tag == ETagType.OldData)
                                            {
                                                // An edited row that was marked as old data is
                                                // re-tagged as added.
                                                item.Tag = ETagType.Add;
                                            }

                                            if (aData.NeedBackup)
                                            {
                                                // In mirror mode the whole item is inserted as a new
                                                // row.
                                                BSeniorNavigationSupremacy.SeniorNavigationSupremacy.SetParameter(taskUpdateCommand, item);
                                                BSeniorNavigationSupremacy.SeniorNavigationSupremacy.ExecuteNonQuery(taskUpdateCommand);
                                            }
                                            else
                                            {
                                                // The key parameter selects the row to update, and
                                                // the edited and bookkeeping columns then fill the
                                                // rest of the command.
                                                BSeniorNavigationSupremacy.SeniorNavigationSupremacy.SetParameter(taskUpdateCommand, StringPool.Get(42344), item.UUID);
                                                BSeniorNavigationSupremacy.SeniorNavigationSupremacy.SetParameter(taskUpdateCommand, item, _UpdateColumns.ToArray());
                                                BSeniorNavigationSupremacy.SeniorNavigationSupremacy.ExecuteNonQuery(taskUpdateCommand);

                                                // The separate tag command runs only when
                                                // IgnoreTagCheck is 0, and it uses the same key as
                                                // the update.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    BSeniorNavigationSupremacy.SeniorNavigationSupremacy.SetParameter(tagUpdateCommand, StringPool.Get(42344), item.UUID);
                                                    BSeniorNavigationSupremacy.SeniorNavigationSupremacy.ExecuteNonQuery(tagUpdateCommand);
                                                }
                                            }
                                            if (aData.NeedBackup)
                                            {
                                                // Only mirror copies are added to the grid agent,
                                                // grouped by GroupUUID.
                                                _GridAgent.Add(EDataType.SeniorNavigationSupremacy, item.GroupUUID, item.UUID);
                                            }
                                            // Every written row marks its group in the tree
                                            // status, in both modes.
                                            _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, item.GroupUUID);

                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm?.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            // Counts only rows that were actually written.
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);

                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error is logged and the shared flag is cleared, so other batches
                        // return at their next check instead of rethrowing.
                        LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                });
                // SuccessCount holds the number of rows written.
                return _EditResult;
            }
        }

        #endregion
    }
}
