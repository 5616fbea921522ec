namespace Editor.BLL.EditorDB
{
    using Editor.BLL.Factory;
    using Editor.BLL.Validate.Template;
    using Editor.DalInterface;
    using Editor.Domain;
    using Editor.Domain.Common;
    using Editor.Domain.Common.Report;
    using Editor.Domain.CommEnum;
    using Editor.Domain.Config;
    using Editor.Domain.EditorDB;
    using Editor.Domain.Error;
    using Editor.Domain.SQL.Model;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;

    public partial class BSeniorSubChain
    {
        /// <summary>
        /// Builds the union select on the connection for aKey and streams its rows to aCallback.
        /// Any failure is only logged, so the callback may see no rows or part of them and the
        /// caller gets no signal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper DBHelper = new DBHelper(aKey);
                using (DbCommand aCommand = mData.GetSelectUnionCommand(DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(aCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Same as GetDataReaderUnion, but the select is bounded by the StartDate and EndDate of
        /// aRecordReportFilter. A null filter throws inside the try and ends up only in the log.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper DBHelper = new DBHelper(aKey);
                using (DbCommand aCommand = mData.GetSelectFullCommand(DBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(aCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Returns null when the lookup throws, so callers must handle null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorSubChain GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper DBHelper = new DBHelper(aKey);
                return GetByIndex(DBHelper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// A null aSource is ignored. Errors from the base defaults are logged and not rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MSeniorSubChain aSource)
        {
            try
            {
                if (aSource != null)
                {
                    SetAddDefaultBase(aKey, aSource);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorSubChain aSource)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorSubChain aItem)
        {
            return ToValid(aKey, aItem, null, true);
        }

#if SUBCHAIN_OTHER_COLUMNS // written for Relativity/AuditStatus/Customer/SourceUrl/SourceDomainName/ChainAttribute/Remark01-05 columns (MSeniorSubChain.ColumnNames) the sub-chain table lacks; the ToValid that stands is BSeniorSubChain.Defaults.cs
        /// <summary>
        /// Returns an empty list when validation is switched off in config, when aItem is null, or
        /// when aItem is marked for delete. Only failing results are collected, so an empty list
        /// means no error was found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorSubChain aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> ValidationResultList = new List<ValidResult>();
            try
            {
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ValidationResultList;
                }
                if (aItem == null || aItem.Tag == ETagType.Delete)
                {
                    return ValidationResultList;
                }
                // A null or empty column list falls back to this default set. The set has neither
                // SourceUrl nor SeniorSubChainUuid, so those two are checked only when a caller
                // names them. Names that match no case below add nothing.
                if (aColumns == null || aColumns.Count == 0)
                {
                    aColumns = new List<string>
                    {
                        MSeniorSubChain.ColumnNames.Relativity,
                        MSeniorSubChain.ColumnNames.AuditStatus,
                        MSeniorSubChain.ColumnNames.AuditStatusInfo,
                        MSeniorSubChain.ColumnNames.Customer,
                        MSeniorSubChain.ColumnNames.SourceDomainName,
                        MSeniorSubChain.ColumnNames.TargetUrl,
                        MSeniorSubChain.ColumnNames.ChainAttribute,
                        MSeniorSubChain.ColumnNames.Target1,
                        MSeniorSubChain.ColumnNames.TargetDomainName1,
                        MSeniorSubChain.ColumnNames.Target2,
                        MSeniorSubChain.ColumnNames.TargetDomainName2,
                        MSeniorSubChain.ColumnNames.Target3,
                        MSeniorSubChain.ColumnNames.TargetDomainName3
                    };
                }
                // Columns are checked in parallel, so the order of the results is not fixed. When
                // aValidAll is false the flag stops columns that have not started yet, but checks
                // already running can still add their errors. The list may therefore hold more
                // than one entry.
                bool needBreak = false;
                Parallel.ForEach(aColumns, item =>
                {
                    if (needBreak)
                    {
                        return;
                    }
                    ValidResult ErrorResult = null;
                    switch (item)
                    {
                        case MSeniorSubChain.ColumnNames.SeniorSubChainUuid:
                            {
                                ErrorResult = SeniorSubChainValidate.Validate(aKey, aItem.SeniorSubChainUuid, MSeniorSubChain.ColumnNames.SeniorSubChainUuid);
                                break;
                            }
                        case MSeniorSubChain.ColumnNames.Relativity:
                            {
                                ErrorResult = SeniorSubChainValidate.Validate(aKey, aItem.Relativity, MSeniorSubChain.ColumnNames.Relativity);
                                break;
                            }
                        case MSeniorSubChain.ColumnNames.AuditStatus:
                            {
                                ErrorResult = SeniorSubChainValidate.Validate(aKey, aItem.AuditStatus, MSeniorSubChain.ColumnNames.AuditStatus);
                                break;
                            }
                        case MSeniorSubChain.ColumnNames.AuditStatusInfo:
                            {
                                ErrorResult = SeniorSubChainValidate.Validate(aKey, aItem.AuditStatusInfo, MSeniorSubChain.ColumnNames.AuditStatusInfo);
                                break;
                            }
                        case MSeniorSubChain.ColumnNames.Customer:
                            {
                                ErrorResult = SeniorSubChainValidate.Validate(aKey, aItem.Customer, MSeniorSubChain.ColumnNames.Customer);
                                break;
                            }
                        case MSeniorSubChain.ColumnNames.SourceUrl:
                            {
                                ErrorResult = SeniorSubChainValidate.Validate(aKey, aItem.SourceUrl, MSeniorSubChain.ColumnNames.SourceUrl);
                                break;
                            }
                        case MSeniorSubChain.ColumnNames.SourceDomainName:
                            {
                                ErrorResult = SeniorSubChainValidate.Validate(aKey, aItem.SourceDomainName, MSeniorSubChain.ColumnNames.SourceDomainName);
                                break;
                            }
                        case MSeniorSubChain.ColumnNames.TargetUrl:
                            {
                                ErrorResult = SeniorSubChainValidate.Validate(aKey, aItem.TargetUrl, MSeniorSubChain.ColumnNames.TargetUrl);
                                break;
                            }
                        case MSeniorSubChain.ColumnNames.ChainAttribute:
                            {
                                ErrorResult = SeniorSubChainValidate.Validate(aKey, aItem.ChainAttribute, MSeniorSubChain.ColumnNames.ChainAttribute);
                                break;
                            }
                        case MSeniorSubChain.ColumnNames.Target1:
                            {
                                ErrorResult = SeniorSubChainValidate.Validate(aKey, aItem.Target1, MSeniorSubChain.ColumnNames.Target1);
                                break;
                            }
                        case MSeniorSubChain.ColumnNames.TargetDomainName1:
                            {
                                ErrorResult = SeniorSubChainValidate.Validate(aKey, aItem.TargetDomainName1, MSeniorSubChain.ColumnNames.TargetDomainName1);
                                break;
                            }
                        case MSeniorSubChain.ColumnNames.Target2:
                            {
                                ErrorResult = SeniorSubChainValidate.Validate(aKey, aItem.Target2, MSeniorSubChain.ColumnNames.Target2);
                                break;
                            }
                        case MSeniorSubChain.ColumnNames.TargetDomainName2:
                            {
                                ErrorResult = SeniorSubChainValidate.Validate(aKey, aItem.TargetDomainName2, MSeniorSubChain.ColumnNames.TargetDomainName2);
                                break;
                            }
                        case MSeniorSubChain.ColumnNames.Target3:
                            {
                                ErrorResult = SeniorSubChainValidate.Validate(aKey, aItem.Target3, MSeniorSubChain.ColumnNames.Target3);
                                break;
                            }
                        case MSeniorSubChain.ColumnNames.TargetDomainName3:
                            {
                                ErrorResult = SeniorSubChainValidate.Validate(aKey, aItem.TargetDomainName3, MSeniorSubChain.ColumnNames.TargetDomainName3);
                                break;
                            }
                    }
                    if (ErrorResult != null && ErrorResult.IsError)
                    {
                        // Several worker threads add to this list at once, so each Add is taken
                        // under the list lock.
                        lock (ValidationResultList)
                        {
                            ValidationResultList.Add(ErrorResult);
                        }
                        if (!aValidAll)
                        {
                            needBreak = true;
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return ValidationResultList;
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }

#if SUBCHAIN_OTHER_COLUMNS // SourceUrl/SeniorSubChainUuid/GroupType columns, ETagType.Conflict, GetModelsByParentUuid/GetModelByIndex/UpdateTagsByIndexs/UpdateSpecialTagByIndex, DomainMatch: no part holds them; the AddTrackPara/DelTrackPara that BatchTrackPara calls are BSeniorSubChain.TrackPara.cs
        /// <summary>
        /// For each parent id, compares the source addresses of its child rows pair by pair,
        /// skipping rows marked for delete. Rows sharing an address are flagged Conflict, and some
        /// rows whose Tag is exactly Conflict get the flag cleared. The work is quadratic in the
        /// children of one parent. Errors are only logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return;
                }
                if (aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }
                // Parents are handled in parallel on the one shared aConn. Each parent fills its
                // own id lists, so nothing is shared between iterations except the connection.
                Parallel.ForEach(aParentUuids, item =>
                {
                    List<MSeniorSubChain> Ms = mData.GetModelsByParentUuid(aConn, item, MSeniorSubChain.ColumnNames.SeniorSubChainUuid, MSeniorSubChain.ColumnNames.SourceUrl, MSeniorSubChain.ColumnNames.Tag);
                    if (Ms == null || Ms.Count == 0)
                    {
                        return;
                    }
                    List<long> aConflictIds = new List<long>();
                    List<long> aIds = new List<long>();
                    bool IsChanged = false;
                    for (int i = 0; i < Ms.Count; i++)
                    {
                        if (Ms[i].Tag == ETagType.Delete)
                        {
                            continue;
                        }
                        for (int j = i + 1; j < Ms.Count; j++)
                        {
                            if (Ms[j].Tag == ETagType.Delete)
                            {
                                continue;
                            }
                            // Two different rows with the same SourceUrl are both flagged in every
                            // branch here. The Edited checks only choose which of these adds runs.
                            if (Ms[i].SourceUrl == Ms[j].SourceUrl)
                            {
                                // Rows with the same uuid are the same record, not a conflict.
                                if (Ms[i].SeniorSubChainUuid == Ms[j].SeniorSubChainUuid)
                                {
                                    continue;
                                }
                                if ((Ms[i].Tag & ETagType.Update) != ETagType.Default)
                                {
                                    Ms[i].Tag |= ETagType.Conflict;
                                    IsChanged = true;
                                    aConflictIds.Add(Ms[i].SeniorSubChainUuid);
                                }
                                if ((Ms[j].Tag & ETagType.Update) != ETagType.Default)
                                {
                                    Ms[j].Tag |= ETagType.Conflict;
                                    IsChanged = true;
                                    aConflictIds.Add(Ms[j].SeniorSubChainUuid);
                                }
                                else
                                {
                                    // This compares the whole flag value, so only a row whose sole
                                    // flag is already Conflict is left out. Any other combination
                                    // gets Conflict OR-ed in again, and its id is queued again.
                                    if (Ms[i].Tag != ETagType.Conflict)
                                    {
                                        Ms[i].Tag |= ETagType.Conflict;
                                        IsChanged = true;
                                        aConflictIds.Add(Ms[i].SeniorSubChainUuid);
                                    }
                                    if (Ms[j].Tag != ETagType.Conflict)
                                    {
                                        Ms[j].Tag |= ETagType.Conflict;
                                        IsChanged = true;
                                        aConflictIds.Add(Ms[j].SeniorSubChainUuid);
                                    }
                                }
                            }
                            else
                            {
                                // Each check re-reads the row's stored SourceUrl through aConn,
                                // which costs one query for every pair that lands here.
                                if (Ms[j].Tag == ETagType.Conflict && DomainMatch.IsSameDomain(aConn, mData.GetModelByIndex(aConn, Ms[j].SeniorSubChainUuid, MSeniorSubChain.ColumnNames.SourceUrl).SourceUrl, Ms[i].SourceUrl))
                                {
                                    Ms[j].Tag &= ~ETagType.Conflict;
                                    IsChanged = true;
                                    aIds.Add(Ms[j].SeniorSubChainUuid);
                                }
                            }
                        }
                        if (Ms[i].Tag == ETagType.Conflict && DomainMatch.IsSameDomain(aConn, mData.GetModelByIndex(aConn, Ms[i].SeniorSubChainUuid, MSeniorSubChain.ColumnNames.SourceUrl).SourceUrl, Ms[i].SourceUrl))
                        {
                            Ms[i].Tag &= ~ETagType.Conflict;
                            IsChanged = true;
                            aIds.Add(Ms[i].SeniorSubChainUuid);
                        }
                    }
                    if (IsChanged)
                    {
                        // Conflict is added first and then removed. An id that sits in both lists
                        // therefore ends up without Conflict.
                        int i = mData.UpdateTagsByIndexs(aConn, aConflictIds, ETagType.Conflict);
                        i = mData.RemoveTagsByIndexs(aConn, aIds, ETagType.Conflict);
                    }
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Marks Edited on every listed row that is neither exactly ForDelete nor already Edited.
        /// Ids are worked in batches of EditorConfig.TaskCount, in parallel. A null or empty list
        /// does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                if (aIndexs == null || aIndexs.Count == 0)
                {
                    return;
                }
                Parallel.ForEach((IEnumerable<List<long>>)TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount), item =>
                {
                    bool IsChanged = false;
                    List<MSeniorSubChain> Ms = mData.GetModelsByIndexs(aConn, item, MSeniorSubChain.ColumnNames.SeniorSubChainUuid, MSeniorSubChain.ColumnNames.Tag);
                    if (Ms == null || Ms.Count == 0)
                    {
                        return;
                    }
                    for (int i = 0; i < Ms.Count; i++)
                    {
                        if (Ms[i].Tag == ETagType.Delete || (Ms[i].Tag & ETagType.Update) != ETagType.Default)
                        {
                            continue;
                        }
                        if (mData.UpdateSpecialTagByIndex(aConn, Ms[i].SeniorSubChainUuid, ETagType.Update))
                        {
                            IsChanged = true;
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Sets the pause state on the selected rows inside one transaction that spans all batches.
        /// A cancel, or any batch that fails or finds no rows, rolls back everything. Tree edit
        /// status is committed only after the database commit, and the writer is released on every
        /// path by the finally block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditPause(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, EPause aData)
        {
            DBHelper aHelper = new DBHelper(aKey);
            aHelper.BeginTransaction();
            TreeEditStatusFactory TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] SelectColumns = new SqlColumn[]
                {
                    new SqlColumn
                    {
                        ColumnName = MSeniorSubChain.ColumnNames.SeniorSubChainUuid,
                        TableName = JW_SeniorSubChain.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = MSeniorSubChain.ColumnNames.SourceUrl,
                        TableName = JW_SeniorSubChain.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = MSeniorSubChain.ColumnNames.Tag,
                        TableName = JW_SeniorSubChain.TableName
                    }
                };
                string[] UpdateColumns = new string[3]
                {
                    MSeniorSubChain.ColumnNames.Pause,
                    MSeniorSubChain.ColumnNames.Tag,
                    MSeniorSubChain.ColumnNames.UpdateTime
                };
                // One timestamp is shared by every row in this run.
                DateTime UpdateTime = DateTime.Now;
                int TaskTotalCount = aSelectedUuid.Count;
                int TaskCurrentCount = 0;
                bool TaskResult = true;
                // Batches run in parallel. The shared TaskResult is only ever set to false, so
                // when several threads write it at once, one false is enough.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), item =>
                {
                    try
                    {
                        ValidModel<long> TaskResult2 = LocalSqlParam.GetSqlWhere<long>(aKey.Type, SelectColumns, item);
                        if (!TaskResult2.Result)
                        {
                            TaskResult = false;
                        }
                        else
                        {
                            List<MSeniorSubChain> Ms = mData.GetModels(aHelper.Conn, TaskResult2.Model, null, false, SelectColumns);
                            if (Ms == null || Ms.Count == 0)
                            {
                                TaskResult = false;
                            }
                            else
                            {
                                bool aHaveUpdate = false;
                                string LogJson = string.Empty;
                                for (int i = 0; i < Ms.Count; i++)
                                {
                                    Ms[i].Pause = aData;
                                    // Any change to a row drops Consistent, including rows that
                                    // are not written below.
                                    if ((Ms[i].Tag & ETagType.Default) == ETagType.Default)
                                    {
                                        Ms[i].Tag &= ~ETagType.Default;
                                    }
                                    // Rows whose Tag is None or exactly ForDelete get the new
                                    // pause value only in memory. They are not saved and not
                                    // counted in the tree status.
                                    if (Ms[i].Tag != ETagType.Default && Ms[i].Tag != ETagType.Delete)
                                    {
                                        Ms[i].Tag |= ETagType.Update;
                                        switch (aData)
                                        {
                                            case EPause.enable:
                                                Ms[i].Tag &= ~ETagType.Pause;
                                                break;
                                            // Only setting the pause to Yes adds an operation-log
                                            // entry. Clearing it does not.
                                            case EPause.pause:
                                                Ms[i].Tag |= ETagType.Pause;
                                                GetOpLog<MSeniorSubChain>(Ms[i].SeniorSubChainUuid.ToString(), Modules.源站外链管理, OperationType.Edit, Modules.源站外链管理, ProLanguage.GetColumnNameByString("暂停"), ProLanguage.GetValueByNLLString("是"), ref LogJson);
                                                break;
                                        }
                                        if (mData.UpdateModelWithTagsVersionAndNotNull(aHelper.Conn, Ms[i], UpdateTime, UpdateColumns))
                                        {
                                            aHaveUpdate = true;
                                        }
                                        TreeStatus.UpdateTreeEditStatus(PullTreeType.SeniorSubChain, aKey, Ms[i].SeniorSubChainUuid, Ms[i].SourceUrl);
                                    }
                                }
                                // The operation log is written once per batch and only if at least
                                // one row was saved. A failure here is logged and does not fail
                                // the transaction.
                                if (aHaveUpdate)
                                {
                                    try
                                    {
                                        WriteOpLog<MSeniorSubChain>(1136, LogJson, ClientSerializer<MSeniorSubChain>.SerializeObject(aData));
                                    }
                                    catch (Exception ex)
                                    {
                                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                                    }
                                }
                                // Progress counts every row fetched, saved or not. Example: 250
                                // rows done out of 1000 selected reports 25.
                                int TaskCount = Interlocked.Add(ref TaskCurrentCount, Ms.Count);
                                aComm.ReportProgress((int)((decimal)TaskCount / (decimal)TaskTotalCount * 100m));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        TaskResult = false;
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                    }
                });
                if (aComm.IsCancel || !TaskResult)
                {
                    aHelper.Rollback();
                    return false;
                }
                aHelper.Commit();
                TreeStatus.Commit();
                return true;
            }
            catch (Exception ex2)
            {
                aHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex2);
                return false;
            }
            finally
            {
                aHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Renames the domain in each listed URL column that is one of TargetUrl, Target1, Target2
        /// or Target3. Other names are ignored, and a failed rename leaves that column as it was.
        /// Returns true if at least one column changed, and false for a null model or on an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool RepalceDomainByColumn(MSeniorSubChain aModel, List<string> aColumns, string aNewDomain)
        {
            try
            {
                bool flag = false;
                if (aModel == null)
                {
                    return false;
                }
                foreach (string item in aColumns)
                {
                    switch (item)
                    {
                        case MSeniorSubChain.ColumnNames.TargetUrl:
                            {
                                URLEditResult UResult = URLRename.RenameDomain(aModel.TargetUrl, aNewDomain);
                                if (!UResult.Result)
                                {
                                    break;
                                }
                                aModel.TargetUrl = UResult.NewValue;
                                flag = true;
                                break;
                            }
                        case MSeniorSubChain.ColumnNames.Target1:
                            {
                                URLEditResult UResult = URLRename.RenameDomain(aModel.Target1, aNewDomain);
                                if (!UResult.Result)
                                {
                                    break;
                                }
                                aModel.Target1 = UResult.NewValue;
                                flag = true;
                                break;
                            }
                        case MSeniorSubChain.ColumnNames.Target2:
                            {
                                URLEditResult UResult = URLRename.RenameDomain(aModel.Target2, aNewDomain);
                                if (!UResult.Result)
                                {
                                    break;
                                }
                                aModel.Target2 = UResult.NewValue;
                                flag = true;
                                break;
                            }
                        case MSeniorSubChain.ColumnNames.Target3:
                            {
                                URLEditResult UResult = URLRename.RenameDomain(aModel.Target3, aNewDomain);
                                if (UResult.Result)
                                {
                                    aModel.Target3 = UResult.NewValue;
                                    flag = true;
                                }
                                break;
                            }
                    }
                }
                return flag;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("替换域名失败", ex);
                return false;
            }
        }

        /// <summary>
        /// Writes aData into aColumn for every selected row, in one transaction that has the same
        /// rollback rules as EditPause. aData is validated once for the column, and that single
        /// result decides the Invalid flag and AuditStatusInfo of every row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData, string aColumn)
        {
            DBHelper aHelper = new DBHelper(aKey);
            aHelper.BeginTransaction();
            TreeEditStatusFactory TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] SelectColumns = new SqlColumn[]
                {
                    new SqlColumn
                    {
                        ColumnName = MSeniorSubChain.ColumnNames.SeniorSubChainUuid,
                        TableName = JW_SeniorSubChain.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = MSeniorSubChain.ColumnNames.SourceUrl,
                        TableName = JW_SeniorSubChain.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = MSeniorSubChain.ColumnNames.Tag,
                        TableName = JW_SeniorSubChain.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = MSeniorSubChain.ColumnNames.AuditStatusInfo,
                        TableName = JW_SeniorSubChain.TableName
                    }
                };
                // AuditStatusInfo is always in the update list, but it is only given a new value
                // when validation failed. Otherwise the value read from the row is written back.
                List<string> UpdateColumns = new List<string>
                {
                    aColumn,
                    MSeniorSubChain.ColumnNames.Tag,
                    MSeniorSubChain.ColumnNames.AuditStatusInfo,
                    MSeniorSubChain.ColumnNames.UpdateTime
                };
                string ValidColumn = aColumn;
                ValidResult ErrorResult = SeniorSubChainValidate.Validate(aKey, aData, aColumn);
                LocalStatusModel ErrorModel = null;
                // The error model is built once and shared read-only by all batches.
                if (ErrorResult.IsError)
                {
                    ErrorModel = new LocalStatusModel();
                    ErrorModel.ColumnName = ValidColumn;
                    ErrorModel.ErrorCode = ErrorResult.ErrorCode;
                }
                DateTime UpdateTime = DateTime.Now;
                int TaskTotalCount = aSelectedUuid.Count;
                int TaskCurrentCount = 0;
                bool TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), item =>
                {
                    try
                    {
                        ValidModel<long> TaskResult2 = LocalSqlParam.GetSqlWhere<long>(aKey.Type, SelectColumns, item);
                        if (!TaskResult2.Result)
                        {
                            TaskResult = false;
                        }
                        else
                        {
                            List<MSeniorSubChain> Ms = mData.GetModels(aHelper.Conn, TaskResult2.Model, null, false, SelectColumns);
                            if (Ms == null || Ms.Count == 0)
                            {
                                TaskResult = false;
                            }
                            else
                            {
                                string LogJson = string.Empty;
                                bool aHaveUpdate = false;
                                for (int i = 0; i < Ms.Count; i++)
                                {
                                    if ((Ms[i].Tag & ETagType.Default) == ETagType.Default)
                                    {
                                        Ms[i].Tag &= ~ETagType.Default;
                                    }
                                    if (Ms[i].Tag != ETagType.Default && Ms[i].Tag != ETagType.Delete)
                                    {
                                        Ms[i].Tag |= ETagType.Update;
                                        if (ErrorModel == null)
                                        {
                                            Ms[i].Tag &= ~ETagType.Invalid;
                                            // NotTTK is cleared only when the edited column is
                                            // SourceUrl and the value passed validation.
                                            if (ValidColumn == MSeniorSubChain.ColumnNames.SourceUrl)
                                            {
                                                Ms[i].Tag &= ~ETagType.NotTTK;
                                            }
                                        }
                                        else
                                        {
                                            Ms[i].Tag |= ETagType.Invalid;
                                            if (ErrorModel.ColumnName == MSeniorSubChain.ColumnNames.SourceUrl && ErrorModel.ErrorCode == ErrorCode.NotTTK)
                                            {
                                                Ms[i].Tag |= ETagType.NotTTK;
                                            }
                                            Ms[i].AuditStatusInfo = ClientSerializer<LocalStatusModel>.SerializeObject(ErrorModel);
                                        }
                                        switch (aColumn)
                                        {
                                            case MSeniorSubChain.ColumnNames.Relativity:
                                                {
                                                    // The log records the value before it is
                                                    // overwritten, and only when the value changes.
                                                    if (Ms[i].Relativity != (MSeniorSubChainRelativity)CommExtend.StringToInt(aData))
                                                    {
                                                        GetOpLog<MSeniorSubChain>(Ms[i].SeniorSubChainUuid.ToString(), Modules.源站外链管理, OperationType.Edit, Modules.源站外链管理, ProLanguage.GetColumnNameByString("相关"), ProLanguage.GetValueByNLLString(Ms[i].Relativity.ToString()), ref LogJson);
                                                    }
                                                    Ms[i].Relativity = (MSeniorSubChainRelativity)CommExtend.StringToInt(aData);
                                                    break;
                                                }
                                            case MSeniorSubChain.ColumnNames.AuditStatus:
                                                {
                                                    if (Ms[i].AuditStatus != (MSeniorSubChainAuditStatus)CommExtend.StringToInt(aData))
                                                    {
                                                        GetOpLog<MSeniorSubChain>(Ms[i].SeniorSubChainUuid.ToString(), Modules.源站外链管理, OperationType.Edit, Modules.源站外链管理, ProLanguage.GetColumnNameByString("审核状态"), ProLanguage.GetVoidByString(Ms[i].AuditStatus.ToString()), ref LogJson);
                                                    }
                                                    Ms[i].AuditStatus = (MSeniorSubChainAuditStatus)CommExtend.StringToInt(aData);
                                                    break;
                                                }
                                            // Customer and the Remark columns are saved without an
                                            // operation-log entry.
                                            case MSeniorSubChain.ColumnNames.Customer:
                                                Ms[i].Customer = aData;
                                                break;
                                            case MSeniorSubChain.ColumnNames.SourceUrl:
                                                {
                                                    // Whatever PathRename yields, the row ends with
                                                    // aData. The log entry is written when that
                                                    // intermediate value differs from aData.
                                                    URLEditResult UResult2 = URLRename.PathRename(Ms[i].SourceUrl, aData);
                                                    if (UResult2.Result)
                                                    {
                                                        Ms[i].SourceUrl = UResult2.NewValue;
                                                    }
                                                    if (Ms[i].SourceUrl != aData)
                                                    {
                                                        GetOpLog<MSeniorSubChain>(Ms[i].SeniorSubChainUuid.ToString(), Modules.源站外链管理, OperationType.Edit, Modules.源站外链管理, ProLanguage.GetColumnNameByString("源站路径"), aData, ref LogJson);
                                                    }
                                                    Ms[i].SourceUrl = aData;
                                                    break;
                                                }
                                            case MSeniorSubChain.ColumnNames.ChainAttribute:
                                                {
                                                    if (Ms[i].ChainAttribute != (MSeniorSubChainChainAttribute)CommExtend.StringToInt(aData))
                                                    {
                                                        GetOpLog<MSeniorSubChain>(Ms[i].SeniorSubChainUuid.ToString(), Modules.源站外链管理, OperationType.Edit, Modules.源站外链管理, ProLanguage.GetColumnNameByString("链接属性"), ProLanguage.GetValueByNLLString(Ms[i].ChainAttribute.ToString()), ref LogJson);
                                                    }
                                                    Ms[i].ChainAttribute = (MSeniorSubChainChainAttribute)CommExtend.StringToInt(aData);
                                                    break;
                                                }
                                            case MSeniorSubChain.ColumnNames.Pause:
                                                {
                                                    if (Ms[i].Pause != CommExtend.StringToEnum<EPause>(aData))
                                                    {
                                                        GetOpLog<MSeniorSubChain>(Ms[i].SeniorSubChainUuid.ToString(), Modules.源站外链管理, OperationType.Edit, Modules.源站外链管理, ProLanguage.GetColumnNameByString("暂停"), ProLanguage.GetValueByNLLString(aData), ref LogJson);
                                                    }
                                                    Ms[i].Pause = CommExtend.StringToEnum<EPause>(aData);
                                                    break;
                                                }
                                            case MSeniorSubChain.ColumnNames.SendTo:
                                                {
                                                    if (Ms[i].SendTo != (MSeniorSubChainSendTo)CommExtend.StringToInt(aData))
                                                    {
                                                        GetOpLog<MSeniorSubChain>(Ms[i].SeniorSubChainUuid.ToString(), Modules.源站外链管理, OperationType.Edit, Modules.源站外链管理, ProLanguage.GetColumnNameByString("发送"), ProLanguage.GetValueByNLLString(Ms[i].SendTo.ToString()), ref LogJson);
                                                    }
                                                    Ms[i].SendTo = (MSeniorSubChainSendTo)CommExtend.StringToInt(aData);
                                                    break;
                                                }
                                            case MSeniorSubChain.ColumnNames.Remark01:
                                                Ms[i].Remark01 = aData;
                                                break;
                                            case MSeniorSubChain.ColumnNames.Remark02:
                                                Ms[i].Remark02 = aData;
                                                break;
                                            case MSeniorSubChain.ColumnNames.Remark03:
                                                Ms[i].Remark03 = aData;
                                                break;
                                            case MSeniorSubChain.ColumnNames.Remark04:
                                                Ms[i].Remark04 = aData;
                                                break;
                                            case MSeniorSubChain.ColumnNames.Remark05:
                                                Ms[i].Remark05 = aData;
                                                break;
                                            case MSeniorSubChain.ColumnNames.Target1:
                                                {
                                                    URLEditResult UResult = URLRename.PathRename(Ms[i].Target1, aData);
                                                    if (UResult.Result)
                                                    {
                                                        Ms[i].Target1 = UResult.NewValue;
                                                    }
                                                    if (Ms[i].Target1 != aData)
                                                    {
                                                        GetOpLog<MSeniorSubChain>(Ms[i].SeniorSubChainUuid.ToString(), Modules.源站外链管理, OperationType.Edit, Modules.源站外链管理, ProLanguage.GetColumnNameByString("目标站路径1"), aData, ref LogJson);
                                                    }
                                                    Ms[i].Target1 = aData;
                                                    break;
                                                }
                                            case MSeniorSubChain.ColumnNames.Target2:
                                                {
                                                    URLEditResult UResult = URLRename.PathRename(Ms[i].Target2, aData);
                                                    if (UResult.Result)
                                                    {
                                                        Ms[i].Target2 = UResult.NewValue;
                                                    }
                                                    if (Ms[i].Target2 != aData)
                                                    {
                                                        GetOpLog<MSeniorSubChain>(Ms[i].SeniorSubChainUuid.ToString(), Modules.源站外链管理, OperationType.Edit, Modules.源站外链管理, ProLanguage.GetColumnNameByString("目标站路径2"), aData, ref LogJson);
                                                    }
                                                    Ms[i].Target2 = aData;
                                                    break;
                                                }
                                            case MSeniorSubChain.ColumnNames.Target3:
                                                {
                                                    URLEditResult UResult = URLRename.PathRename(Ms[i].Target3, aData);
                                                    if (UResult.Result)
                                                    {
                                                        Ms[i].Target3 = UResult.NewValue;
                                                    }
                                                    if (Ms[i].Target3 != aData)
                                                    {
                                                        GetOpLog<MSeniorSubChain>(Ms[i].SeniorSubChainUuid.ToString(), Modules.源站外链管理, OperationType.Edit, Modules.源站外链管理, ProLanguage.GetColumnNameByString("目标站路径3"), aData, ref LogJson);
                                                    }
                                                    Ms[i].Target3 = aData;
                                                    break;
                                                }
                                        }
                                        // A column not handled by the switch is still in
                                        // UpdateColumns, so the row's current value for it is
                                        // written back along with the tag changes.
                                        if (mData.UpdateModelWithTagsVersionAndNotNull(aHelper.Conn, Ms[i], UpdateTime, UpdateColumns.ToArray()))
                                        {
                                            aHaveUpdate = true;
                                        }
                                        TreeStatus.UpdateTreeEditStatus(PullTreeType.SeniorSubChain, aKey, Ms[i].SeniorSubChainUuid, Ms[i].SourceUrl);
                                    }
                                }
                                if (aHaveUpdate)
                                {
                                    try
                                    {
                                        WriteOpLog<MSeniorSubChain>(1137, LogJson, ClientSerializer<MSeniorSubChain>.SerializeObject(aData), ClientSerializer<MSeniorSubChain>.SerializeObject(aColumn));
                                    }
                                    catch (Exception ex)
                                    {
                                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                                    }
                                }
                                int TaskCount = Interlocked.Add(ref TaskCurrentCount, Ms.Count);
                                aComm.ReportProgress((int)((decimal)TaskCount / (decimal)TaskTotalCount * 100m));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        TaskResult = false;
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                    }
                });
                if (aComm.IsCancel || !TaskResult)
                {
                    aHelper.Rollback();
                    return false;
                }
                aHelper.Commit();
                TreeStatus.Commit();
                return true;
            }
            catch (Exception ex2)
            {
                aHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex2);
                return false;
            }
            finally
            {
                aHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Adds tracking parameters to Target1 of the given rows and refreshes the target domain
        /// names, in one transaction that has the same rollback rules as EditPause. Batches run at
        /// most 8 at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper aHelper = new DBHelper(aKey);
            aHelper.BeginTransaction();
            TreeEditStatusFactory TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }
                SqlColumn[] SelectColumn = new SqlColumn[9]
                {
                    new SqlColumn
                    {
                        ColumnName = MSeniorSubChain.ColumnNames.TargetUrl,
                        TableName = JW_SeniorSubChain.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = MSeniorSubChain.ColumnNames.Target1,
                        TableName = JW_SeniorSubChain.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = MSeniorSubChain.ColumnNames.Target2,
                        TableName = JW_SeniorSubChain.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = MSeniorSubChain.ColumnNames.Target3,
                        TableName = JW_SeniorSubChain.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = MSeniorSubChain.ColumnNames.SeniorSubChainUuid,
                        TableName = JW_SeniorSubChain.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = MSeniorSubChain.ColumnNames.TargetDomainName1,
                        TableName = JW_SeniorSubChain.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = MSeniorSubChain.ColumnNames.SourceUrl,
                        TableName = JW_SeniorSubChain.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = MSeniorSubChain.ColumnNames.Tag,
                        TableName = JW_SeniorSubChain.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = MSeniorSubChain.ColumnNames.AuditStatusInfo,
                        TableName = JW_SeniorSubChain.TableName
                    }
                };
                string[] UpdateColumn = new string[10]
                {
                    MSeniorSubChain.ColumnNames.TargetUrl,
                    MSeniorSubChain.ColumnNames.Target1,
                    MSeniorSubChain.ColumnNames.Target2,
                    MSeniorSubChain.ColumnNames.Target3,
                    MSeniorSubChain.ColumnNames.TargetDomainName1,
                    MSeniorSubChain.ColumnNames.TargetDomainName2,
                    MSeniorSubChain.ColumnNames.TargetDomainName3,
                    MSeniorSubChain.ColumnNames.Tag,
                    MSeniorSubChain.ColumnNames.AuditStatusInfo,
                    MSeniorSubChain.ColumnNames.UpdateTime
                };
                List<string> ValidColumns = new List<string>
                {
                    MSeniorSubChain.ColumnNames.TargetUrl,
                    MSeniorSubChain.ColumnNames.Target1,
                    MSeniorSubChain.ColumnNames.Target2,
                    MSeniorSubChain.ColumnNames.Target3
                };
                // Uses the first allowed PC domain. An empty list throws here, which rolls back
                // and returns false.
                string DefaultUrl = AllowDomainFactory.GetPCAllowDomain(aKey)[0];
                // The tracking parameter is built from the config template with aKey.Key filled
                // in.
                string Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                DateTime UpdateTime = DateTime.Now;
                int TaskTotalCount = aUUIDs.Count;
                int TaskCurrentCount = 0;
                bool TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions
                {
                    MaxDegreeOfParallelism = 8
                }, item =>
                {
                    try
                    {
                        ValidModel<long> TaskResult2 = LocalSqlParam.GetSqlWhere<long>(aKey.Type, SelectColumn, item);
                        if (!TaskResult2.Result)
                        {
                            TaskResult = false;
                        }
                        else
                        {
                            List<MSeniorSubChain> Ms = mData.GetModels(aHelper.Conn, TaskResult2.Model, null, false, SelectColumn);
                            if (Ms == null || Ms.Count == 0)
                            {
                                TaskResult = false;
                            }
                            else
                            {
                                bool aHaveUpdate = false;
                                for (int i = 0; i < Ms.Count; i++)
                                {
                                    // Rows whose current Target1 fails validation are skipped
                                    // entirely and keep their Consistent flag.
                                    ValidResult aResult = SeniorSubChainValidate.Validate(aKey, Ms[i].Target1, MSeniorSubChain.ColumnNames.Target1);
                                    if (!aResult.IsError)
                                    {
                                        bool aRun = false;
                                        if ((Ms[i].Tag & ETagType.Default) == ETagType.Default)
                                        {
                                            Ms[i].Tag &= ~ETagType.Default;
                                        }
                                        // Target1 is rewritten only when its domain matches
                                        // TargetDomainName1, and then only if Target1 is blank or
                                        // FixChainTrackPara is on.
                                        if (DomainMatch.IsContainDomain(aHelper.Conn, Ms[i].TargetDomainName1, Ms[i].Target1))
                                        {
                                            if (string.IsNullOrWhiteSpace(Ms[i].Target1))
                                            {
                                                Ms[i].Target1 = DomainMatch.UpdateUrl(aHelper.Conn, Ms[i].Target1, DefaultUrl, Para);
                                                Ms[i].TargetDomainName1 = DomainMatch.GetDomain(aHelper.Conn, Ms[i].Target1);
                                            }
                                            else if (EditorConfig.FixChainTrackPara)
                                            {
                                                Ms[i].Target1 = DomainMatch.UpdateUrl(aHelper.Conn, Ms[i].Target1, DefaultUrl, Para);
                                                Ms[i].TargetDomainName1 = DomainMatch.GetDomain(aHelper.Conn, Ms[i].Target1);
                                            }
                                        }
                                        aRun = true;
                                        if (aRun)
                                        {
                                            // Domain names 2 and 3 are always recomputed from
                                            // their URLs, even when Target1 is left alone.
                                            string aTarget2Domain = DomainMatch.GetDomain(aHelper.Conn, Ms[i].Target2);
                                            if (Ms[i].TargetDomainName2 != aTarget2Domain)
                                            {
                                                Ms[i].TargetDomainName2 = aTarget2Domain;
                                            }
                                            string aTarget3Domain = DomainMatch.GetDomain(aHelper.Conn, Ms[i].Target3);
                                            if (Ms[i].TargetDomainName3 != aTarget3Domain)
                                            {
                                                Ms[i].TargetDomainName3 = aTarget3Domain;
                                            }
                                            ValidModel<SqlValue> aSqlValue = LocalSqlParam.GetSqlValueEquals<long>(aKey.Type, Ms[i], ValidColumns);
                                            // The row is saved only when the value set for the
                                            // four URL columns comes back non-empty.
                                            if (aSqlValue.Result && aSqlValue.Model != null && aSqlValue.Model.Count != 0)
                                            {
                                                string LogJson = string.Empty;
                                                GetOpLog<MSeniorSubChain>(Ms[i].SeniorSubChainUuid.ToString(), Modules.源站外链管理, OperationType.Edit, Modules.源站外链管理, ProLanguage.GetColumnNameByString("目标站路径1"), ProLanguage.GetValueByNLLString(Ms[i].Target1), ref LogJson);
                                                GetOpLog<MSeniorSubChain>(Ms[i].SeniorSubChainUuid.ToString(), Modules.源站外链管理, OperationType.Edit, Modules.源站外链管理, ProLanguage.GetColumnNameByString("目标站域名1"), ProLanguage.GetValueByNLLString(Ms[i].TargetDomainName1), ref LogJson);
                                                GetOpLog<MSeniorSubChain>(Ms[i].SeniorSubChainUuid.ToString(), Modules.源站外链管理, OperationType.Edit, Modules.源站外链管理, ProLanguage.GetColumnNameByString("目标站域名2"), ProLanguage.GetValueByNLLString(Ms[i].TargetDomainName2), ref LogJson);
                                                GetOpLog<MSeniorSubChain>(Ms[i].SeniorSubChainUuid.ToString(), Modules.源站外链管理, OperationType.Edit, Modules.源站外链管理, ProLanguage.GetColumnNameByString("目标站域名3"), ProLanguage.GetValueByNLLString(Ms[i].TargetDomainName3), ref LogJson);
                                                // The first edit of a row also logs a tag change and
                                                // sets Edited. Later runs skip that entry.
                                                if ((Ms[i].Tag & ETagType.Update) == ETagType.Default)
                                                {
                                                    GetOpLog<MSeniorSubChain>(Ms[i].SeniorSubChainUuid.ToString(), Modules.源站外链管理, OperationType.TagEdit, Modules.源站外链管理, ProLanguage.GetColumnNameByString("数据"), ProLanguage.GetValueByNLLString(Ms[i].SeniorSubChainUuid.ToString()), ref LogJson);
                                                    Ms[i].Tag |= ETagType.Update;
                                                }
                                                if (mData.UpdateModelWithTagsVersionAndNotNull(aHelper.Conn, Ms[i], UpdateTime, UpdateColumn))
                                                {
                                                    aHaveUpdate = true;
                                                }
                                                TreeStatus.UpdateTreeEditStatus(PullTreeType.SeniorSubChain, aKey, Ms[i].SeniorSubChainUuid, Ms[i].SourceUrl);
                                            }
                                        }
                                    }
                                }
                                // Progress counts skipped rows too, so it reaches 100 once every
                                // batch is done.
                                int TaskCount = Interlocked.Add(ref TaskCurrentCount, Ms.Count);
                                aCommand.ReportProgress((int)((decimal)TaskCount / (decimal)TaskTotalCount * 100m));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        TaskResult = false;
                        App.Logging.LogContext.GetLogger().Print.Error("分配跟踪参数失败", ex);
                    }
                });
                if (aCommand.IsCancel || !TaskResult)
                {
                    aHelper.Rollback();
                    return false;
                }
                aHelper.Commit();
                TreeStatus.Commit();
                return true;
            }
            catch (Exception ex2)
            {
                aHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("分配跟踪参数失败", ex2);
                return false;
            }
            finally
            {
                aHelper.ReleaseWriter();
            }
        }
#endif
    }
}
