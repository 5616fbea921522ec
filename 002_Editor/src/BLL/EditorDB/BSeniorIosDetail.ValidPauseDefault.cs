using Editor.BLL.Factory;
using Editor.BLL.Validate.Template;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Report;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.BLL.EditorDB;
using Privonex.shenmaapi.Model;
using log4net;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosDetail
    {
        #region 查询方法

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                // The command is disposed after the callback has read all rows, so the callback
                // must not keep the reader.
                using (DbCommand _Command = s_ISeniorIosDetail.GetSelectCommand(_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(_Command, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                using (DbCommand _Command = s_ISeniorIosDetail.GetSelectUnionCommand(_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(_Command, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                // The filter's StartDate and EndDate bound the rows, so aRecordReportFilter must
                // not be null; a null filter is only logged.
                using (DbCommand _Command = s_ISeniorIosDetail.GetSelectFullCommand(_DBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(_Command, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorIosDetail GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                // Returns null when the lookup throws; the error is logged.
                return GetByIndex(_DBHelper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        #endregion

        /// <summary>
        /// 复制时给字段设置合适的值
        /// 保存时
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MSeniorIosDetail aSource)
        {
            try
            {
                // A null source is ignored.
                if (aSource == null)
                {
                    return;
                }

                SetAddDefaultBase(aKey, aSource);

            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 判断是否需要重复验证
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            // This type never needs a duplicate check, so callers can skip RepeatValid.
            return false;
        }

        /// <summary>
        /// 在重复验证后再次更新数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorIosDetail aSource)
        {

        }

        /// <summary>
        /// 验证
        /// 1.保存/修改时
        /// 2.预览前
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorIosDetail aItem)
        {
            return ToValid(aKey, aItem, null, true);

        }

#if BSENIORIOSDETAIL_CNCOLUMNS
        // Written for another iOS-detail table: it checks CN* columns (AppName, AppSourceID, Autointest, IsSure,
        // IsLock, IsDetailConfigLock, IsOnlineLock, OSSource, Remarks, Subjectkey, ...) that no iOS-detail table
        // holds, through an EditorValidFactory no part holds; the written ToValid in BSeniorIosDetail.Defaults.cs
        // checks this table's columns.
        /// <summary>
        /// 验证
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorIosDetail aItem, List<string> aColumns, bool aValidAll)
        {
            // 存储检查失败信息
            List<ValidResult> ValidationResultList = new List<ValidResult>();
            try
            {
                // When IgnoreValidate is 1, every check is skipped and an empty list means
                // "valid".
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ValidationResultList;
                }
                // Rows marked for deletion are never validated.
                if (aItem == null || aItem.Tag == ETagType.Delete)
                {
                    return ValidationResultList;
                }

                // A null or empty column list means all the default columns; only those with a
                // case below are actually checked.
                if (aColumns == null || aColumns.Count == 0)
                {
                    aColumns = new List<string> { JW_SeniorIosDetail.CNTitle, JW_SeniorIosDetail.CNDescription, JW_SeniorIosDetail.CNTargetUrl, JW_SeniorIosDetail.CNAppName, JW_SeniorIosDetail.CNDisplayUrl, JW_SeniorIosDetail.CNImageUrl, JW_SeniorIosDetail.CNIsSure, JW_SeniorIosDetail.CNLocalStatus, JW_SeniorIosDetail.CNAutointest, JW_SeniorIosDetail.CNIsLock, JW_SeniorIosDetail.CNIsDetailConfigLock, JW_SeniorIosDetail.CNIsOnlineLock, JW_SeniorIosDetail.CNOSSource, JW_SeniorIosDetail.CNAppSourceID, JW_SeniorIosDetail.CNRemarks, JW_SeniorIosDetail.CNSubjectkey };
                }
                bool needBreak = false;
                // Columns are checked in parallel, so the order of results in the list is not
                // fixed.
                Parallel.ForEach(aColumns, (string aColumn) =>
                {
                    // needBreak only stops columns that have not started yet; checks already
                    // running still finish.
                    if (needBreak)
                    {
                        return;
                    }
                    switch (aColumn)
                    {
                        case JW_SeniorIosDetail.CNLocalStatus:
                            Domain.Error.ValidResult Validation3 = SeniorIosDetailValidate.Validate(aKey, aItem.UUID, aItem.LocalStatus, aValidAll);
                            if (Validation3.IsError)
                            {
                                lock (ValidationResultList) { ValidationResultList.Add(Validation3); }
                                // Whether one failure stops the rest depends on
                                // EditorValidFactory.CancelAfterFailed.
                                needBreak = EditorValidFactory.CancelAfterFailed;
                            }
                            break;
                        case JW_SeniorIosDetail.CNTargetUrl:
                            Domain.Error.ValidResult Validation4 = SeniorIosDetailValidate.Validate(aKey, aItem.UUID, aItem.TargetUrl, aValidAll);
                            if (Validation4.IsError)
                            {
                                lock (ValidationResultList) { ValidationResultList.Add(Validation4); }
                                needBreak = EditorValidFactory.CancelAfterFailed;
                            }
                            break;
                        case JW_SeniorIosDetail.CNIsSure:
                            Domain.Error.ValidResult Validation5 = SeniorIosDetailValidate.Validate(aKey, aItem.UUID, aItem.IsSure, aValidAll);
                            if (Validation5.IsError)
                            {
                                lock (ValidationResultList) { ValidationResultList.Add(Validation5); }
                                needBreak = EditorValidFactory.CancelAfterFailed;
                            }
                            break;
                        case JW_SeniorIosDetail.CNIsLock:
                            Domain.Error.ValidResult Validation6 = SeniorIosDetailValidate.Validate(aKey, aItem.UUID, aItem.IsLock, aValidAll);
                            if (Validation6.IsError)
                            {
                                lock (ValidationResultList) { ValidationResultList.Add(Validation6); }
                                needBreak = EditorValidFactory.CancelAfterFailed;
                            }
                            break;
                        case JW_SeniorIosDetail.CNIsDetailConfigLock:
                            Domain.Error.ValidResult Validation7 = SeniorIosDetailValidate.Validate(aKey, aItem.UUID, aItem.IsDetailConfigLock, aValidAll);
                            if (Validation7.IsError)
                            {
                                lock (ValidationResultList) { ValidationResultList.Add(Validation7); }
                                needBreak = EditorValidFactory.CancelAfterFailed;
                            }
                            break;
                        case JW_SeniorIosDetail.CNIsOnlineLock:
                            Domain.Error.ValidResult Validation8 = SeniorIosDetailValidate.Validate(aKey, aItem.UUID, aItem.IsOnlineLock, aValidAll);
                            if (Validation8.IsError)
                            {
                                lock (ValidationResultList) { ValidationResultList.Add(Validation8); }
                                needBreak = EditorValidFactory.CancelAfterFailed;
                            }
                            break;
                        case JW_SeniorIosDetail.CNOSSource:
                            Domain.Error.ValidResult Validation9 = SeniorIosDetailValidate.Validate(aKey, aItem.UUID, aItem.OSSource, aValidAll);
                            if (Validation9.IsError)
                            {
                                lock (ValidationResultList) { ValidationResultList.Add(Validation9); }
                                needBreak = EditorValidFactory.CancelAfterFailed;
                            }
                            break;
                        case JW_SeniorIosDetail.CNRemarks:
                            Domain.Error.ValidResult Validation11 = SeniorIosDetailValidate.Validate(aKey, aItem.UUID, aItem.Remarks, aValidAll);
                            if (Validation11.IsError)
                            {
                                lock (ValidationResultList) { ValidationResultList.Add(Validation11); }
                                needBreak = EditorValidFactory.CancelAfterFailed;
                            }
                            break;
                    }
                    // With NeedBreakValidation on, any recorded error stops the remaining columns.
                    if (EditorValidFactory.NeedBreakValidation && ValidationResultList.Count > 0)
                    {
                        needBreak = true;
                    }
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            // An exception is logged and the results gathered so far are still returned.
            return ValidationResultList;
        }
#endif

        /// <summary>
        /// 验证重复 - 供原方法调用
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {

        }

#if BSENIORIOSDETAIL_BERROR
        // Another data layer's conflict check: SeniorIosDetailValidate.Conflict, ESigleErrorCode and BError.UpdateError,
        // which no part holds; nothing in the first commit calls it.
        /// <summary>
        /// 冲突问题重新验证
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return;
                }
                // A null or empty id list does nothing.
                if (aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }
                // Each parent id is checked for conflicts and its error code is stored, one id per
                // parallel iteration on the shared connection.
                Parallel.ForEach(aParentUuids, (aUUID) =>
                {
                    ESigleErrorCode aErrorCode = SeniorIosDetailValidate.Conflict(aConn, aUUID);
                    BError.UpdateError(aConn, aUUID, aErrorCode);

                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif

#if BSENIORIOSDETAIL_SQLUPDATE
        // Another data layer: SqlUpdate/SqlUpdateSet/ESqlHandleSign/ExcuteSqlHandle and SqlWhere.Column/Type,
        // which no part holds, over the CN* column names; nothing calls it.
        /// <summary>
        /// 更新默认值
        /// 适用可以批量更新的默认值
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                if (aIndexs == null || aIndexs.Count == 0)
                {
                    return;
                }
                // The index list is split into chunks of EditorConfig.TaskCount and each chunk is
                // handled on its own parallel branch against the same connection.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount), (aSubIndexs) =>
                {
                    SqlUpdate _Update = new SqlUpdate();
                    _Update.TableName = JW_SeniorIosDetail.TableName;
                    _Update.ColumnValues = new List<SqlUpdateSet>();
                    // Strips trailing "/" characters from each row's own TargetUrl: the value is a
                    // column reference, not a literal, so "a.com/x//" becomes "a.com/x".
                    _Update.ColumnValues.Add(new SqlUpdateSet() { Column = "TargetUrl", Data = "TargetUrl", IsVariant = true, ConvertSign = ESqlHandleSign.RightTrim , TrimCharacters = new List<string> { "/" }});

                    _Update.Wheres = new List<SqlWhere>();
                    _Update.Wheres.Add(s_ISeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, JW_SeniorIosDetail.CNUUID, aSubIndexs));
                    // Rows with a null or empty TargetUrl are left untouched by the trim update.
                    _Update.Wheres.Add(new SqlWhere()
                    {
                        Column = JW_SeniorIosDetail.CNTargetUrl,
                        Type = ESqlConditionType.IsNotNull
                    });
                    _Update.Wheres.Add(new SqlWhere()
                    {
                        Column = JW_SeniorIosDetail.CNTargetUrl,
                        Type = ESqlConditionType.NotEqual,
                        Value = string.Empty
                    });
                    ExcuteSqlHandle(aConn, _Update);

                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif


#if BSENIORIOSDETAIL_RECORDSTATUS
        // Written for another iOS-detail table: EditPause, EditDefault and EditAutoApp read and write ParentUUID,
        // RecordStatus and UpdateTime columns (CNParentUUID/CNRecordStatus/CNUpdateTime) and MIosAuto's Autointest/
        // Subjectkey, through DbUpdateModels, BackMessageArgs, TaskCommand.RefreshEvent and
        // TreeEditStatusFactory.AddFactory, which no part holds; nothing in the first commit calls them.
        /// <summary>
        /// 批量 - 一键响应
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool EditPause(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, EPause aData)
        {
            TaskCommand aCommand = aComm;
            EPause aPause = aData;
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction is opened before the try block, so the catch and the cancel check
            // both roll it back and the finally always releases the writer.
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // A cancel before any work returns false without calling Rollback here; the
                // finally still releases the writer.
                if (aCommand.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[] {
                                    new SqlColumn() { ColumnName = JW_SeniorIosDetail.CNUUID, TableName = JW_SeniorIosDetail.TableName },
                                    new SqlColumn() { ColumnName = JW_SeniorIosDetail.CNParentUUID, TableName = JW_SeniorIosDetail.TableName },
                                    new SqlColumn() { ColumnName = JW_SeniorIosDetail.CNRecordStatus, TableName = JW_SeniorIosDetail.TableName }
                                };
                string[] _UpdateColumns = new string[] { JW_SeniorIosDetail.CNPause, JW_SeniorIosDetail.CNRecordStatus, JW_SeniorIosDetail.CNUpdateTime };
                // Every row in the batch gets one shared timestamp taken once before the parallel
                // loop.
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (aUUIDs) =>
                {
                    // Each chunk checks for cancel and for an earlier failure first, so the
                    // remaining chunks stop doing work but already written rows wait for the
                    // rollback below.
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    if (aUUIDs == null || aUUIDs.Count == 0)
                    {
                        return;
                    }

                    // Only the id, parent id and record status are loaded, enough to write the
                    // pause state and to feed the tree status.
                    List<MSeniorIosDetail> llist = GetListFull(_DBHelper.Conn, aUUIDs, null, _SelectColumns);
                    // A chunk that reads back no rows fails the whole batch.
                    if (llist == null || llist.Count <= 0)
                    {
                        _TaskResult = false;
                        return;
                    }

                    foreach (MSeniorIosDetail item in llist)
                    {
                        item.Pause = aPause;
                        item.UpdateTime = _UpdateTime;
                    }
                    // Only the Pause, RecordStatus and UpdateTime columns are written; other
                    // fields of the partly loaded model are not saved.
                    _TaskResult = _TaskResult && DbUpdateModels(_DBHelper.Conn, llist, null, _UpdateColumns);

                    // _TreeStatus serves as the lock for the progress counter, the progress event
                    // and AddFactory, so they stay consistent across parallel chunks.
                    lock (_TreeStatus)
                    {
                        // Progress is raised as (total, done); with 250 ids in chunks of 100, the
                        // events report 100, 200 and then 250 of 250.
                        _TaskCurrentCount += aUUIDs.Count;
                        BackMessageArgs _Event = new BackMessageArgs(_TaskTotalCount, _TaskCurrentCount);
                        aCommand.RefreshEvent(null, _Event);
                        _TreeStatus.AddFactory(llist);
                    }
                });

                // A cancel during the loop, or any failed chunk, undoes all chunks already
                // written.
                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                // Tree status is committed only after the database commit succeeds.
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 批量 - 默认设置
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData, string aColumn)
        {
            TaskCommand aCommand = aComm;
            string aValue = aData;
            string aUpdateColumn = aColumn;
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[] {
                                        new SqlColumn() { ColumnName = JW_SeniorIosDetail.CNUUID, TableName = JW_SeniorIosDetail.TableName },
                                        new SqlColumn() { ColumnName = JW_SeniorIosDetail.CNParentUUID, TableName = JW_SeniorIosDetail.TableName },
                                        new SqlColumn() { ColumnName = JW_SeniorIosDetail.CNRecordStatus, TableName = JW_SeniorIosDetail.TableName },
                                        new SqlColumn() { ColumnName = JW_SeniorIosDetail.CNErrorCode, TableName = JW_SeniorIosDetail.TableName }
                                    };
                List<string> _UpdateColumns = new List<string> { aUpdateColumn, JW_SeniorIosDetail.CNRecordStatus, JW_SeniorIosDetail.CNErrorCode, JW_SeniorIosDetail.CNUpdateTime };
                string ValidColumn = aUpdateColumn;
                // The new value is validated once for the whole batch because every row gets the
                // same value in this column.
                Domain.Error.ValidResult Validation = SeniorIosDetailValidate.Validate(aKey, aValue,  aUpdateColumn);
                Domain.Common.LocalStatusModel ErrorModel = null;
                // A failing value is still written; the error is stored in each row's ErrorCode
                // instead of stopping the batch.
                if (Validation.IsError)
                {
                    ErrorModel = new Domain.Common.LocalStatusModel();
                    ErrorModel.ColumnName = ValidColumn;
                    ErrorModel.ErrorCode = Validation.ErrorCode;
                }
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (aUUIDs) =>
                {
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    if (aUUIDs == null || aUUIDs.Count == 0)
                    {
                        return;
                    }

                    List<MSeniorIosDetail> llist = GetListFull(_DBHelper.Conn, aUUIDs, null, _SelectColumns);
                    if (llist == null || llist.Count <= 0)
                    {
                        _TaskResult = false;
                        return;
                    }

                    foreach (MSeniorIosDetail item in llist)
                    {
                        switch (aUpdateColumn)
                        {
                            // Only TargetUrl gets a value assignment here; for other columns only
                            // ErrorCode, UpdateTime and the listed columns are written.
                            case JW_SeniorIosDetail.CNTargetUrl:
                                item.TargetUrl = aValue;
                                // RecordStatus is recomputed from the old status, parent and new
                                // URL so the row is marked as changed.
                                item.RecordStatus = SeniorIosDetailEvent.Update(_DBHelper.Conn, item.UUID, item.RecordStatus, item.LocalStatus, item.ParentUUID, aValue);
                                break;
                        }
                        if (ErrorModel != null)
                        {
                            item.ErrorCode = BError.GetErrorCode(item.ErrorCode, ErrorModel.ColumnName, ErrorModel.ErrorCode);
                        }
                        else
                        {
                            // When the value is valid, any earlier error on this column is cleared
                            // to Pass in the combined error code.
                            item.ErrorCode = BError.GetErrorCode(item.ErrorCode, ValidColumn, ESigleErrorCode.Pass);
                        }
                        item.UpdateTime = _UpdateTime;
                    }
                    // The updated column, status, error code and time are written for every row in
                    // the chunk.
                    _TaskResult = _TaskResult && DbUpdateModels(_DBHelper.Conn, llist, null, _UpdateColumns.ToArray());

                    lock (_TreeStatus)
                    {
                        _TaskCurrentCount += aUUIDs.Count;
                        BackMessageArgs _Event = new BackMessageArgs(_TaskTotalCount, _TaskCurrentCount);
                        aCommand.RefreshEvent(null, _Event);
                        // 记录状态变化并刷新主从状态
                        _TreeStatus.AddFactory(llist);
                    }
                });

                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 批量 - 开屏广告设置
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool EditAutoApp(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, MIosAuto aData)
        {
            TaskCommand aCommand = aComm;
            MIosAuto aMIosAuto = aData;
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[] {
                                        new SqlColumn() { ColumnName = JW_SeniorIosDetail.CNUUID, TableName = JW_SeniorIosDetail.TableName },
                                        new SqlColumn() { ColumnName = "AppLibRelation", TableName = JW_SeniorIosDetail.TableName },
                                        new SqlColumn() { ColumnName = JW_SeniorIosDetail.CNParentUUID, TableName = JW_SeniorIosDetail.TableName },
                                        new SqlColumn() { ColumnName = JW_SeniorIosDetail.CNRecordStatus, TableName = JW_SeniorIosDetail.TableName }
                                    };
                // AppLibRelation, Autointest and Subjectkey are written with RecordStatus and
                // UpdateTime; no validation runs in this batch.
                string[] _UpdateColumns = new string[] { "AppLibRelation", JW_SeniorIosDetail.CNAutointest, JW_SeniorIosDetail.CNSubjectkey, JW_SeniorIosDetail.CNRecordStatus, JW_SeniorIosDetail.CNUpdateTime };
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                List<List<long>> _UUIDList = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);
                // One relation entry binding the chosen app source at index 1 is built once and
                // serialized, and every row receives the same string.
                List<AppLibRelation> _AppEnvent = new List<AppLibRelation> { new AppLibRelation { iosSourceId = aMIosAuto.AppSourceID, index = 1 } };
                // Null members are left out of the JSON.
                string _AppRelation = MyJson.SerializeObjectIgnoreNull(_AppEnvent);
                Parallel.ForEach(_UUIDList, (aUUIDs) =>
                {
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    if (aUUIDs == null || aUUIDs.Count == 0)
                    {
                        return;
                    }
                    List<MSeniorIosDetail> llist = GetListFull(_DBHelper.Conn, aUUIDs, null, _SelectColumns);
                    if (llist == null || llist.Count <= 0)
                    {
                        _TaskResult = false;
                        return;
                    }

                    foreach (MSeniorIosDetail item in llist)
                    {
                        item.AppLibRelation = _AppRelation;
                        item.Autointest = aMIosAuto.Autointest;
                        item.Subjectkey = aMIosAuto.Subjectkey;
                        // RecordStatus is recomputed against the new relation string so the row is
                        // marked as changed.
                        item.RecordStatus = SeniorIosDetailEvent.Update(_DBHelper.Conn, item.UUID,
                                    item.RecordStatus, _AppRelation);
                        item.UpdateTime = _UpdateTime;
                    }
                    _TaskResult = _TaskResult && DbUpdateModels(_DBHelper.Conn, llist, null, _UpdateColumns);

                    lock (_TreeStatus)
                    {
                        _TaskCurrentCount += aUUIDs.Count;
                        BackMessageArgs _Event = new BackMessageArgs(_TaskTotalCount, _TaskCurrentCount);
                        aCommand.RefreshEvent(null, _Event);
                        // 记录状态变化并刷新主从状态
                        _TreeStatus.AddFactory(llist);
                    }
                });

                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

#if BSENIORIOSDETAIL_TRACKPARA
        // Its tracking-parameter add reads the CN* columns of another iOS-detail table; the written AddTrackPara in
        // BSeniorIosDetail.TrackPara.cs answers BatchTrackPara.
        /// <summary>
        /// 批量 - 埋点参数默认值
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            TaskCommand _Command = aCommand;
            DBKey _Key = aKey;
            DBHelper _DBHelper = new DBHelper(_Key);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(_Key);
            try
            {
                if (_Command.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumn = new SqlColumn[] {
                                            new SqlColumn() { ColumnName = "TargetUrl", TableName = JW_SeniorIosDetail.TableName },
                                            new SqlColumn() { ColumnName = JW_SeniorIosDetail.CNUUID, TableName = JW_SeniorIosDetail.TableName },
                                            new SqlColumn() { ColumnName = JW_SeniorIosDetail.CNTrackPara, TableName = JW_SeniorIosDetail.TableName },
                                            new SqlColumn() { ColumnName = JW_SeniorIosDetail.CNParentUUID, TableName = JW_SeniorIosDetail.TableName },
                                            new SqlColumn() { ColumnName = JW_SeniorIosDetail.CNRecordStatus, TableName = JW_SeniorIosDetail.TableName },
                                            new SqlColumn() { ColumnName = JW_SeniorIosDetail.CNErrorCode, TableName = JW_SeniorIosDetail.TableName }
                                        };

                string[] _UpdateColumn = new string[] { "TargetUrl", JW_SeniorIosDetail.CNRecordStatus, JW_SeniorIosDetail.CNErrorCode, JW_SeniorIosDetail.CNUpdateTime };
                List<string> _ValidColumns = new List<string> { "TargetUrl" };
                // The first allowed domain for the key fills any blank TargetUrl, so every row has
                // a URL to carry the tracking parameter.
                string _DefaultUrl = AllowDomainFactory.GetPCAllowDomain(_Key)[0];
                // The tracking parameter template is formatted with the key's Key value, so each
                // key gets its own parameter text.
                string _Para = string.Format(DafaultValueConfig.DefaultXLPara, _Key.Key);
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // No more than 8 chunks run at once here; the other batch edits use the default
                // degree of parallelism.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, (aSubUUIDs) =>
                {
                    // This read goes through the key overload, while the write below uses the
                    // transaction connection.
                    var _ResultAction = GetListFull(_Key, aSubUUIDs, null, _SelectColumn);
                    // An empty read for a chunk marks the whole batch as failed, which leads to a
                    // rollback after the loop.
                    if (_ResultAction == null || _ResultAction.Count < 1)
                    {
                        _TaskResult = false;
                        return;
                    }
                    foreach (var _Result in _ResultAction)
                    {
                        // The default URL is set before the parameter is appended; reversing these
                        // steps would append to an empty URL.
                        if (string.IsNullOrWhiteSpace(_Result.TargetUrl))
                        {
                            _Result.TargetUrl = _DefaultUrl;
                        }
                        AddTrackParaToUrl(_Result, _ValidColumns, _Para);
                        _Result.UpdateTime = _UpdateTime;
                        // RecordStatus is recomputed from the row's current status after the URL
                        // changes, so the stored status reflects the edit.
                        _Result.RecordStatus = SeniorIosDetailEvent.AddTrackPara(_DBHelper.Conn, _Result.UUID, _Result.RecordStatus, _Result.LocalStatus);
                    }
                    // Once any chunk fails, later chunks skip the database write because of the
                    // short-circuit on _TaskResult.
                    _TaskResult = _TaskResult && DbUpdateModels(_DBHelper.Conn, _ResultAction, null, _UpdateColumn);
                    // Validation runs on the new TargetUrl values after they are written, inside
                    // the same open transaction.
                    Validation(_Key, _ResultAction, _ValidColumns, false);
                    lock (_TreeStatus)
                    {
                        // Progress counts the rows actually read back, not the requested ids, so
                        // the count can be lower when some ids are missing.
                        _TaskCurrentCount += _ResultAction.Count;
                        BackMessageArgs _Event = new BackMessageArgs(_TaskTotalCount, _TaskCurrentCount);
                        _Command.RefreshEvent(null, _Event);

                        _TreeStatus.AddFactory(_ResultAction);
                    }
                });
                // A cancel or any failed chunk rolls back every chunk, so the batch is applied
                // completely or not at all.
                if (_Command.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                // The database is committed before the tree status, so tree state is only
                // published for data that was stored.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("AddTrackPara failed", ex);
                return false;
            }
            finally
            {
                // The writer is released on every path, including the early return on cancel and
                // the exception path.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 给链接字段追加埋点参数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool AddTrackParaToUrl(MSeniorIosDetail aItem, List<string> aColumns, string aPara)
        {
            try
            {
                bool _Changed = false;
                if (aItem == null)
                {
                    return false;
                }
                // Only the "TargetUrl" column name is handled; any other name in the list is
                // ignored.
                foreach (string _Column in aColumns)
                {
                    if (_Column == "TargetUrl")
                    {
                        // The parameter is added to the URL or replaces an existing one; the item
                        // only changes when the helper reports success.
                        URLEditResult _Result = SeniorIosDetailTrackUrlPara.AddOrModifyUrlPara(aItem.TargetUrl, aPara);
                        if (_Result.Result)
                        {
                            aItem.TargetUrl = _Result.NewValue;
                            _Changed = true;
                        }
                    }
                }
                // Returns true when at least one column was changed; null input or an exception
                // returns false.
                return _Changed;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("AddTrackParaToUrl failed", ex);
                return false;
            }
        }
#endif
    }
}
