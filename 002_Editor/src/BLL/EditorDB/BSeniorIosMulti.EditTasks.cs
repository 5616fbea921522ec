/*
 * Applies a common bulk edit to SeniorIosMulti records in batches of UUIDs. CommonEditContext
 * holds the state that all batches share: the command, edit data, database helper, key, grid and
 * tree collectors and the overall result. CommonEditTask.Run reads a batch of records and checks
 * each one with CanCommonEdit or CanCommonEditKeepStatus. SaveModel then either inserts a backup
 * copy or updates only the chosen columns, rebuilds the row's validation status, and records
 * progress. An exception sets _TaskResult to false, which stops the current batch and makes later
 * Run calls on the same task return at once. TemplateEditTask holds the same kind of state for
 * edits driven by a condition template.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

using Pro.Common;

using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Editor.DalSQLite;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;

using Editor.BLL.Factory;
using Prilarix.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosMulti
    {
        #region  通用编辑任务

        /// <summary>
        /// 通用编辑共享参数
        /// </summary>
        private sealed class CommonEditContext
        {
            public TaskCommand aComm;
            public WordCommonEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;

            //  是否为本次编辑的列
            public bool IsEditColumn(LocalStatusModel e)
            {
                // Serves as the RemoveAll predicate in SaveModel, so the old errors of edited
                // columns are replaced while errors on other columns are kept.
                return aData.Coloums.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// 按UUID分组并行编辑
        /// </summary>
        private sealed class CommonEditTask
        {
            /// <summary>
            /// Run does nothing unless this is true, and an exception sets it to false, so one
            /// failing batch stops all later batches that share this task.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Names the columns that the update command writes and binds; it is used only when
            /// NeedBackup is false.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// Passed by ref to MyTools.CountIncrement and reported against _TaskTotalCount for
            /// both skipped and saved rows.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// Written into LastUpdateTime only on the update path.
            /// </summary>
            public DateTime _UpdateTime;
            public CommonEditContext aContext;

            //  备份时保留原本地状态
            public bool _KeepLocalStatus;

            public void Run(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult || aContext.aComm.IsCancel)
                    {
                        return;
                    }

                    // The same DAL seen as IBasic, used for the reader, generic parameter binding
                    // and execution.
                    IBasic dal = _idal;

                    List<SqlWhere> whereList = new List<SqlWhere>();
                    // Restricts the select to the UUIDs of this batch.
                    whereList.Add(_idal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid));

                    DbCommand saveCommand;
                    // Backup mode writes each row as a new record with the insert command.
                    // Otherwise the existing row is updated in place, and only _UpdateColumns are
                    // written.
                    if (aContext.aData.NeedBackup)
                    {
                        saveCommand = _idal.GetInsertCommand(aContext._DBHelper.Conn);
                    }
                    else
                    {
                        saveCommand = _idal.GetUpdateCommand(aContext._DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                    }

                    // The tag command is built once per batch and reused for every row.
                    using (DbCommand selectCommand = _idal.GetSelectCommand(aContext._DBHelper.Conn, whereList, null, null, null))
                    using (DbCommand tagCommand = _idal.GetDefaultTagCommand(aContext._DBHelper.Conn, 0L))
                    using (DbDataReader reader = dal.ExecuteReader(selectCommand))
                    {
                        // A null reader ends the batch without advancing progress.
                        if (reader == null)
                        {
                            return;
                        }

                        while (reader.Read())
                        {
                            // Cancellation is checked for each row, so rows saved before a cancel
                            // stay saved.
                            if (!_TaskResult || aContext.aComm.IsCancel)
                            {
                                return;
                            }

                            MSeniorIosMulti model = new MSeniorIosMulti();
                            ReaderToModel(reader, model, null);

                            bool canEdit = _KeepLocalStatus
                                ? CanCommonEditKeepStatus(model, aContext.aData)
                                : CanCommonEdit(model, aContext.aData);

                            // Rows that are not editable still advance progress so the count can
                            // reach the total, but they do not add to SuccessCount.
                            if (!canEdit)
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aContext.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                continue;
                            }

                            SaveModel(dal, model, saveCommand, tagCommand);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the error and clears _TaskResult, which ends this batch and any later
                    // ones.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }

            //  修正、检查并保存单条数据
            private void SaveModel(IBasic dal, MSeniorIosMulti model, DbCommand saveCommand, DbCommand tagCommand)
            {
                if (aContext.aData.NeedBackup)
                {
                    // Kept before SetAddDefault and UpdateBak run, so it can be put back when
                    // _KeepLocalStatus is set.
                    string localStatus = model.LocalStatus;
                    SetAddDefault(aContext.aKey, model);
                    UpdateBak(model);
                    if (_KeepLocalStatus)
                    {
                        model.LocalStatus = localStatus;
                    }
                }
                else
                {
                    model.LastUpdateTime = _UpdateTime;
                }

                //  数据检查
                List<ValidResult> validResults = ToValid(aContext.aKey, model, aContext.aData.Coloums, true);
                // Stays null when validation returns null or an empty list.
                List<LocalStatusModel> newStatus = null;
                if (validResults != null && validResults.Count > 0)
                {
                    newStatus = new List<LocalStatusModel>();
                    foreach (var v in validResults)
                    {
                        newStatus.Add(new LocalStatusModel { ColumnName = v.ColumnName, ErrorCode = v.ErrorCode });
                    }
                }

                //  更新本地状态
                List<LocalStatusModel> statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                // Example: the stored status has errors on columns A and B, and column A is being
                // edited. If A gets a new error, the old A entry is removed, B is kept and the new
                // A error is appended. With no new errors, only A's entry is removed.
                if (newStatus != null && newStatus.Count > 0)
                {
                    if (statusList == null)
                    {
                        statusList = new List<LocalStatusModel>();
                    }
                    else
                    {
                        statusList.RemoveAll(aContext.IsEditColumn);
                    }
                    statusList.AddRange(newStatus);
                }
                else if (statusList != null)
                {
                    statusList.RemoveAll(aContext.IsEditColumn);
                }

                // An empty status is stored as an empty string, not as a serialized empty list.
                if (statusList == null || statusList.Count == 0)
                {
                    model.LocalStatus = "";
                }
                else
                {
                    model.LocalStatus = JsonHelper.SerializeObject(statusList);
                }

                //  检查修正采集类型为空时
                if (model.Tag == ETagType.Default)
                {
                    model.Tag = ETagType.Add;
                }

                if (aContext.aData.NeedBackup)
                {
                    _idal.SetParameter(saveCommand, model);
                    dal.ExecuteNonQuery(saveCommand);
                }
                else
                {
                    // UUID selects the row to update, and the model then supplies values for the
                    // edited columns only.
                    dal.SetParameter(saveCommand, "UUID", model.UUID);
                    _idal.SetParameter(saveCommand, model, _UpdateColumns.ToArray());
                    dal.ExecuteNonQuery(saveCommand);

                    // After each update the tag command runs for the same UUID, unless
                    // EditorConfig.IgnoreTagCheck is nonzero.
                    if (EditorConfig.IgnoreTagCheck == 0)
                    {
                        dal.SetParameter(tagCommand, "UUID", model.UUID);
                        dal.ExecuteNonQuery(tagCommand);
                    }
                }

                // Only a newly inserted backup record is added to the grid index, but the group's
                // tree status is marked in both modes.
                if (aContext.aData.NeedBackup)
                {
                    aContext._GridAgent.Add(EDataType.SeniorIosMulti, model.GroupUUID, model.UUID);
                }
                aContext._TreeStatus.Add(EDataType.SeniorIosMulti, model.GroupUUID);

                // Reaching this point counts as one successful edit and one step of progress.
                MyTools.CountIncrement(ref _TaskCurrentCount);
                aContext.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                MyTools.CountIncrement(ref aContext._EditResult.SuccessCount);
            }
        }

        /// <summary>
        /// 按模板编辑任务参数
        /// </summary>
        private sealed partial class TemplateEditTask
        {
            /// <summary>
            /// Holds the same kind of state as CommonEditTask, with the condition template in place
            /// of the shared context.
            /// </summary>
            public TaskCommand aComm;
            public MConditionTemplate aTemplate;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
        }

        #endregion
    }
}
