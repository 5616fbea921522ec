/*
 * Applies a bulk edit or a bulk copy to SeniorIosMultiSupremacy rows that are selected by UUID.
 * AdvReplace rereads each listed row and lets URLEditFun decide on and apply the change. It then
 * revalidates the edited columns, merges the errors into the row's LocalStatus JSON and writes the
 * columns back. AdvInsert rereads each row, moves it under the group held in _ParentGroup,
 * validates the group and plan columns and inserts it as a new row. Both methods run a lambda for
 * each taskUuid, report progress through aComm after each row and share a _TaskResult flag; a
 * caught exception clears the flag, so every later UUID and row is skipped.
 */
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL.Factory;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosMultiSupremacy
    {
        /// <summary>
        /// Target group for AdvInsert, which reads it without a null check, so it must hold that
        /// group before the call; if it is null, the exception is caught inside the lambda and the
        /// rest of the task stops.
        /// </summary>
        private MGroup _ParentGroup;

        /// <summary>
        /// Writes back only the columns in aData.Coloums plus the status columns, and counts a row
        /// in _EditResult.SuccessCount only when URLEditFun accepted it and the update ran.
        /// </summary>
        public void AdvReplace(TaskCommand aComm, URLEditModel aData, DBHelper _DBHelper, DBKey aKey, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult)
        {
            // Shared by every lambda call; once an exception sets it to false, the checks at the
            // start of each UUID and each row end all remaining work.
            var _TaskResult = true;
            // For example, Coloums {"A","B"} gives the update columns A, B, LocalStatus, Tag,
            // LastUpdateTime, so the status fields are always saved with the edit.
            var _UpdateColumns = new List<string>(aData.Coloums) { "LocalStatus", "Tag", "LastUpdateTime" };

            // Taken once, so every row edited in this call gets the same LastUpdateTime.
            var _UpdateTime = DateTime.Now;
            var _TaskCurrentCount = 0;
            // Progress total comes from the replace data and not from the rows read, so the
            // reported count need not reach it exactly.
            var _TaskTotalCount = aData.ReplaceData.Total;

            Pro.Common.MyTools.MethodForeach(aData.ReplaceDataUuid, (taskUuid) =>
            {
                try
                {
                    // A return here only leaves this lambda call for the current taskUuid; the
                    // flag is what makes every later call return as well.
                    if (!_TaskResult)
                    {
                        return;
                    }

                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    var _SqlWheres = new List<SqlWhere>();
                    // The filter is built from taskUuid, so each lambda call selects only the rows
                    // it matches.
                    var _Where = IoC.Resolve<IBSeniorIosMultiSupremacy>().GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    _SqlWheres.Add(_Where);

                    IBSeniorIosMultiSupremacy _IBasic = IoC.Resolve<IBSeniorIosMultiSupremacy>();
                    using (var comm = _IBasic.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null, null))
                    {
                        using (var comm_Upd = _IBasic.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            // When IgnoreTagCheck is 0, each updated row is also passed through
                            // the default-tag command after its update.
                            var _DefaultTag = EditorConfig.IgnoreTagCheck == 0;
                            using (var comm_Tag = _IBasic.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (var reader = _IBasic.ExecuteReader(comm))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            // The same checks run inside the read loop, so a
                                            // cancel or an earlier failure stops work part way
                                            // through a UUID's rows.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }

                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            var row = new MSeniorIosMultiSupremacy();
                                            _IBasic.ReaderToModel(reader, row);

                                            // A false result means the row is not changed; it
                                            // still counts toward progress but is not written and
                                            // not added to SuccessCount.
                                            if (!URLEditFun(row, aData))
                                            {
                                                _TaskCurrentCount.CountIncrement();
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }

                                            // Validates only the edited columns; each error
                                            // becomes a LocalStatusModel holding its column name
                                            // and error code.
                                            var _Error = ToValid(aKey, row, aData.Coloums, true);
                                            List<LocalStatusModel> _LocalStatus = null;
                                            if (_Error != null && _Error.Count > 0)
                                            {
                                                _LocalStatus = new List<LocalStatusModel>();
                                                foreach (var v in _Error)
                                                {
                                                    var _Local = new LocalStatusModel();
                                                    _Local.ColumnName = v.ColumnName;
                                                    _Local.ErrorCode = v.ErrorCode;
                                                    _LocalStatus.Add(_Local);
                                                }
                                            }
                                            // Merge rule: indicators for edited columns are
                                            // replaced, and those for other columns are kept. E.g.
                                            // old [C:X, A:E1], edit A with a new error E2, gives
                                            // [C:X, A:E2]; with no new error it gives [C:X].
                                            var _OldLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(row.LocalStatus);
                                            if (_LocalStatus != null && _LocalStatus.Count > 0)
                                            {
                                                if (_OldLocalStatus == null)
                                                {
                                                    _OldLocalStatus = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    //编辑的列，先删除旧指示
                                                    _OldLocalStatus.RemoveAll((e) => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                _OldLocalStatus.AddRange(_LocalStatus);//旧数据与新合并
                                            }
                                            else if (_OldLocalStatus != null)
                                            {
                                                //编辑的列，全部通过有效验证，则删除旧指示
                                                _OldLocalStatus.RemoveAll((e) => aData.Coloums.Contains(e.ColumnName));
                                            }
                                            //仍然存在指示，序列化为JSON，否则清空
                                            if (_OldLocalStatus == null || _OldLocalStatus.Count == 0)
                                            {
                                                // An empty string rather than "[]" marks a row with
                                                // no indicators left.
                                                row.LocalStatus = "";
                                            }
                                            else
                                            {
                                                row.LocalStatus = JsonHelper.SerializeObject(_OldLocalStatus);
                                            }
                                            if (row.Tag == ETagType.Default)
                                            {
                                                row.Tag = ETagType.Update; //编辑之后，普通行调整成编辑行，否则验证、标记处理可能跳过
                                            }

                                            row.LastUpdateTime = _UpdateTime;
                                            // The update command is built once per UUID and reused
                                            // for each row, so UUID and column values are set
                                            // again before every execute.
                                            _IBasic.SetParameter(comm_Upd, "UUID", row.UUID);
                                            _IBasic.SetParameter(comm_Upd, row, _UpdateColumns.ToArray());
                                            _IBasic.ExecuteNonQuery(comm_Upd);

                                            if (_DefaultTag)
                                            {
                                                _IBasic.SetParameter(comm_Tag, "UUID", row.UUID);
                                                _IBasic.ExecuteNonQuery(comm_Tag);
                                            }

                                            // Records the group of each edited row in the tree
                                            // status.
                                            _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, row.GroupUUID);
                                            _TaskCurrentCount.CountIncrement();
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                            _EditResult.SuccessCount.CountIncrement();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Only the failing row and those after it are affected; rows already written
                    // in earlier iterations stay written.
                    exc.Err();
                    _TaskResult = false;
                }
            });
        }

        /// <summary>
        /// Reads each source row, reassigns it to _ParentGroup's group and plan, applies add
        /// defaults, validates those columns and inserts the row through one insert command for
        /// each UUID.
        /// </summary>
        public void AdvInsert(Domain.Common.TaskCommand aComm, WordInsertEditModel aData, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult)
        {
            var _TaskResult = true;
            var _TaskCurrentCount = 0;
            // Progress total comes from the replace data, as in AdvReplace.
            var _TaskTotalCount = aData.ReplaceData.Total;

            Pro.Common.MyTools.MethodForeach(aData.ReplaceDataUuid, (taskUuid) =>
            {
                try
                {
                    // Returning here skips only this taskUuid; the shared flag makes every later
                    // call skip too.
                    if (!_TaskResult)
                    {
                        return;
                    }

                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    var _SqlWheres = new List<SqlWhere>();
                    var _Where = IoC.Resolve<IBSeniorIosMultiSupremacy>().GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    _SqlWheres.Add(_Where);

                    var _IBasic = IoC.Resolve<IBSeniorIosMultiSupremacy>();
                    using (var comm = _IBasic.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null, null))
                    {
                        // One insert command is created for each UUID and is given new parameters
                        // for each row before it runs.
                        using (var comm_Ins = _IBasic.GetInsertCommand(_DBHelper.Conn))
                        {
                            using (var reader = _IBasic.ExecuteReader(comm))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // Checked for each row, so a cancel or an earlier failure
                                        // stops the copy part way through a UUID's rows.
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }

                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        var row = new MSeniorIosMultiSupremacy();
                                        _IBasic.ReaderToModel(reader, row);

                                        // The group and plan values are overwritten before
                                        // SetAddDefault and validation, so both see the target
                                        // group instead of the source one.
                                        row.GroupID = _ParentGroup.ID;
                                        row.GroupUUID = _ParentGroup.UUID;
                                        row.PlanID = _ParentGroup.PlanID;
                                        row.PlanUUID = _ParentGroup.PlanUUID;

                                        SetAddDefault(aKey, row);

                                        // Only these group and plan columns are validated, and
                                        // only their indicators are replaced in LocalStatus.
                                        var _Cols = new List<string>() { "PlanID", "GroupID", "GroupUUID", "GroupUUID", "PlanUUID" };
                                        var _Error = ToValid(aKey, row, _Cols, true);
                                        // Always created, unlike in AdvReplace, so the check below
                                        // needs only Count.
                                        List<LocalStatusModel> _LocalStatus = new List<LocalStatusModel>();
                                        if (_Error != null && _Error.Count > 0)
                                        {
                                            foreach (var v in _Error)
                                            {
                                                var local = new LocalStatusModel();
                                                local.ColumnName = v.ColumnName;
                                                local.ErrorCode = v.ErrorCode;
                                                _LocalStatus.Add(local);
                                            }
                                        }
                                        // Same merge as in AdvReplace: indicators for the
                                        // validated columns are dropped and replaced by any new
                                        // errors, and those for other columns are carried over
                                        // into the copied row.
                                        var _OldLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(row.LocalStatus);
                                        if (_LocalStatus.Count > 0)
                                        {
                                            //有验证报错
                                            if (_OldLocalStatus == null)
                                            {
                                                _OldLocalStatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                //先删除原来的指示
                                                _OldLocalStatus.RemoveAll((e) => _Cols.Contains(e.ColumnName));
                                            }
                                            _OldLocalStatus.AddRange(_LocalStatus); //有报错的，重新添加报错指示 
                                        }
                                        else if (_OldLocalStatus != null)
                                        {
                                            //无验证错误，更新既存指示
                                            _OldLocalStatus.RemoveAll((e) => _Cols.Contains(e.ColumnName));
                                        }

                                        //仍然存在指示，序列化为JSON，否则清空
                                        if (_OldLocalStatus == null || _OldLocalStatus.Count == 0)
                                        {
                                            // An empty string means the inserted row has no
                                            // indicators.
                                            row.LocalStatus = "";
                                        }
                                        else
                                        {
                                            row.LocalStatus = JsonHelper.SerializeObject(_OldLocalStatus);
                                        }

                                        // The whole row model fills the insert command, including
                                        // the reassigned group fields and any values set by
                                        // SetAddDefault.
                                        _IBasic.SetParameter(comm_Ins, row);
                                        _IBasic.ExecuteNonQuery(comm_Ins);

                                        // Registers the new row under its group UUID with the grid
                                        // agent after the insert has run.
                                        _GridAgent.Add(EDataType.SeniorIosMultiSupremacy, row.GroupUUID, row.UUID);

                                        _TaskCurrentCount.CountIncrement();
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Setting the flag stops all remaining UUIDs and rows; rows already inserted
                    // stay in place.
                    exc.Err();
                    _TaskResult = false;
                }
            });
        }

    }
}
