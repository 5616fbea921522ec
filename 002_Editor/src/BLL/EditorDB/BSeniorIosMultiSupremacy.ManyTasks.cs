/*
 * Runs batch operations over SeniorIosMultiSupremacy rows: a validated bulk update, a bulk
 * auto-collect update, copying one template record into many groups, and a bulk delete. Each
 * method passes its UUID list to BllFactory.TaskTextMany and does its work in the callback. The
 * callback turns the value it receives into a UUID filter, opens commands on aDBHelper.Conn and
 * processes each matching row. Within each method, all callbacks share a _TaskResult flag and a
 * progress counter. An exception is logged, clears the flag and makes later callbacks return at
 * once, while aCommand.IsCancel stops work without clearing it. The group of every touched row is
 * recorded in a TreeEditStatusFactory, and copies and hard deletes are also reflected in a
 * GridIndexFactory.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorIosMultiSupremacy业务逻辑
    /// 表维度/分组事务
    /// </summary>
   public partial class BSeniorIosMultiSupremacy
    {
        #region 批量修改
        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="aDBHelper"></param>
        /// <param name="aCommand"></param>
        /// <param name="taskUuid"></param>
        /// <param name="updateColumn"></param>
        /// <param name="aKey"></param>
        /// <param name="updateTime"></param>
        /// <returns></returns>
        public static bool Many_Update(DBHelper aDBHelper, TaskCommand aCommand, List<long> taskUuid,
            SqlColumn[] updateColumn, DBKey aKey, DateTime updateTime)
        {
            // Reads each selected row, checks it with CanAction, validates it with ToValid, and
            // rewrites its LocalStatus error list for the updated columns. It then changes a
            // Default tag to Update and writes back only the columns named in updateColumn. The
            // null check throws before any factory or command is created.
            if (aCommand == null) throw new ArgumentNullException("aCommand");

            // Created once and shared by every callback; each written row adds its type and
            // GroupUUID to it.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aDBHelper);

            // Stays true unless some callback catches an exception, and it is the method's return
            // value, so a cancelled run still returns true.
            var _TaskResult = true;
            // These are the only columns loaded into the model before CanAction and ToValid run;
            // LocalStatus, Tag and GroupUUID are also needed by the steps that follow.
            var _SelectColumn = new SqlColumn[]
            {
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.UUID,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.TargetUrl,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.PreAppURL,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.AppleID,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.TakeBID,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.QYParameter,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.LoadCondition,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.LocalStatus,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.Tag,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.LastUpdateTime,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.CreateTime,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.GroupUUID
            };
            // The names of the caller's update set decide which parameters the update command
            // binds and which old LocalStatus entries are dropped.
            var _UpdateColumn = updateColumn.Select(aT => aT.ColumnName).ToArray();
            string _DefaultUrl = null;
            // The validation scope is the list of names in the
            // EBllValidColumn.TSeniorIosMultiSupremacy enum, passed to both CanAction and ToValid.
            var _ValidColumns = Enum.GetNames(typeof(EBllValidColumn.TSeniorIosMultiSupremacy)).ToList();
            var _Para = EditorConfig.EditorPara;
            var _TaskCurrentCount = 0;
            // Progress is reported against the number of UUIDs, while the counter advances once
            // per row read, so the two match only when each UUID finds one row.
            var _TaskTotalCount = taskUuid.Count;
            // Each value the callback receives is passed straight to GetWhereContain as the UUID
            // filter of one select.
            BllFactory.TaskTextMany(aCommand, taskUuid, aAction =>
            {
                try
                {
                    // This is checked once per callback, before any command is opened; a callback
                    // already past this point finishes all its rows even if cancel is set
                    // meanwhile.
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }

                    var aWheres = new List<SqlWhere>();
                    var aWhere = Dal.GetWhereContain(ESqlConnectionSign.And, EditorFactory.EditorDB.SeniorIosMultiSupremacy.UUID, aAction);
                    aWheres.Add(aWhere);

                    // The select, update and tag commands are built once per callback and their
                    // parameters are reset for each row; the update command carries only the
                    // columns in _UpdateColumn.
                    using (var _SelectComm = Dal.GetSelectCommand(aDBHelper.Conn, aWheres, null, null, _SelectColumn))
                    {
                        using (var _UpdateComm = Dal.GetUpdateCommand(aDBHelper.Conn, 0, _UpdateColumn))
                        {
                            using (var _DefaultTagComm = Dal.GetDefaultTagCommand(aDBHelper.Conn, 0)) //TAG命令
                            {
                                using (var _Reader = Dal.ExecuteReader(_SelectComm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            var aData = new MSeniorIosMultiSupremacy();
                                            ReaderToModel(_Reader, aData, _SelectColumn);
                                            // An empty TargetUrl is replaced by _DefaultUrl, which
                                            // is null in this method, before the row reaches
                                            // CanAction.
                                            if (string.IsNullOrEmpty(aData.TargetUrl))
                                            {
                                                aData.TargetUrl = _DefaultUrl;
                                            }

                                            // Rows refused by CanAction are neither validated nor
                                            // written, but they still advance progress so the
                                            // count keeps pace with rows read.
                                            if (!CanAction(aData, _ValidColumns, _Para))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }

                                            // Each failure from ToValid is reduced to a column
                                            // name and an error code, the shape stored in
                                            // LocalStatus.
                                            var aValidResults = ToValid(aKey, aData, _ValidColumns, true);
                                            List<LocalStatusModel> aResultLocalStatusModels = null;
                                            if (aValidResults != null && aValidResults.Count > 0)
                                            {
                                                aResultLocalStatusModels = new List<LocalStatusModel>();
                                                foreach (var aT in aValidResults)
                                                {
                                                    var aM = new LocalStatusModel();
                                                    aM.ColumnName = aT.ColumnName;
                                                    aM.ErrorCode = aT.ErrorCode;
                                                    aResultLocalStatusModels.Add(aM);
                                                }
                                            }

                                            // LocalStatus holds a JSON list of column errors.
                                            // Entries for updated columns are dropped and the new
                                            // results appended, and entries for other columns are
                                            // kept. Example: stored [{AppleID,E1},{TakeBID,E2}],
                                            // _UpdateColumn [AppleID] and new results
                                            // [{AppleID,E3}] give [{TakeBID,E2},{AppleID,E3}].
                                            var aLocalStatusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(aData.LocalStatus);
                                            if (aResultLocalStatusModels != null && aResultLocalStatusModels.Count > 0)
                                            {
                                                if (aLocalStatusModels != null)
                                                {
                                                    aLocalStatusModels.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName)); //干掉可能存在的同名数据
                                                }
                                                else
                                                {
                                                    aLocalStatusModels = new List<LocalStatusModel>();
                                                }


                                                aLocalStatusModels.AddRange(aResultLocalStatusModels); //加入校验结果
                                            }
                                            else
                                            {
                                                // With no validation errors, the old errors of the
                                                // updated columns are cleared; in the example above
                                                // this leaves [{TakeBID,E2}]. A null list stays
                                                // null.
                                                if (aLocalStatusModels != null)
                                                {
                                                    aLocalStatusModels.RemoveAll(e =>
                                                        _UpdateColumn.Contains(e.ColumnName)); //干掉可能存在的同名数据
                                                }
                                            }

                                            // A null or emptied list is stored as an empty string,
                                            // so an error-free row never holds serialized JSON.
                                            if (aLocalStatusModels == null || aLocalStatusModels.Count == 0)
                                            {
                                                aData.LocalStatus = "";
                                            }
                                            else
                                            {
                                                aData.LocalStatus = JsonHelper.SerializeObject(aLocalStatusModels);
                                            }

                                            // Only Default becomes Update; rows already tagged Add
                                            // or Update keep their tag, so an Add row stays Add.
                                            if (aData.Tag == ETagType.Default)
                                            {
                                                aData.Tag = ETagType.Update;
                                            }

                                            // Every row written in the run gets the same
                                            // caller-supplied timestamp.
                                            aData.LastUpdateTime = updateTime;

                                            // UUID is bound on its own as the row key; the model
                                            // then supplies values for just the named update
                                            // columns.
                                            Dal.SetParameter(_UpdateComm, EditorFactory.EditorDB.SeniorIosMultiSupremacy.UUID, aData.UUID);
                                            Dal.SetParameter(_UpdateComm, aData, _UpdateColumn.ToArray());
                                            Dal.ExecuteNonQuery(_UpdateComm);
                                            // The tag command runs for the same UUID after the
                                            // update, and only when IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                Dal.SetParameter(_DefaultTagComm, EditorFactory.EditorDB.SeniorIosMultiSupremacy.UUID, aData.UUID);
                                                Dal.ExecuteNonQuery(_DefaultTagComm);
                                            }

                                            // Only rows that were actually written reach this
                                            // point; rows skipped by CanAction are not recorded.
                                            _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, aData.GroupUUID);

                                            // Both written and skipped rows advance the shared
                                            // counter through MyTools.CountIncrement before each
                                            // report.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Logs the failure and clears _TaskResult, so every later callback returns at
                    // its first check and the method returns false.
                    LogFactory.GetInstance().Print.Error(language.sTaxWtZUj7V, e);
                    _TaskResult = false;
                }
            }, _UpdateColumn);

            // True only if no callback threw; cancellation alone does not make it false.
            return _TaskResult;
        }
        #endregion

        /// <summary>
        /// 批量采种
        /// </summary>
        /// <param name="aDBHelper"></param>
        /// <param name="aCommand"></param>
        /// <param name="taskUuid"></param>
        /// <param name="updateColumn"></param>
        /// <param name="aKey"></param>
        /// <param name="updateTime"></param>
        /// <returns></returns>
        public static bool Many_AutoCollect(DBHelper aDBHelper, TaskCommand aCommand, List<long> taskUuid,
            SqlColumn[] updateColumn, DBKey aKey, DateTime updateTime)
        {
            // Follows the same flow as Many_Update, with two differences: rows are filtered by
            // CanAction2, which gets no EditorPara argument, and an empty TargetUrl is left
            // unchanged.
            if (aCommand == null) throw new ArgumentNullException("aCommand");

            // Shared by every callback; each written row adds its GroupUUID.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aDBHelper);


            // A shared failure flag, cleared only by a caught exception and returned at the end.
            var _TaskResult = true;
            var _SelectColumn = new SqlColumn[]
            {
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.UUID,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.TargetUrl,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.PreAppURL,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.AppleID,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.TakeBID,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.QYParameter,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.LoadCondition,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.LocalStatus,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.Tag,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.LastUpdateTime,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.CreateTime,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.GroupUUID
            };
            // These names choose the bound update parameters and the LocalStatus entries to
            // replace.
            var _UpdateColumn = updateColumn.Select(aT => aT.ColumnName).ToArray();

            // The same enum-derived validation scope as Many_Update, passed to CanAction2 and
            // ToValid.
            var _ValidColumns = Enum.GetNames(typeof(EBllValidColumn.TSeniorIosMultiSupremacy)).ToList();
            var _TaskCurrentCount = 0;
            // The total is the number of UUIDs, while the counter advances per row read.
            var _TaskTotalCount = taskUuid.Count;
            BllFactory.TaskTextMany(aCommand, taskUuid, aAction =>
            {
                try
                {
                    // Checked only at callback start; a callback that has started processes all of
                    // its rows.
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }

                    var aWheres = new List<SqlWhere>();
                    // The callback value filters this table by UUID.
                    var aWhere = Dal.GetWhereContain(ESqlConnectionSign.And, EditorFactory.EditorDB.SeniorIosMultiSupremacy.UUID, aAction);
                    aWheres.Add(aWhere);

                    // Commands are created once per callback and reused for each row.
                    using (var _SelectComm = Dal.GetSelectCommand(aDBHelper.Conn, aWheres, null, null, _SelectColumn))
                    {
                        using (var _UpdateComm = Dal.GetUpdateCommand(aDBHelper.Conn, 0, _UpdateColumn))
                        {
                            using (var _DefaultTagComm = Dal.GetDefaultTagCommand(aDBHelper.Conn, 0)) //TAG命令
                            {
                                using (var _Reader = Dal.ExecuteReader(_SelectComm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            var aData = new MSeniorIosMultiSupremacy();
                                            ReaderToModel(_Reader, aData, _SelectColumn);

                                            // Rows refused by CanAction2 skip validation and the
                                            // write but still count toward progress.
                                            if (!CanAction2(aData, _ValidColumns))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }

                                            // Validation failures become column/error-code pairs
                                            // for LocalStatus.
                                            var aValidResults = ToValid(aKey, aData, _ValidColumns, true);
                                            List<LocalStatusModel> aResultLocalStatusModels = null;
                                            if (aValidResults != null && aValidResults.Count > 0)
                                            {
                                                aResultLocalStatusModels = new List<LocalStatusModel>();
                                                foreach (var aT in aValidResults)
                                                {
                                                    var aM = new LocalStatusModel();
                                                    aM.ColumnName = aT.ColumnName;
                                                    aM.ErrorCode = aT.ErrorCode;
                                                    aResultLocalStatusModels.Add(aM);
                                                }
                                            }

                                            // Same merge as Many_Update: old entries for the
                                            // updated columns are replaced by the new results, and
                                            // entries for other columns are kept.
                                            var aLocalStatusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(aData.LocalStatus);
                                            if (aResultLocalStatusModels != null && aResultLocalStatusModels.Count > 0)
                                            {
                                                if (aLocalStatusModels != null)
                                                {
                                                    aLocalStatusModels.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName)); //干掉可能存在的同名数据
                                                }
                                                else
                                                {
                                                    aLocalStatusModels = new List<LocalStatusModel>();
                                                }


                                                aLocalStatusModels.AddRange(aResultLocalStatusModels); //加入校验结果
                                            }
                                            else
                                            {
                                                if (aLocalStatusModels != null)
                                                {
                                                    aLocalStatusModels.RemoveAll(e =>
                                                        _UpdateColumn.Contains(e.ColumnName)); //干掉可能存在的同名数据
                                                }
                                            }

                                            // A null or emptied list is stored as an empty string.
                                            if (aLocalStatusModels == null || aLocalStatusModels.Count == 0)
                                            {
                                                aData.LocalStatus = "";
                                            }
                                            else
                                            {
                                                aData.LocalStatus = JsonHelper.SerializeObject(aLocalStatusModels);
                                            }

                                            // Default becomes Update; Add and Update tags are
                                            // kept.
                                            if (aData.Tag == ETagType.Default)
                                            {
                                                aData.Tag = ETagType.Update;
                                            }

                                            aData.LastUpdateTime = updateTime;

                                            // UUID keys the update, and the model supplies only
                                            // the named columns.
                                            Dal.SetParameter(_UpdateComm, EditorFactory.EditorDB.SeniorIosMultiSupremacy.UUID, aData.UUID);
                                            Dal.SetParameter(_UpdateComm, aData, _UpdateColumn.ToArray());
                                            Dal.ExecuteNonQuery(_UpdateComm);
                                            // The tag command runs only when IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                Dal.SetParameter(_DefaultTagComm, EditorFactory.EditorDB.SeniorIosMultiSupremacy.UUID, aData.UUID);
                                                Dal.ExecuteNonQuery(_DefaultTagComm);
                                            }

                                            // Records the group of each written row.
                                            _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, aData.GroupUUID);

                                            // Written and skipped rows both advance progress.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Logs the failure and clears the flag, so later callbacks stop at once.
                    LogFactory.GetInstance().Print.Error(language.sMuwssPgYU, e);
                    _TaskResult = false;
                }
            }, _UpdateColumn);

            // False only if some callback threw.
            return _TaskResult;
        }

        /// <summary>
        /// 批量复制
        /// </summary>
        /// <param name="aDBHelper"></param>
        /// <param name="aComm"></param>
        /// <param name="taskUuid"></param>
        /// <param name="aData"></param>
        /// <param name="parentSelectColumns"></param>
        /// <param name="aKey"></param>
        /// <returns></returns>
        public static bool Many_Copy(DBHelper aDBHelper, TaskCommand aComm, List<long> taskUuid, MSeniorIosMultiSupremacy aData,
            SqlColumn[] parentSelectColumns, DBKey aKey)
        {
            // Inserts one copy of the template aData for each Group row matched by the callback's
            // UUID filter. Each copy gets that group's group and plan IDs and a new UUID from
            // GuidFactory, then is added to the grid index and tree status.
            if (aComm == null) throw new ArgumentNullException("aCommand");

            // Every inserted copy is added to the grid index under its group UUID.
            var _GridAgent = new GridIndexFactory(aDBHelper);
            var _TreeStatus = new TreeEditStatusFactory(aDBHelper);

            var _TaskResult = true;
            var _TaskCurrentCount = 0;
            var _TaskTotalCount = 0;
            BllFactory.TaskTextMany(aComm, taskUuid, aAction =>
            {
                try
                {
                    // Failure and cancel are checked before the group query and again before each
                    // group row.
                    if (!_TaskResult)
                    {
                        return;
                    }

                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    var aWheres = new List<SqlWhere>();
                    // This callback value filters Group rows by Group.UUID rather than this
                    // table's UUID, so taskUuid holds the UUIDs of target groups.
                    var aWhere = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, EditorFactory.EditorDB.Group.UUID,
                        aAction);
                    aWheres.Add(aWhere);

                    // One insert command serves every copy in this callback; its parameters are
                    // overwritten for each row.
                    using (var _InsertComm = Dal.GetInsertCommand(aDBHelper.Conn))
                    {
                        // The reader is handed to this lambda; parentSelectColumns must include
                        // Group.ID, UUID, PlanID and PlanUUID, since those are read by AsName
                        // below.
                        BGroup.GetDataReader(aDBHelper.Conn, aWheres, null, null, _Reader =>
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    // A return here only leaves the reader lambda, so the
                                    // remaining groups in this callback are skipped and the outer
                                    // callback then ends normally.
                                    if (!_TaskResult)
                                    {
                                        return;
                                    }

                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }

                                    var aC = new MSeniorIosMultiSupremacy();
                                    
                                    // BaseCopy fills the new model from the template first, so the
                                    // assignments that follow decide the group, plan, ID and UUID
                                    // values.
                                    aC.BaseCopy(aData);
                                    aC.GroupID = MyConvert.ToLong(_Reader[EditorFactory.EditorDB.Group.ID.AsName]);
                                    aC.GroupUUID = MyConvert.ToLong(_Reader[EditorFactory.EditorDB.Group.UUID.AsName]);
                                    aC.PlanID = MyConvert.ToLong(_Reader[EditorFactory.EditorDB.Group.PlanID.AsName]);
                                    aC.PlanUUID = MyConvert.ToLong(_Reader[EditorFactory.EditorDB.Group.PlanUUID.AsName]);
                                    // ID is zeroed and a fresh UUID is drawn from aKey, so a copy
                                    // never reuses the template's identity.
                                    aC.ID = 0;
                                    aC.UUID = GuidFactory.GetGuid(aKey);

                                    // The whole model is passed to bind the insert parameters.
                                    Dal.SetParameter(_InsertComm, aC);
                                    Dal.ExecuteNonQuery(_InsertComm);

                                    // The copy is indexed under its new group and UUID, and the
                                    // group is also recorded in tree status.
                                    _GridAgent.Add(EDataType.SeniorIosMultiSupremacy, aC.GroupUUID, aC.UUID);
                                    _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, aC.GroupUUID);

                                    MyTools.CountIncrement(ref _TaskCurrentCount);//当前进度+1
                                    aComm.ReportValue(_TaskCurrentCount,_TaskTotalCount);
                                }
                            }
                        }, parentSelectColumns.ToArray());
                    }
                }
                catch (Exception e)
                {
                    // Logs the exception and clears the flag, so later callbacks and reader rows
                    // stop at their checks.
                    LogFactory.GetInstance().Print.Error(e);
                    _TaskResult = false;
                }
            });
            // False only if some callback threw.
            return _TaskResult;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="aDBHelper"></param>
        /// <param name="aComm"></param>
        /// <param name="taskUuid"></param>
        /// <returns></returns>
        public static bool Many_Delete(DBHelper aDBHelper, TaskCommand aComm, List<long> taskUuid)
        {
            // Removes rows by UUID. Rows tagged Add are removed from the grid index and deleted
            // through the delete command, and all other rows go through the restore command. The
            // group of each row is recorded in tree status.
            if (aComm == null) throw new ArgumentNullException("aCommand");

            var _GridAgent = new GridIndexFactory(aDBHelper);
            // Receives the GroupUUID of every processed row, whichever path it took.
            var _TreeStatus = new TreeEditStatusFactory(aDBHelper);


            var _TaskResult = true;
            var _TaskCurrentCount = 0;
            var _TaskTotalCount = 0;
            // Only the key, the tag and the group are needed to choose the path and record the
            // group.
            var _SelectColumns = new SqlColumn[]
            {
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.UUID,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.Tag,
                EditorFactory.EditorDB.SeniorIosMultiSupremacy.GroupUUID
            };
            var _ParentDic = new ConcurrentDictionary<long, long>();
            BllFactory.TaskTextMany(aComm, taskUuid, aAction =>
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }

                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    var aWheres = new List<SqlWhere>();
                    // The callback value filters this table by UUID.
                    var aWhere = Dal.GetWhereContain(
                        ESqlConnectionSign.And, EditorFactory.EditorDB.SeniorIosMultiSupremacy.UUID, aAction);
                    aWheres.Add(aWhere);

                    using (var _SelectComm = Dal.GetSelectCommand(aDBHelper.Conn, aWheres,null, null, _SelectColumns))
                    {
                        // Both the restore and delete commands are created up front; each row uses
                        // the one its tag selects.
                        using (var _RestoreComm = Dal.GetRestoreCommand(aDBHelper.Conn, 0))
                        {
                            using (var _DeleteComm = Dal.GetDeleteCommand(aDBHelper.Conn, 0))
                            {
                                using (var _Reader = Dal.ExecuteReader(_SelectComm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            // Unlike the update methods, failure and cancel are
                                            // checked again for each row; a return here leaves the
                                            // whole callback and disposes the reader and commands.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }

                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            var aData = new MSeniorIosMultiSupremacy();
                                            ReaderToModel(_Reader, aData, _SelectColumns);
                                            //1是添加 
                                            if (aData.Tag == ETagType.Add)
                                            {
                                                // The grid index entry is removed before the row is
                                                // deleted.
                                                _GridAgent.Delete(EDataType.SeniorIosMultiSupremacy, aData.UUID);
                                                Dal.SetParameter(_DeleteComm, EditorFactory.EditorDB.SeniorIosMultiSupremacy.UUID, aData.UUID);
                                                Dal.ExecuteNonQuery(_DeleteComm);
                                            }
                                            //其他的是修改和默认，转入软删除
                                            else
                                            {
                                                // Rows on this path keep their grid index entry.
                                                Dal.SetParameter(_RestoreComm, EditorFactory.EditorDB.SeniorIosMultiSupremacy.UUID, aData.UUID);
                                                Dal.ExecuteNonQuery(_RestoreComm);
                                            }

                                            _ParentDic[aData.GroupUUID] = aData.GroupUUID;

                                            // Records the group for both the delete and restore
                                            // paths.
                                            _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, aData.GroupUUID);

                                            // The counter advances once per row processed.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);//当前进度+1
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Logs the exception and clears the flag, so later callbacks and rows stop at
                    // their checks.
                    LogFactory.GetInstance().Print.Error(e);
                    _TaskResult = false;
                }
            });
            // False only if some callback threw; cancellation alone still returns true.
            return _TaskResult;
        }
    }
}
