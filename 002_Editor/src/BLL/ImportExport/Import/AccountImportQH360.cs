/*
 * Copies plans, groups and keywords from a source database into an import database during an
 * account import, and merges validation errors into each row's stored LocalStatus JSON.
 * ImportPlanRecord and UpdateGroupRecord give an incoming model the identity of an existing row,
 * validate only the update columns and run a prepared update command, plus a tag command when
 * IgnoreTagCheck is 0. ProcessGroupsOfPlan and AddKeywordList stream one parent's source rows
 * through a reader and pass each row to ImportGroupRecord or ImportKeywordRecord. Those two fill
 * in defaults and parent links, validate the row, insert it and register it with the grid, tree
 * and tree-status helpers. Each method checks taskCommand.IsCancel, and the per-record methods
 * return failures as an ImportReportModel with isError set instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.BLL.Factory;
using Editor.BLL.EditorDB;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB.TableColumn;

namespace Editor.BLL.ImportExport.Import
{

    /// <summary>
    /// 帐户导入（360）
    /// </summary>
    public partial class AccountImportQH360
    {
        /// <summary>
        /// 更新一条计划（同账户）
        /// </summary>
        /// <param name="aUpdateCommand"></param>
        /// <param name="aTagCommand"></param>
        /// <param name="aUpdateColumns"></param>
        /// <param name="aTreeStatusModel"></param>
        /// <param name="aModel"></param>
        /// <param name="aPlanModel"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel ImportPlanRecord(DbCommand aUpdateCommand, DbCommand aTagCommand, List<string> aUpdateColumns
            , Editor.BLL.Factory.TreeEditStatusFactory aTreeStatusModel, MPlan aModel, MPlan aPlanModel)
        {
            // The report starts as a success for the plan data type. Only the catch block turns it
            // into an error, so a cancel returns it as a success.
            ImportReportModel _ImportReport = new ImportReportModel();
            _ImportReport.DataType = EDataType.Plan;
            _ImportReport.isError = false;

            try
            {
                // A cancel returns before the model is changed or any SQL runs, so nothing is
                // written for this plan.
                if (taskCommand.IsCancel == true)
                {
                    //中断
                    return _ImportReport;
                }

                // The incoming model takes the stored plan's UUID, Tag and ID. The update then
                // targets the existing row, and the tag check below sees the stored tag rather
                // than the imported one.
                aModel.UUID = aPlanModel.UUID;
                aModel.Tag = aPlanModel.Tag;
                aModel.ID = aPlanModel.ID;

                // Only the columns in aUpdateColumns are validated. Each ValidResult returned
                // becomes a LocalStatusModel holding just its column name and error code.
                List<Editor.Domain.Error.ValidResult> validList = Editor.BLL.EditorDB.BPlan.ToValid(taskCommand.Key, aModel, aUpdateColumns, true);

                //1.有效性 2.去重 3.信息完整
                List<LocalStatusModel> localStatus = null;

                if (validList != null && validList.Count > 0)
                {
                    localStatus = new List<LocalStatusModel>();

                    //更新状态
                    foreach (var item in validList)
                    {
                        LocalStatusModel l = new LocalStatusModel();
                        l.ColumnName = item.ColumnName;
                        l.ErrorCode = item.ErrorCode;

                        localStatus.Add(l);
                    }

                }

                // The stored status is merged with the new errors. Example: stored entries {blank,
                // 0} and {Name, 5} with a new error {Price, 7} give {Name, 5}, {Price, 7}. A null
                // result from Deserialize is replaced by a new list when there are new errors to
                // add.
                List<Domain.Common.LocalStatusModel> oldLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(aPlanModel.LocalStatus);
                if (localStatus != null && localStatus.Count > 0)
                {
                    if (oldLocalStatus == null)
                    {
                        oldLocalStatus = new List<LocalStatusModel>();
                    }
                    else
                    {
                        // Blank markers, entries with an empty ColumnName and ErrorCode 0
                        // are dropped before the new errors are appended, so a stored
                        // list never mixes a blank marker with real errors.
                        oldLocalStatus.RemoveAll(c => c.ColumnName == "" && c.ErrorCode == 0);
                    }
                    oldLocalStatus.AddRange(localStatus);
                }
                else if (oldLocalStatus != null)
                {
                    // With no new errors, the stored errors are kept and only blank markers are
                    // removed. A clean validation does not clear earlier errors.
                    oldLocalStatus.RemoveAll(c => c.ColumnName == "" && c.ErrorCode == 0);
                }
                // A null or empty merged list is stored as an empty string. A plan whose stored
                // status held only blank markers therefore ends up with no status text.
                if (oldLocalStatus == null || oldLocalStatus.Count == 0)
                {
                    aModel.LocalStatus = "";
                }
                else
                {
                    aModel.LocalStatus = JsonHelper.SerializeObject(oldLocalStatus);
                }

                // A Default tag becomes Update so the plan is marked as changed. Any other stored
                // tag is kept as it is.
                if (aModel.Tag == ETagType.Default)
                {
                    aModel.Tag = ETagType.Update;
                }

                // The UUID is added to ImportedPlanUuids before the SQL runs. It stays recorded
                // even if the update below throws.
                ImportedPlanUuids.Add(aModel.UUID);

                //执行SQL
                DalFactory.EditorDB.Plan.SetParameter(aUpdateCommand, CPlan.UUID, aModel.UUID);
                // The key parameter is bound first, then the value of each update column from the
                // model. The command comes in prepared, so this call only rebinds its parameters.
                DalFactory.EditorDB.Plan.SetParameter(aUpdateCommand, aModel, aUpdateColumns.ToArray());
                DalFactory.EditorDB.Plan.ExecuteNonQuery(aUpdateCommand);

                // The tag command runs only when IgnoreTagCheck is 0. Any other value leaves only
                // the update above.
                if (EditorConfig.IgnoreTagCheck == 0)
                {
                    DalFactory.EditorDB.Plan.SetParameter(aTagCommand, CPlan.UUID, aModel.UUID);
                    DalFactory.EditorDB.Plan.ExecuteNonQuery(aTagCommand);
                }


                // Passes -1L in the slot where the group and keyword paths pass their parent's
                // UUID.
                aTreeStatusModel.Add(EDataType.Plan, -1L);
                return _ImportReport;
            }
            catch (Exception ex)
            {
                // A failure is logged and returned as an error report whose ErrorData comes from
                // GetErrorData on the message. The exception does not propagate, so callers must
                // check isError.
                LogContext.GetLogger().Print.Error(ex);

                _ImportReport.isError = true;
                _ImportReport.ErrorData = GetErrorData(ex.Message);
                return _ImportReport;
            }

        }

        /// <summary>
        /// 添加组列表
        /// </summary>
        /// <param name="aPlanUUID"></param>
        /// <param name="aPlanModel"></param>
        /// <param name="aSourceKey"></param>
        /// <param name="aImportKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeAgent"></param>
        /// <param name="aTreeStatusModel"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ProcessGroupsOfPlan(long aPlanUUID, MPlan aPlanModel, DBKey aSourceKey, DBKey aImportKey, Editor.BLL.Factory.GridIndexFactory aGridAgent, Editor.BLL.Factory.TreeNodeFactory aTreeAgent, Editor.BLL.Factory.TreeEditStatusFactory aTreeStatusModel)
        {
            ImportReportModel _ImportReport = new ImportReportModel();
            _ImportReport.DataType = EDataType.Group;
            _ImportReport.isError = false;

            try
            {
                // The commands are built on the connection for aImportKey, while rows are read
                // through a separate DBHelper on aSourceKey. The two keys may name different
                // databases.
                DBHelper db = new DBHelper(aImportKey);
                DbCommand _GroupInsertCommand = DalFactory.EditorDB.Group.GetInsertCommand(db.Conn);

                // The plan link and tag columns are combined with the keys of the configured group
                // column map. Distinct removes columns listed in both, so the update command gets
                // each column once.
                List<string> _UpdateColumns = new List<string>() { CGroup.PlanUUID, CGroup.PlanID, CGroup.Tag };
                _UpdateColumns.AddRange(ImportUpdateColumn.QH360Column.GroupColumn.Keys.ToList());
                _UpdateColumns = _UpdateColumns.Distinct().ToList();

                DbCommand _GroupUpdateCommand = DalFactory.EditorDB.Group.GetUpdateCommand(db.Conn, 0, _UpdateColumns.ToArray());
                DbCommand _GroupTagCommand = DalFactory.EditorDB.Group.GetDefaultTagCommand(db.Conn, 0);

                List<SqlWhere> whereList = new List<SqlWhere>();

                // The filter selects only source groups whose PlanUUID equals aPlanUUID.
                SqlWhere where = DalFactory.EditorDB.Group.GetWhereEqual(ESqlConnectionSign.And, CGroup.PlanUUID, aPlanUUID);

                whereList.Add(where);

                // The callback reads the rows until a cancel. A row whose ImportGroupRecord
                // reports an error does not end the loop.
                BGroup.GetDataReader(new DBHelper(aSourceKey).Conn, whereList, null, null, (reader) =>
                {
                    while (reader.Read())
                    {
                        // On cancel, the reader is closed and disposed inside the callback and the
                        // lambda returns. The method still returns true, so a cancelled run looks
                        // like a success to the caller.
                        if (taskCommand.IsCancel == true)
                        {
                            //中断
                            reader.Close();
                            reader.Dispose();
                            return;
                        }

                        // Each row is mapped into a fresh MGroup and passed with null as
                        // aGroupModel. Every source group is therefore inserted as a new row under
                        // aPlanModel.
                        var groupModel = new MGroup();
                        BGroup.ReaderToModel(reader, groupModel);

                        ImportReportModel tempReport = ImportGroupRecord(_GroupInsertCommand, aPlanModel, aGridAgent, aTreeAgent, aTreeStatusModel, groupModel, null);
                    }
                });
                // True means reading finished or was cancelled without an exception. Per-row
                // errors are caught inside ImportGroupRecord and do not change this result.
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from building the commands or reading the source end the whole batch:
                // they are logged and reported as false.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 添加一条组
        /// </summary>
        /// <param name="aInsertCommand"></param>
        /// <param name="aPlanModel"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aModel"></param>
        /// <param name="aGroupModel"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel ImportGroupRecord(DbCommand aInsertCommand, MPlan aPlanModel, Editor.BLL.Factory.GridIndexFactory aGridAgent
            , Editor.BLL.Factory.TreeNodeFactory aTreeAgent, Editor.BLL.Factory.TreeEditStatusFactory aTreeStatus, MGroup aModel, MGroup aGroupModel)
        {
            // The report starts as a success for the group data type. A cancel returns it as a
            // success, and only the catch block marks an error.
            ImportReportModel _ImportReport = new ImportReportModel();
            _ImportReport.DataType = EDataType.Group;
            _ImportReport.isError = false;
            try
            {
                if (taskCommand.IsCancel == true)
                {
                    //中断
                    return _ImportReport;
                }

                //设置默认值
                BGroup.SetAddDefault(taskCommand.Key, aModel);

                // The parent link is set after SetAddDefault, so the plan's UUID and ID replace
                // any defaults. UpdateRepeat and UpdateBak then run on the linked model.
                aModel.PlanUUID = aPlanModel.UUID;
                aModel.PlanID = aPlanModel.ID;

                //去重
                BGroup.UpdateRepeat(aModel);
                BGroup.UpdateBak(aModel);

                // Validation gets null for the columns, unlike the update path, which passes its
                // column list. It runs after defaults, the parent link and UpdateRepeat/UpdateBak,
                // so it checks the final values to be inserted.
                List<Editor.Domain.Error.ValidResult> validList = Editor.BLL.EditorDB.BGroup.ToValid(taskCommand.Key, aModel, null, true);

                //1.有效性 2.去重 3.信息完整
                List<LocalStatusModel> localStatus = null;

                if (validList != null && validList.Count > 0)
                {
                    localStatus = new List<LocalStatusModel>();

                    //更新状态
                    foreach (var item in validList)
                    {
                        LocalStatusModel l = new LocalStatusModel();
                        l.ColumnName = item.ColumnName;
                        l.ErrorCode = item.ErrorCode;

                        localStatus.Add(l);
                    }

                }

                // A new row has no stored status to merge. Its status is just the new errors as
                // JSON, or an empty string when validation returned none.
                if (localStatus == null || localStatus.Count == 0)
                {
                    aModel.LocalStatus = "";
                }
                else
                {
                    aModel.LocalStatus = JsonHelper.SerializeObject(localStatus);
                }

                //执行SQL
                DalFactory.EditorDB.Group.SetParameter(aInsertCommand, aModel);
                DalFactory.EditorDB.Group.ExecuteNonQuery(aInsertCommand);

                // This runs only after the insert succeeds. The plan UUID is stored as both key
                // and value, and the indexer overwrites, so many groups of one plan leave a single
                // entry.
                UpdatedPlanIds[aModel.PlanUUID] = aModel.PlanUUID;

                // The new group is registered with the grid index and the tree under its plan's
                // UUID; the tree entry also gets the group's name and Pause value. The tree status
                // gets an entry for the plan's UUID. None of this runs if the insert threw.
                aGridAgent.Add(EDataType.Group, aPlanModel.UUID, aModel.UUID);
                aTreeAgent.Add(EDataType.Group, aPlanModel.UUID, aModel.UUID, 0, aModel.Name, aModel.Pause);
                aTreeStatus.Add(EDataType.Group, aPlanModel.UUID);
                return _ImportReport;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

                _ImportReport.isError = true;
                _ImportReport.ErrorData = GetErrorData(ex.Message);
                return _ImportReport;
            }
        }

        /// <summary>
        /// 更新一条组（同计划，同账户）
        /// </summary>
        /// <param name="aUpdateCommand"></param>
        /// <param name="aTagCommand"></param>
        /// <param name="aPlanModel"></param>
        /// <param name="aUpdateColumns"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aModel"></param>
        /// <param name="aGroupModel"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel UpdateGroupRecord(DbCommand aUpdateCommand, DbCommand aTagCommand, MPlan aPlanModel, List<string> aUpdateColumns
            , Editor.BLL.Factory.TreeEditStatusFactory aTreeStatus, MGroup aModel, MGroup aGroupModel)
        {
            // This follows the same report pattern as the other per-record methods: success unless
            // the catch block runs.
            ImportReportModel _ImportReport = new ImportReportModel();
            _ImportReport.DataType = EDataType.Group;
            _ImportReport.isError = false;
            try
            {
                if (taskCommand.IsCancel == true)
                {
                    //中断
                    return _ImportReport;
                }

                // The UUID, Tag and ID come from the stored group, and the parent link from
                // aPlanModel. Unlike ImportGroupRecord, there is no SetAddDefault or UpdateRepeat
                // step, and only aUpdateColumns are validated.
                aModel.UUID = aGroupModel.UUID;
                aModel.Tag = aGroupModel.Tag;
                aModel.ID = aGroupModel.ID;
                aModel.PlanUUID = aPlanModel.UUID;
                aModel.PlanID = aPlanModel.ID;

                List<Editor.Domain.Error.ValidResult> validList = Editor.BLL.EditorDB.BGroup.ToValid(taskCommand.Key, aModel, aUpdateColumns, true);

                //1.有效性 2.去重 3.信息完整
                List<LocalStatusModel> localStatus = null;

                if (validList != null && validList.Count > 0)
                {
                    localStatus = new List<LocalStatusModel>();

                    //更新状态
                    foreach (var item in validList)
                    {
                        LocalStatusModel l = new LocalStatusModel();
                        l.ColumnName = item.ColumnName;
                        l.ErrorCode = item.ErrorCode;

                        localStatus.Add(l);
                    }

                }

                // This uses the same merge rule as the plan update. Blank markers are dropped, new
                // errors are appended after the stored ones, and stored errors are kept when
                // validation is clean.
                List<LocalStatusModel> oldLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(aGroupModel.LocalStatus);
                if (localStatus != null && localStatus.Count > 0)
                {
                    if (oldLocalStatus == null)
                    {
                        oldLocalStatus = new List<LocalStatusModel>();
                    }
                    else
                    {
                        oldLocalStatus.RemoveAll(c => c.ColumnName == "" && c.ErrorCode == 0);
                    }
                    oldLocalStatus.AddRange(localStatus);
                }
                else if (oldLocalStatus != null)
                {
                    oldLocalStatus.RemoveAll(c => c.ColumnName == "" && c.ErrorCode == 0);
                }
                if (oldLocalStatus == null || oldLocalStatus.Count == 0)
                {
                    aModel.LocalStatus = "";
                }
                else
                {
                    aModel.LocalStatus = JsonHelper.SerializeObject(oldLocalStatus);
                }

                // A Default tag becomes Update to mark the group as changed. Any other stored tag
                // is left as it is.
                if (aModel.Tag == ETagType.Default)
                {
                    aModel.Tag = ETagType.Update;
                }

                // The group UUID is added to ImportedGroupUuids before the update runs, so it
                // stays recorded even if the SQL throws.
                ImportedGroupUuids.Add(aModel.UUID);

                //更新组
                DalFactory.EditorDB.Group.SetParameter(aUpdateCommand, CGroup.UUID, aModel.UUID);
                DalFactory.EditorDB.Group.SetParameter(aUpdateCommand, aModel, aUpdateColumns.ToArray());
                DalFactory.EditorDB.Group.ExecuteNonQuery(aUpdateCommand);

                // As with plans, the tag command runs only when IgnoreTagCheck is 0.
                if (EditorConfig.IgnoreTagCheck == 0)
                {
                    DalFactory.EditorDB.Group.SetParameter(aTagCommand, CGroup.UUID, aModel.UUID);
                    DalFactory.EditorDB.Group.ExecuteNonQuery(aTagCommand);
                }

                // Only the tree status is updated for the parent plan. Unlike the insert path, no
                // grid or tree node entry is added.
                aTreeStatus.Add(EDataType.Group, aPlanModel.UUID);
                return _ImportReport;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

                _ImportReport.isError = true;
                _ImportReport.ErrorData = GetErrorData(ex.Message);
                return _ImportReport;
            }
        }

        /// <summary>
        /// 添加关键词列表
        /// </summary>
        /// <param name="aGroupUUID"></param>
        /// <param name="aGroupModel"></param>
        /// <param name="aSourceKey"></param>
        /// <param name="aImportKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatusModel"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool AddKeywordList(long aGroupUUID, MGroup aGroupModel, DBKey aSourceKey, DBKey aImportKey
            , Editor.BLL.Factory.GridIndexFactory aGridAgent, Editor.BLL.Factory.TreeEditStatusFactory aTreeStatusModel)
        {
            ImportReportModel _ImportReport = new ImportReportModel();
            _ImportReport.DataType = EDataType.Keyword;
            _ImportReport.isError = false;

            try
            {
                // The insert, update and tag commands are built on the import connection. Source
                // keywords are read through a separate DBHelper on aSourceKey.
                DBHelper db = new DBHelper(aImportKey);

                DbCommand _KeywordInsertCommand = DalFactory.EditorDB.Keyword.GetInsertCommand(db.Conn);

                // The column list is built the same way as for groups: plan link and tag columns
                // plus the keys of the configured keyword column map, with duplicates removed.
                List<string> _UpdateColumns = new List<string>() { CKeyword.PlanUUID, CKeyword.PlanID, CKeyword.Tag };
                _UpdateColumns.AddRange(ImportUpdateColumn.QH360Column.KeywordColumn.Keys.ToList());
                _UpdateColumns = _UpdateColumns.Distinct().ToList();

                // When TagKeywordOpt is Ignore, MatchType is removed from the update columns even
                // when the configured map lists it. With any other setting it stays if present.
                if (_UpdateColumns.Contains(CKeyword.MatchType) && SelectResult.Setting.TagKeywordOpt == TagKeywordOperat.Ignore)
                {
                    //组变了，关键词就不要更新匹配模式了
                    _UpdateColumns.Remove(CKeyword.MatchType);
                }

                DbCommand _KeywordUpdateCommand = DalFactory.EditorDB.Keyword.GetUpdateCommand(db.Conn, 0, _UpdateColumns.ToArray());
                DbCommand _KeywordTagCommand = DalFactory.EditorDB.Keyword.GetDefaultTagCommand(db.Conn, 0);

                List<SqlWhere> whereList = new List<SqlWhere>();
                // The filter selects only source keywords whose GroupUUID equals aGroupUUID.
                SqlWhere where = DalFactory.EditorDB.Keyword.GetWhereEqual(ESqlConnectionSign.And, CKeyword.GroupUUID, aGroupUUID);

                whereList.Add(where);

                List<string> selColumnsList = new List<string>() { CKeyword.UUID, CKeyword.PlanUUID, CKeyword.PlanID };
                if (SelectResult.Setting.TagKeywordOpt == TagKeywordOperat.Replace)
                {
                    selColumnsList.AddRange(new List<string>() { CKeyword.MatchType, CKeyword.GroupUUID, CKeyword.GroupID });
                }

                BKeyword.GetDataReader(new DBHelper(aSourceKey).Conn, whereList, null, null, (reader) =>
                {
                    while (reader.Read())
                    {
                        // The reader is closed on cancel.
                        if (taskCommand.IsCancel == true)
                        {
                            //中断
                            reader.Close();
                            reader.Dispose();
                            return;
                        }

                        // Each row becomes a fresh MKeyword, and null is passed as aKeywordModel.
                        // Every source keyword is therefore inserted as a new row under
                        // aGroupModel, and per-row errors do not stop the loop.
                        var keywordModel = new MKeyword();
                        BKeyword.ReaderToModel(reader, keywordModel);

                        ImportReportModel tempReport = ImportKeywordRecord(_KeywordInsertCommand, aGroupModel, aGridAgent, aTreeStatusModel, keywordModel, null);

                    }
                });
                // True covers both a finished and a cancelled read. Only an exception outside the
                // per-row calls returns false.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 添加一条关键词
        /// </summary>
        /// <param name="aInsertCommand"></param>
        /// <param name="aGroupModel"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aModel"></param>
        /// <param name="aKeywordModel"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel ImportKeywordRecord(DbCommand aInsertCommand, MGroup aGroupModel
            , Editor.BLL.Factory.GridIndexFactory aGridAgent, Editor.BLL.Factory.TreeEditStatusFactory aTreeStatus, MKeyword aModel, MKeyword aKeywordModel)
        {
            // The report starts as a success for the keyword data type. A cancel returns it
            // unchanged.
            ImportReportModel _ImportReport = new ImportReportModel();
            _ImportReport.DataType = EDataType.Keyword;
            _ImportReport.isError = false;
            try
            {
                if (taskCommand.IsCancel == true)
                {
                    //中断
                    return _ImportReport;
                }

                //设置默认值
                BKeyword.SetAddDefault(taskCommand.Key, aModel);

                // The plan link is copied from the group model, so the keyword takes whatever
                // PlanUUID and PlanID the group carries. These assignments follow SetAddDefault
                // and override any defaults it set.
                aModel.PlanUUID = aGroupModel.PlanUUID;
                aModel.PlanID = aGroupModel.PlanID;

                aModel.GroupUUID = aGroupModel.UUID;
                aModel.GroupID = aGroupModel.ID;

                //去重
                BKeyword.UpdateRepeat(aModel);
                BKeyword.UpdateBak(aModel);

                // As for new groups, validation gets null columns and runs after defaults, parent
                // links and the UpdateRepeat/UpdateBak calls.
                List<Editor.Domain.Error.ValidResult> validList = Editor.BLL.EditorDB.BKeyword.ToValid(taskCommand.Key, aModel, null, true);

                //1.有效性 2.去重 3.信息完整
                List<LocalStatusModel> localStatus = null;

                if (validList != null && validList.Count > 0)
                {
                    localStatus = new List<LocalStatusModel>();

                    //更新状态
                    foreach (var item in validList)
                    {
                        LocalStatusModel l = new LocalStatusModel();
                        l.ColumnName = item.ColumnName;
                        l.ErrorCode = item.ErrorCode;

                        localStatus.Add(l);
                    }

                }

                // There is no stored status to merge for an insert. The field becomes the
                // serialized new errors, or an empty string when there are none.
                if (localStatus == null || localStatus.Count == 0)
                {
                    aModel.LocalStatus = "";
                }
                else
                {
                    aModel.LocalStatus = JsonHelper.SerializeObject(localStatus);
                }

                //执行SQL
                DalFactory.EditorDB.Keyword.SetParameter(aInsertCommand, aModel);
                DalFactory.EditorDB.Keyword.ExecuteNonQuery(aInsertCommand);

                // This runs only after a successful insert. The parent group UUID is stored as
                // both key and value, so many keywords under one group leave a single entry.
                UpdatedGroupIds[aModel.GroupUUID] = aModel.GroupUUID;

                // The keyword is added to the grid index under its group's UUID, and the group
                // gets a tree status entry. Keywords get no tree node of their own here.
                aGridAgent.Add(EDataType.Keyword, aGroupModel.UUID, aModel.UUID);
                aTreeStatus.Add(EDataType.Keyword, aGroupModel.UUID);
                return _ImportReport;
            }
            catch (Exception ex)
            {
                // A failure is logged and returned as an error report. The caller in
                // AddKeywordList keeps reading the next row.
                LogContext.GetLogger().Print.Error(ex);

                _ImportReport.isError = true;
                _ImportReport.ErrorData = GetErrorData(ex.Message);
                return _ImportReport;
            }
        }
    }
}
