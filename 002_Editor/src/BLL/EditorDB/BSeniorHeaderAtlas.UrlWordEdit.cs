using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using System.Text.RegularExpressions;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// //*中腰部轮播*//
    /// </summary>
    public partial class BSeniorHeaderAtlas
    {
        #region 数据粘贴相关

#if HEADERATLAS_OUTER_COLUMNS
        // ParentPaste_Copy_DiffKey: the column TargetUrlVue (its only tracking and check column), EModelOuter.JW_Group,
        // DBConfig.CheckRepeatErrCode/ReplaceErrCodeHelper.MatchErrCode: in no part under any name; nothing calls it (the
        // group's diff-key paste, BGroup.TransResourceNewLogic_ParentIntoPlan, reaches the keyword, idea, phone, windows, guides, lists, links, sublink and
        // short-sublink kinds, no senior kind).
        /// <summary>
        /// 数据粘贴(使用连带修改及连带删除时，用指定外键新数据粘贴)
        /// </summary>
        /// <param name="aComm">任务控制器</param>
        /// <param name="aTargetKey">目标工程</param>
        /// <param name="aSourceKey">来源工程</param>
        /// <param name="aGridAgent">表头索引代理</param>
        /// <param name="aTreeStatus">目录编辑状态</param>
        /// <param name="aOldGroupUUID">查询条件，旧分组UUID</param>
        /// <param name="aNewPlanUUID">指定计划UUID</param>
        /// <param name="aNewPlanID">指定计划ID</param>
        /// <param name="aNewGroupUUID">指定分组UUID</param>
        /// <param name="aNewGroupID">指定分组ID</param>
        /// <returns>返回处理结果</returns>
        public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm, DBKey aTargetKey, DBKey aSourceKey,
            GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            // Any exception in the copy is logged and reported as false. Rows already inserted
            // through the target connection are not rolled back here.
            try
            {
                // Cancellation is checked before any connection is opened, once per row inside the
                // read loop, and again before the duplicate check. A cancelled paste returns false
                // and skips the duplicate check.
                if (aComm.IsCancel) { return false; }
                // Rows are read from the source project and written to the target project through
                // separate helpers, so source and target may be different databases.
                DBHelper dbReader = new DBHelper(aSourceKey);
                DBHelper dbWriter = new DBHelper(aTargetKey);

	            // Only the "TargetUrlVue" column takes part in the tracking-parameter update for
	            // each pasted row.
	            List<String> UpdateColumns = new List<String>() { "TargetUrlVue" };
                // The default tracking parameter is formatted with the target project's key, so
                // pasted rows get the target project's value, not the source's.
                String defaultPara = String.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key);

                // This is used as a set of group UUIDs that received rows. Every row goes to the
                // same new group, so it holds at most one key. It stays empty when the source
                // group has no rows, and then the duplicate check is skipped.
                ConcurrentDictionary<long, long> groupUUID = new ConcurrentDictionary<long, long>();

                // One insert command is built once and reused for every row. Only its parameters
                // are reset per row.
                DbCommand insertCmd_sub = dal.GetInsertCommand(dbWriter.Conn);

                List<SqlWhere> wheres = new List<SqlWhere>();
                // Only rows of the old group are copied. The old plan and group keys are then
                // overwritten with the supplied new ones.
                SqlWhere where1 = dal.GetWhereEqual(ESqlConnectionSign.And, EnumHelper.GetDescription(EModelOuter.JW_Group), aOldGroupUUID);//设置条件分组id
                wheres.Add(where1);

                using( DbCommand queryCommand = dal.GetSelectCommand(dbReader.Conn, wheres)
                        ) {
                    using (DbDataReader reader = dal.ExecuteReader(queryCommand)) {
                        if (reader != null) {
                            while (reader.Read()) {
                                if (aComm.IsCancel) { return false; }

                                MSeniorHeaderAtlas aSource = new MSeniorHeaderAtlas();

                                ReaderToModel(reader, aSource);

                                // The foreign keys are replaced before defaults and validation
                                // run, so both see the row as it will exist under the new plan and
                                // group.
                                aSource.GroupID = aNewGroupID;
                                aSource.GroupUUID = aNewGroupUUID;
                                aSource.PlanID = aNewPlanID;
                                aSource.PlanUUID = aNewPlanUUID;

                                // SetAddDefault runs after the keys are rewritten and before
                                // validation, so validation checks the values that will actually
                                // be inserted.
                                SetAddDefault(aTargetKey,aSource);

                                List<String> ValidColumns = new List<String>() { "TargetUrlVue"
                                                                                , "TargetUrl" };
                                // Only the two URL columns are validated for a pasted row.
                                List<ValidResult> validresult = ToValid(aTargetKey, aSource, ValidColumns, true);

                                List<LocalStatusModel> localstatus = new List<LocalStatusModel>();
                                if (validresult != null && validresult.Count > 0)
                                {
                                    foreach (ValidResult item in validresult)
                                    {
                                        LocalStatusModel temp = new LocalStatusModel();
                                        temp.ColumnName = item.ColumnName;
                                        temp.ErrorCode = item.ErrorCode;
                                        localstatus.Add(temp);
                                    }
                                }

                                // LocalStatus holds a JSON list of per-column errors. Entries
                                // matching the duplicate-check error code are always dropped here,
                                // because duplicates are re-evaluated for the whole group after
                                // the loop. Other existing entries are kept, and the new
                                // validation errors are appended.
                                List<LocalStatusModel> repeatdata = JsonHelper.Deserialize<List<LocalStatusModel>>(aSource.LocalStatus);
                                if (localstatus != null && localstatus.Count > 0)
                                {
                                    if (repeatdata == null)
                                    { repeatdata = new List<LocalStatusModel>(); }
                                    else
                                    { repeatdata.RemoveAll(i => ReplaceErrCodeHelper.MatchErrCode(DBConfig.CheckRepeatErrCode, i.ErrorCode)); }
                                    repeatdata.AddRange(localstatus);
                                }
                                else
                                {
                                    if (repeatdata != null)
                                    {
                                        repeatdata.RemoveAll(i => ReplaceErrCodeHelper.MatchErrCode(DBConfig.CheckRepeatErrCode, i.ErrorCode));
                                    }
                                }
                                // An empty list is stored as an empty string, not "[]", so a row
                                // with no errors carries no status text.
                                if (repeatdata == null || repeatdata.Count == 0)
                                { aSource.LocalStatus = ""; }
                                else
                                { aSource.LocalStatus = JsonHelper.SerializeObject(repeatdata); }

                                // The tracking parameter is applied after validation, so the
                                // validated values are not the ones changed by this step.
                                UpdateTrackPara(aTargetKey,aSource, UpdateColumns, defaultPara);

                                dal.SetParameter(insertCmd_sub, aSource);
                                dal.ExecuteNonQuery(insertCmd_sub);

                                // The grid index and the tree edit status are updated for every
                                // inserted row, both under the new group.
                                aGridAgent.Add(EDataType.Plan, aNewGroupUUID, aSource.UUID);

                                aTreeStatus.Add(EDataType.Plan, aNewGroupUUID);

                                groupUUID[aNewGroupUUID] = aNewGroupUUID;

                            }
                        }
                    }
                }
                

                if (aComm.IsCancel) { return false; }

                //检测重复
                if (EditorConfig.IgnoreRepeatCheck == 0 && groupUUID.Count > 0)
                {
                    RepeatValid(dbWriter.Conn, groupUUID.Keys.ToList());
                }

                return true;
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e); return false;
            }
        }
#endif

		#endregion

        #region URl编辑

#if HEADERATLAS_OUTER_COLUMNS
        // URLEdit: JW_URL/JW_StaticGvs/JW_ThirdUrl/JW_PlanGoogle columns (EModelOuter), UpdateTime/UpdateUID,
        // GetColumnSelectForDescription, DBConfig/ReplaceErrCodeHelper, DBHelper.CurrTransaction/Release: in no part under any
        // name; nothing calls it.
        /// <summary>
        /// URL编辑
        /// </summary>
        /// <param name="aComm">任务控制器</param>
        /// <param name="aKey">工程标识</param>
        /// <param name="aSelectedUuid">要处理的UUID集合</param>
        /// <param name="aData">URL编辑数据</param>
        /// <returns>返回编辑结果，包括是否成功，具体错误信息等；返回编辑结果，包括是否成功，具体错误信息等</returns>
        public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, URLEditModel aData)
        {
            // All updates from every batch go through this single writer transaction, so the edit
            // is committed or rolled back as a whole.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();

            // If the setup throws, the transaction is rolled back and the writer is released in
            // finally.
            try
            {
                // These locals are declared before the local function that captures them. They are
                // assigned just before Parallel.ForEach so they are definitely assigned when the
                // batches run.
                List<String> _UpdateColumns;
                DateTime _UpdateTime;
                Int32 _TaskTotalCount;
                Int32 _TaskCurrentCount;
                Boolean _TaskResult;

                /// <summary>
                /// 线程数据编辑
                /// </summary>
                /// <param name="selectedUuid">要编辑的UUID集合</param>
                void ThreadURLEdit(List<Int64> selectedUuid)
                {
                    DBHelper helper = null;
                    DbCommand queryCommand = null;
                    DbCommand updateCmd = null;

                    try
                    {
                        // The check is repeated at the start of the batch, per row, and after the
                        // loop, so a cancel or a failed sibling batch stops work quickly.
                        if (aComm.IsCancel || !_TaskResult) { return; }
                        // UUIDs are joined into a literal IN list. For example, batch {5, 9, 12}
                        // gives " AND a.UUID IN (5,9,12) ".
                        String condition1 = String.Join(",", selectedUuid);
                        helper = new DBHelper(aKey);
                        queryCommand = dal.GetSelectCommand(helper.Conn, new List<SqlColumn>() {  dal.GetColumnSelectForDescription(EModelOuter.JW_Group)
                                                                                                 , dal.GetColumnSelectForDescription(EModelOuter.JW_Plan)
                                                                                                 , dal.GetColumnSelectForDescription(EModelOuter.JW_URL)
                                                                                                 , dal.GetColumnSelectForDescription(EModelOuter.JW_StaticGvs)
                                                                                                 , dal.GetColumnSelectForDescription(EModelOuter.JW_ThirdUrl)
                                                                                                 , dal.GetColumnSelectForDescription(Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl)
                                                                                                 , dal.GetColumnSelectForDescription(EModelOuter.JW_PlanGoogle) }, String.Format(" AND a.UUID IN ({0}) ", condition1),
                                                                                                 System.Array.Empty<SqlSort>());

                        using (DbDataReader reader = dal.ExecuteReader(queryCommand))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    if (aComm.IsCancel || !_TaskResult) { return; }

                                    MSeniorHeaderAtlas aSource = new MSeniorHeaderAtlas();

                                    ReaderToModel(reader, aSource, " AND a.UUID IN ({0}) ");

                                    // Rows where no selected column changed are only counted
                                    // toward progress. They are not validated, written, or marked
                                    // as edited.
                                    Boolean DataChanged = URLEditFun(aSource, aData);

                                    if (!DataChanged)
                                    {
                                        _IncrementTask();
                                        continue;
                                    }


                                    // Each changed row gets its own timestamp and the current user
                                    // as editor.
                                    aSource.UpdateTime = DateTime.Now;
                                    aSource.UpdateUID = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID;

                                    List<String> ValidColumns = new List<String>() { EnumHelper.GetDescription(EModelOuter.JW_Plan)
                                                                                , EnumHelper.GetDescription(EModelOuter.JW_PlanGoogle) };
                                    // Only the plan-related columns are validated after a URL
                                    // edit.
                                    List<ValidResult> validresult = ToValid(aKey, aSource, ValidColumns, true);
                                    if (validresult.Count > 0)
                                    {
                                        // Duplicate-check error codes are removed and the new
                                        // validation errors are appended. An empty result is
                                        // stored as an empty string.
                                        List<LocalStatusModel> localstatus = new List<LocalStatusModel>();
                                        if (validresult != null && validresult.Count > 0)
                                        {
                                            foreach (ValidResult item in validresult)
                                            {
                                                LocalStatusModel temp = new LocalStatusModel();
                                                temp.ColumnName = item.ColumnName;
                                                temp.ErrorCode = item.ErrorCode;
                                                localstatus.Add(temp);
                                            }
                                        }

                                        List<LocalStatusModel> repeatdata = JsonHelper.Deserialize<List<LocalStatusModel>>(aSource.LocalStatus);
                                        if (localstatus != null && localstatus.Count > 0)
                                        {
                                            if (repeatdata == null)
                                            { repeatdata = new List<LocalStatusModel>(); }
                                            else
                                            { repeatdata.RemoveAll(i => ReplaceErrCodeHelper.MatchErrCode(DBConfig.CheckRepeatErrCode, i.ErrorCode)); }
                                            repeatdata.AddRange(localstatus);
                                        }
                                        else
                                        {
                                            if (repeatdata != null)
                                            {
                                                repeatdata.RemoveAll(i => ReplaceErrCodeHelper.MatchErrCode(DBConfig.CheckRepeatErrCode, i.ErrorCode));
                                            }
                                        }
                                        if (repeatdata == null || repeatdata.Count == 0)
                                        { aSource.LocalStatus = ""; }
                                        else
                                        { aSource.LocalStatus = JsonHelper.SerializeObject(repeatdata); }

                                    }

                                    // The update command is built lazily from the first changed
                                    // row in this batch. Its column list comes from the edit
                                    // model, so it is the same for every row. A batch with no
                                    // changed rows never creates one.
                                    if (updateCmd == null)
                                    {
                                        updateCmd = dal.GetUpdateCommand(_DBHelper.Conn, aData.Coloums);
                                    }
                                    dal.SetParameter(updateCmd, aSource);
                                    // The update runs in the shared writer transaction, not on
                                    // this batch's read connection.
                                    dal.ExecuteNonQuery(_DBHelper.CurrTransaction, updateCmd);


                                    // Tree edit status is recorded per updated row. It is
                                    // committed only after the database commit succeeds.
                                    _TreeStatus.Edit(EDataType.Plan, aSource.UUID);

                                    _IncrementTask();
                                }
                            }
                        }


                        if (aComm.IsCancel || !_TaskResult) { return; }


                    }
                    catch (Exception e)
                    {
                        App.Logging.LogContext.GetLogger().Print.Error(e); _TaskResult = false; return;
                    }
                    finally
                    {
                        // The commands and the batch's read connection are always released,
                        // whether the batch finished, returned early, or failed.
                        if (queryCommand != null)
                        {
                            queryCommand.Dispose();
                        }
                        if (updateCmd != null)
                        {
                            updateCmd.Dispose();
                        }
                        if (helper != null)
                        {
                            helper.Release();
                        }
                    }
                    return;
                }

                // A cancel before any batch starts returns failure. The transaction is still
                // rolled back and released by finally.
                if (aComm.IsCancel) { _EditResult.Result = false; return _EditResult; }

                _UpdateColumns = new List<string>() { EnumHelper.GetDescription(EModelOuter.JW_Plan), EnumHelper.GetDescription(EModelOuter.JW_PlanTags), EnumHelper.GetDescription(EModelOuter.JW_PlanLabel) };
                _UpdateColumns.AddRange(aData.Coloums);

                _UpdateTime = DateTime.Now;
                // The progress total counts every selected UUID, including rows that end up
                // unchanged.
                _TaskTotalCount = aSelectedUuid.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;

                // The batches run one at a time, as they all write through the one shared
                // connection and transaction.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, ThreadURLEdit);

                // Any failed batch or a cancel discards all batches' updates. Commit happens only
                // when every batch succeeded.
                if (aComm.IsCancel || !_TaskResult) { _DBHelper.Rollback(); _EditResult.Result = false; return _EditResult; }
                _DBHelper.Commit();

                // Tree status is committed only after the database commit, so an aborted edit
                // leaves the tree unmarked.
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;

            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(e); _EditResult.Result = false; return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// URL编辑
        /// </summary>
        /// <param name="aSource">数据对象</param>
        /// <param name="aModel">URL编辑模型</param>
        /// <returns>返回处理结果</returns>
        public static Boolean URLEditFun(MSeniorHeaderAtlas aSource, URLEditModel aModel)
        {
            // Returns true if at least one selected column was changed. An exception is logged and
            // returns whatever changed before it, so earlier edits on the row are still written.
            Boolean DataChanged = false;
            try
            {
                foreach (string item in aModel.Coloums)
                {
                    switch (item)
                    {
                        // The "TargetUrl" column name edits the ShowUrl property. With IsSkipNull
                        // set, an empty display URL is left as is.
                        case "TargetUrl":
                            // Inside the switch, continue moves on to the next selected column.
                            if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.ShowUrl)) { continue; }
                            {
                                URLEditResult editResult = URLEditHelper.URLEdit(aSource.ShowUrl, aModel);
                                if (!editResult.Result) { continue; }
                                aSource.ShowUrl = editResult.NewValue;
                                DataChanged = true;
                            }
                            break;

                        // The "TargetUrlVue" column name edits the TargetUrl property through the
                        // HTTP-aware helper.
                        case "TargetUrlVue":
							if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.TargetUrl)) { continue; }
                            {
                                URLEditResult editResult = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                                if (editResult.Result)
                                {
                                    aSource.TargetUrl = editResult.NewValue;
                                    DataChanged = true;
                                }
                            }
                            break;

                

                        // Column names not listed here are ignored and do not count as a change.
                        default:
                            // do nothing
                            break;
                    }
                }
                return DataChanged;
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e); return DataChanged;
            }
        }

        #endregion

        #region 单词替换

#if HEADERATLAS_OUTER_COLUMNS
        // WordReplace: UpdateTime/UpdateUID columns, EModelOuter column descriptions, GetColumnSelectForDescription,
        // EWordReplaceOpt.WordOnly/Regular/WordRegular, DBConfig/ReplaceErrCodeHelper, DBHelper.CurrTransaction/Release: in no part
        // under any name; nothing calls it.
        /// <summary>
        /// 单词替换
        /// </summary>
        /// <param name="aComm">任务控制器</param>
        /// <param name="aKey">工程标识</param>
        /// <param name="aSelectedUuid">要处理的UUID集合</param>
        /// <param name="aData">单词替换数据</param>
        /// <returns>返回编辑结果，包括是否成功，具体错误信息等；返回编辑结果，包括是否成功，具体错误信息等</returns>
        public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordReplaceEditModel aData)
        {
            // This follows the same flow as URLEdit: one shared writer transaction, parallel
            // batches with their own read connections, and rollback if any batch fails or the edit
            // is cancelled.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();

            try
            {
                List<String> _UpdateColumns;
                // The regex is built once before the batches start and shared by all of them.
                Regex _Regex;
                DateTime _UpdateTime;
                Int32 _TaskTotalCount;
                Int32 _TaskCurrentCount;
                Boolean _TaskResult;

                /// <summary>
                /// 线程数据编辑
                /// </summary>
                /// <param name="selectedUuid">要编辑的UUID集合</param>
                void ThreadWordReplace(List<Int64> selectedUuid)
                {
                    DBHelper helper = null;
                    DbCommand queryCommand = null;
                    DbCommand updateCmd = null;

                    try
                    {
                        if (aComm.IsCancel || !_TaskResult) { return; }
                        String condition1 = String.Join(",", selectedUuid);
                        helper = new DBHelper(aKey);
                        queryCommand = dal.GetSelectCommand(helper.Conn, new List<SqlColumn>() {  dal.GetColumnSelectForDescription(EModelOuter.JW_Group)
                                                                                                 , dal.GetColumnSelectForDescription(EModelOuter.JW_Plan)
                                                                                                 , dal.GetColumnSelectForDescription(EModelOuter.JW_URL)
                                                                                                 , dal.GetColumnSelectForDescription(EModelOuter.JW_StaticGvs)
                                                                                                 , dal.GetColumnSelectForDescription(EModelOuter.JW_ThirdUrl)
                                                                                                 , dal.GetColumnSelectForDescription(Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl)
                                                                                                 , dal.GetColumnSelectForDescription(EModelOuter.JW_PlanGoogle) }, String.Format(" AND a.UUID IN ({0}) ", condition1),
                                                                                                 System.Array.Empty<SqlSort>());

                        using (DbDataReader reader = dal.ExecuteReader(queryCommand))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    if (aComm.IsCancel || !_TaskResult) { return; }

                                    MSeniorHeaderAtlas aSource = new MSeniorHeaderAtlas();

                                    ReaderToModel(reader, aSource, " AND a.UUID IN ({0}) ");

                                    // The prebuilt regex is applied to every selected text column
                                    // of the row.
                                    Boolean DataChanged = WordReplaceEditFun(aSource, _Regex, aData);

                                    if (!DataChanged)
                                    {
                                        _IncrementTask();
                                        continue;
                                    }

                                    // With NeedBackup set, changed rows are registered in the grid
                                    // index before the update. The grid index is committed only
                                    // after the database commit.
                                    if (aData.NeedBackup)
                                    {
                                        _GridAgent.Edit(EDataType.Plan, aSource.GroupUUID, aSource.UUID);
                                    }


                                    aSource.UpdateTime = DateTime.Now;
                                    aSource.UpdateUID = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID;

                                    List<String> ValidColumns = new List<String>() { EnumHelper.GetDescription(EModelOuter.JW_Plan)
                                                                                , EnumHelper.GetDescription(EModelOuter.JW_PlanGoogle) };
                                    List<ValidResult> validresult = ToValid(aKey, aSource, ValidColumns, true);
                                    if (validresult.Count > 0)
                                    {
                                        List<LocalStatusModel> localstatus = new List<LocalStatusModel>();
                                        if (validresult != null && validresult.Count > 0)
                                        {
                                            foreach (ValidResult item in validresult)
                                            {
                                                LocalStatusModel temp = new LocalStatusModel();
                                                temp.ColumnName = item.ColumnName;
                                                temp.ErrorCode = item.ErrorCode;
                                                localstatus.Add(temp);
                                            }
                                        }

                                        List<LocalStatusModel> repeatdata = JsonHelper.Deserialize<List<LocalStatusModel>>(aSource.LocalStatus);
                                        if (localstatus != null && localstatus.Count > 0)
                                        {
                                            if (repeatdata == null)
                                            { repeatdata = new List<LocalStatusModel>(); }
                                            else
                                            { repeatdata.RemoveAll(i => ReplaceErrCodeHelper.MatchErrCode(DBConfig.CheckRepeatErrCode, i.ErrorCode)); }
                                            repeatdata.AddRange(localstatus);
                                        }
                                        else
                                        {
                                            if (repeatdata != null)
                                            {
                                                repeatdata.RemoveAll(i => ReplaceErrCodeHelper.MatchErrCode(DBConfig.CheckRepeatErrCode, i.ErrorCode));
                                            }
                                        }
                                        if (repeatdata == null || repeatdata.Count == 0)
                                        { aSource.LocalStatus = ""; }
                                        else
                                        { aSource.LocalStatus = JsonHelper.SerializeObject(repeatdata); }

                                    }

                                    // The update command is built lazily, once per batch, from the
                                    // selected columns.
                                    if (updateCmd == null)
                                    {
                                        updateCmd = dal.GetUpdateCommand(_DBHelper.Conn, aData.Coloums);
                                    }
                                    dal.SetParameter(updateCmd, aSource);
                                    dal.ExecuteNonQuery(_DBHelper.CurrTransaction, updateCmd);

                                    _TreeStatus.Edit(EDataType.Plan, aSource.UUID);

                                    _IncrementTask();
                                }
                            }
                        }


                        if (aComm.IsCancel || !_TaskResult) { return; }


                    }
                    catch (Exception e)
                    {
                        App.Logging.LogContext.GetLogger().Print.Error(e); _TaskResult = false; return;
                    }
                    finally
                    {
                        if (queryCommand != null)
                        {
                            queryCommand.Dispose();
                        }
                        if (updateCmd != null)
                        {
                            updateCmd.Dispose();
                        }
                        if (helper != null)
                        {
                            helper.Release();
                        }
                    }
                    return;
                }

                if (aComm.IsCancel) { _EditResult.Result = false; return _EditResult; }

                _UpdateColumns = new List<string>() { EnumHelper.GetDescription(EModelOuter.JW_Plan), EnumHelper.GetDescription(EModelOuter.JW_PlanTags), EnumHelper.GetDescription(EModelOuter.JW_PlanLabel) };
                _UpdateColumns.AddRange(aData.Coloums);

                // The find string is escaped in the Normal and WordOnly modes, so it matches
                // literally. In the regular modes it is used as a pattern.
                _Regex = null;
                String findstr = aData.FindString;
                // IgnoreCase is the default, and it stays in effect for any mode not listed below.
                RegexOptions options = RegexOptions.IgnoreCase;
                switch (aData.ROpt)
                {
                    case EWordReplaceOpt.Normal:
                        options = RegexOptions.None;
                        findstr = Regex.Escape(findstr);
                        break;

                    case EWordReplaceOpt.WordOnly:
                        // WordOnly matches whole words, ignoring case. For example, "car" becomes
                        // \bcar\b, which matches "Car" but not "cards".
                        findstr = @"\b" + Regex.Escape(findstr) + @"\b";
                        break;

                    // WordRegular also wraps the pattern in word boundaries, but matching is
                    // case-sensitive.
                    case EWordReplaceOpt.WordRegular:
                        options = RegexOptions.None;
                        findstr = @"\b" + findstr + @"\b";
                        break;

                    case EWordReplaceOpt.Regular:
                        options = RegexOptions.IgnoreCase;
                        break;

                    default:
                        break;
                }
                // An invalid pattern throws here, before any batch runs, and the transaction is
                // rolled back in the catch.
                _Regex = new Regex(findstr, options);


                _UpdateTime = DateTime.Now;
                _TaskTotalCount = aSelectedUuid.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;

                //使用并行计算来分批处理工作
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), ThreadWordReplace);

                // A cancel or any failed batch rolls back every batch's changes. The grid index
                // and tree status are committed only after the database commit succeeds.
                if (aComm.IsCancel || !_TaskResult) { _DBHelper.Rollback(); _EditResult.Result = false; return _EditResult; }
                _DBHelper.Commit();

                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }

                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;

            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(e); _EditResult.Result = false; return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// 单词替换
        /// </summary>
        /// <param name="aSource">数据对象</param>
        /// <param name="aRegex">单词替换Regex</param>
        /// <param name="aModel">单词替换模型</param>
        /// <returns>返回处理结果</returns>
        private static Boolean WordReplaceEditFun(MSeniorHeaderAtlas aSource, Regex aRegex, WordReplaceEditModel aModel)
        {
            // Returns true if any selected column was replaced. An exception returns the changes
            // made before it.
            Boolean DataChanged = false;
            string temp = aRegex.ToString();
            string replcestring = aModel.ReplaceString;
            try
            {
                foreach (string item in aModel.Coloums)
                {
                    switch (item)
                    {
                        case "Title":
                            {
                                WordEditResult editResult = WordEditHelper.WordEditReplace(aSource.Title, replcestring, aRegex);
                                if (!editResult.Result) { continue; }
                                aSource.Title = editResult.NewValue;
                                DataChanged = true;
                            }
                            break;

                        case "DescText":
                            {
                                WordEditResult editResult = WordEditHelper.WordEditReplace(aSource.DescText, replcestring, aRegex);
                                if (!editResult.Result) { continue; }
                                aSource.DescText = editResult.NewValue;
                                DataChanged = true;
                            }
                            break;

                        // The "TargetUrl" column name maps to the ShowUrl property.
                        case "TargetUrl":
                            {
                                WordEditResult editResult = WordEditHelper.WordEditReplace(aSource.ShowUrl, replcestring, aRegex);
                                if (!editResult.Result) { continue; }
                                aSource.ShowUrl = editResult.NewValue;
                                DataChanged = true;
                            }
                            break;

                        // The "TargetUrlVue" column name maps to the TargetUrl property and uses
                        // the HTTP-aware replace.
                        case "TargetUrlVue":
                            {
                                WordEditResult editResult = WordEditHelper.WordEditReplaceHttp(aSource.TargetUrl, replcestring, aRegex);
                                if (!editResult.Result) { continue; }
                                aSource.TargetUrl = editResult.NewValue;
                                DataChanged = true;
                            }
                            break;

                        case "Text1":
                            {
                                WordEditResult editResult = WordEditHelper.WordEditReplace(aSource.Text1, replcestring, aRegex);
                                if (!editResult.Result) { continue; }
                                aSource.Text1 = editResult.NewValue;
                                DataChanged = true;
                            }
                            break;

                        case "Text2":
                            {
                                WordEditResult editResult = WordEditHelper.WordEditReplace(aSource.Text2, replcestring, aRegex);
                                if (!editResult.Result) { continue; }
                                aSource.Text2 = editResult.NewValue;
                                DataChanged = true;
                            }
                            break;

                        case "Text3":
                            {
                                WordEditResult editResult = WordEditHelper.WordEditReplace(aSource.Text3, replcestring, aRegex);
                                if (!editResult.Result) { continue; }
                                aSource.Text3 = editResult.NewValue;
                                DataChanged = true;
                            }
                            break;

                        

                        default:
                            // do nothing
                            break;
                    }
                }
                return DataChanged;
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e); return DataChanged;
            }
        }

        #endregion

        #region 单词插入

#if HEADERATLAS_OUTER_COLUMNS
        // WordInsert: UpdateTime/UpdateUID columns, EModelOuter column descriptions (JW_Plan/JW_PlanGoogle/...),
        // ISeniorHeaderAtlas.GetColumnSelectForDescription, DBConfig.CheckRepeatErrCode/ReplaceErrCodeHelper, DBHelper.CurrTransaction/
        // Release, GridIndexFactory.Edit/TreeEditStatusFactory.Edit: in no part under any name; nothing calls it. (Its
        // WordInsertEditFun stands: .WordAndImage's SeniorHeaderAtlasWordInsertFun, same arguments.)
        /// <summary>
        /// 单词插入
        /// </summary>
        /// <param name="aComm">任务控制器</param>
        /// <param name="aKey">工程标识</param>
        /// <param name="aSelectedUuid">要处理的UUID集合</param>
        /// <param name="aData">单词插入数据</param>
        /// <returns>返回编辑结果，包括是否成功，具体错误信息等；返回编辑结果，包括是否成功，具体错误信息等</returns>
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            // This uses the same transaction and batch flow as WordReplace. WordInsertEditFun
            // decides whether a row changed.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();

            try
            {
                List<String> _UpdateColumns;
                DateTime _UpdateTime;
                Int32 _TaskTotalCount;
                Int32 _TaskCurrentCount;
                Boolean _TaskResult;

                /// <summary>
                /// 线程数据编辑
                /// </summary>
                /// <param name="selectedUuid">要编辑的UUID集合</param>
                void ThreadWordInsert(List<Int64> selectedUuid)
                {
                    DBHelper helper = null;
                    DbCommand queryCommand = null;
                    DbCommand updateCmd = null;

                    try
                    {
                        if (aComm.IsCancel || !_TaskResult) { return; }
                        String condition1 = String.Join(",", selectedUuid);
                        helper = new DBHelper(aKey);
                        queryCommand = dal.GetSelectCommand(helper.Conn, new List<SqlColumn>() {  dal.GetColumnSelectForDescription(EModelOuter.JW_Group)
                                                                                                 , dal.GetColumnSelectForDescription(EModelOuter.JW_Plan)
                                                                                                 , dal.GetColumnSelectForDescription(EModelOuter.JW_URL)
                                                                                                 , dal.GetColumnSelectForDescription(EModelOuter.JW_StaticGvs)
                                                                                                 , dal.GetColumnSelectForDescription(EModelOuter.JW_ThirdUrl)
                                                                                                 , dal.GetColumnSelectForDescription(Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl)
                                                                                                 , dal.GetColumnSelectForDescription(EModelOuter.JW_PlanGoogle) }, String.Format(" AND a.UUID IN ({0}) ", condition1),
                                                                                                 System.Array.Empty<SqlSort>());

                        using (DbDataReader reader = dal.ExecuteReader(queryCommand))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    if (aComm.IsCancel || !_TaskResult) { return; }

                                    MSeniorHeaderAtlas aSource = new MSeniorHeaderAtlas();

                                    ReaderToModel(reader, aSource, " AND a.UUID IN ({0}) ");

                                    Boolean DataChanged = WordInsertEditFun(aSource, aData);

                                    if (!DataChanged)
                                    {
                                        _IncrementTask();
                                        continue;
                                    }

                                    if (aData.NeedBackup)
                                    {
                                        _GridAgent.Edit(EDataType.Plan, aSource.GroupUUID, aSource.UUID);
                                    }


                                    aSource.UpdateTime = DateTime.Now;
                                    aSource.UpdateUID = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID;

                                    List<String> ValidColumns = new List<String>() { EnumHelper.GetDescription(EModelOuter.JW_Plan)
                                                                                , EnumHelper.GetDescription(EModelOuter.JW_PlanGoogle) };
                                    List<ValidResult> validresult = ToValid(aKey, aSource, ValidColumns, true);
                                    if (validresult.Count > 0)
                                    {
                                        List<LocalStatusModel> localstatus = new List<LocalStatusModel>();
                                        if (validresult != null && validresult.Count > 0)
                                        {
                                            foreach (ValidResult item in validresult)
                                            {
                                                LocalStatusModel temp = new LocalStatusModel();
                                                temp.ColumnName = item.ColumnName;
                                                temp.ErrorCode = item.ErrorCode;
                                                localstatus.Add(temp);
                                            }
                                        }

                                        List<LocalStatusModel> repeatdata = JsonHelper.Deserialize<List<LocalStatusModel>>(aSource.LocalStatus);
                                        if (localstatus != null && localstatus.Count > 0)
                                        {
                                            if (repeatdata == null)
                                            { repeatdata = new List<LocalStatusModel>(); }
                                            else
                                            { repeatdata.RemoveAll(i => ReplaceErrCodeHelper.MatchErrCode(DBConfig.CheckRepeatErrCode, i.ErrorCode)); }
                                            repeatdata.AddRange(localstatus);
                                        }
                                        else
                                        {
                                            if (repeatdata != null)
                                            {
                                                repeatdata.RemoveAll(i => ReplaceErrCodeHelper.MatchErrCode(DBConfig.CheckRepeatErrCode, i.ErrorCode));
                                            }
                                        }
                                        if (repeatdata == null || repeatdata.Count == 0)
                                        { aSource.LocalStatus = ""; }
                                        else
                                        { aSource.LocalStatus = JsonHelper.SerializeObject(repeatdata); }

                                    }

                                    if (updateCmd == null)
                                    {
                                        updateCmd = dal.GetUpdateCommand(_DBHelper.Conn, aData.Coloums);
                                    }
                                    dal.SetParameter(updateCmd, aSource);
                                    dal.ExecuteNonQuery(_DBHelper.CurrTransaction, updateCmd);

                                    _TreeStatus.Edit(EDataType.Plan, aSource.UUID);

                                    _IncrementTask();
                                }
                            }
                        }


                        if (aComm.IsCancel || !_TaskResult) { return; }


                    }
                    catch (Exception e)
                    {
                        App.Logging.LogContext.GetLogger().Print.Error(e); _TaskResult = false; return;
                    }
                    finally
                    {
                        if (queryCommand != null)
                        {
                            queryCommand.Dispose();
                        }
                        if (updateCmd != null)
                        {
                            updateCmd.Dispose();
                        }
                        if (helper != null)
                        {
                            helper.Release();
                        }
                    }
                    return;
                }

                if (aComm.IsCancel) { _EditResult.Result = false; return _EditResult; }

                _UpdateColumns = new List<string>() { EnumHelper.GetDescription(EModelOuter.JW_Plan), EnumHelper.GetDescription(EModelOuter.JW_PlanTags), EnumHelper.GetDescription(EModelOuter.JW_PlanLabel) };
                _UpdateColumns.AddRange(aData.Coloums);

                _UpdateTime = DateTime.Now;
                _TaskTotalCount = aSelectedUuid.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;

                //使用并行计算来分批处理工作
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), ThreadWordInsert);

                // All batches commit together or none do. The grid index is committed only when
                // NeedBackup is set, and only after the database commit.
                if (aComm.IsCancel || !_TaskResult) { _DBHelper.Rollback(); _EditResult.Result = false; return _EditResult; }
                _DBHelper.Commit();

                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }

                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;

            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(e); _EditResult.Result = false; return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        #endregion


    }
}
