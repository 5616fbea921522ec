using Editor.BLL.Factory;
using Editor.BLL.Validate.Template;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorSupremeGoods
    {
        /// <summary>
        /// Returns an empty list for a null or empty id list, and null when an exception is logged,
        /// so callers can tell "nothing found" from "failed".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorSupremeGoods> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorSupremeGoods>();
                }

                List<SqlWhere> aList = new List<SqlWhere>();

                // A single id uses an equality filter. Several ids use a contains filter.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere tempSqlWhere = DAL.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorSupremeGoods.UUID), aUUIDs[0]);
                    aList.Add(tempSqlWhere);
                }
                else
                {
                    SqlWhere tempSqlWhere = DAL.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorSupremeGoods.UUID), aUUIDs);
                    aList.Add(tempSqlWhere);
                }
                return GetListFull(aKey, aList, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper tempDBHelper = new DBHelper(aKey);
                using (DbCommand tempDbCommand = DAL.GetSelectCommand(tempDBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(tempDbCommand, aCallback);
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
                DBHelper tempDBHelper = new DBHelper(aKey);
                using (DbCommand tempDbCommand = DAL.GetSelectUnionCommand(tempDBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(tempDbCommand, aCallback);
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
                DBHelper tempDBHelper = new DBHelper(aKey);
                // aRecordReportFilter must not be null, since its dates bound the report query. If
                // it is null, the exception is only logged and the callback gets nothing.
                using (DbCommand tempDbCommand = DAL.GetSelectFullCommand(tempDBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(tempDbCommand, aCallback);
                }

            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorSupremeGoods GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper tempDBHelper = new DBHelper(aKey);
                return GetByIndex(tempDBHelper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MSeniorSupremeGoods aSource)
        {
            try
            {
                // A null source is ignored, and defaults are only applied to an existing item.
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

        /// <summary>
        /// This item kind never needs the repeat check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {

            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorSupremeGoods aSource)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorSupremeGoods aItem)
        {

            return ToValid(aKey, aItem, null, true);
        }

#if SUPREMEGOODS_OTHER_COLUMNS // written for C_ishide/C_recept/C_datequarter/C_datemonth/C_remark... columns the supreme-goods table lacks; the ToValid that stands is BSeniorSupremeGoods.Defaults.cs
        /// <summary>
        /// Validates the given columns of one item, or a default set of columns when the list is
        /// null or empty. When aValidAll is false, checking stops after the first column that
        /// reports errors. Columns already running in parallel may still add their results, though,
        /// so more than one column's errors can come back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorSupremeGoods aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> ValidationResultList = new List<ValidResult>();

            try
            {
                // When validation is configured to be ignored, an empty list is returned, which
                // callers read as "valid".
                if (EditorConfig.IgnoreValidate == (int)EIgnoreValidate.Support)
                {
                    return ValidationResultList;
                }

                // Items already tagged Updated are not validated and are reported as having no
                // errors.
                if (aItem == null || aItem.Tag == ETagType.Update)
                {
                    return ValidationResultList;
                }

                if (aColumns == null || aColumns.Count == 0)
                {
                    aColumns = new List<string>() {
                JW_SeniorSupremeGoods.C_ishide,
            JW_SeniorSupremeGoods.C_title,
            JW_SeniorSupremeGoods.C_uid,
            JW_SeniorSupremeGoods.C_pid,
            JW_SeniorSupremeGoods.C_tid,
            JW_SeniorSupremeGoods.C_ttid,
            JW_SeniorSupremeGoods.C_date,
            JW_SeniorSupremeGoods.C_dateday,
            JW_SeniorSupremeGoods.C_datelong,
            JW_SeniorSupremeGoods.C_datehour,
            JW_SeniorSupremeGoods.C_datequarter,
            JW_SeniorSupremeGoods.C_datemonth,
            JW_SeniorSupremeGoods.C_dateweek,
            JW_SeniorSupremeGoods.C_targeturl,
            JW_SeniorSupremeGoods.C_produrl1,
            JW_SeniorSupremeGoods.C_produrl2,
            JW_SeniorSupremeGoods.C_dateyear,
            JW_SeniorSupremeGoods.C_remark
        };
                }

                bool aNeedBreak = false;

                // Columns are checked in parallel, so the order of the returned results is not
                // fixed.
                Parallel.ForEach(aColumns, tempC =>
                {
                    if (aNeedBreak)
                    {
                        return;
                    }
                    List<ValidResult> tempResultList = SeniorSupremeGoodsValidate.Validate(aKey, aItem, tempC);
                    // The result list is shared by the parallel workers and is only changed under
                    // this lock.
                    lock (ValidationResultList)
                    {
                        if (tempResultList.Count > 0)
                        {
                            ValidationResultList.AddRange(tempResultList);
                            if (!aValidAll)
                            {
                                aNeedBreak = true;
                            }
                        }
                    }
                });


            }
            catch (Exception ex)
            {
                // On an exception the results gathered so far are still returned.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return ValidationResultList;
        }
#endif

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }

#if SUPREMEGOODS_OTHER_COLUMNS // GetNoConName and ValidConfig.ConfMap (a no-conflict-name framework no part holds)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                // Nothing is checked when validation is configured to be ignored, or when no
                // parent ids are given.
                if (EditorConfig.IgnoreValidate == (int)EIgnoreValidate.Support)
                {
                    return;
                }

                if (aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }

                Parallel.ForEach(aParentUuids, tempUuid =>
                {
                    List<string> tempNoConflist = BSeniorSupremeGoods.GetNoConName(aConn, tempUuid);
                    ValidConfig.ConfMap[tempUuid] = new List<string>(tempNoConflist);

                    _ = ValidConfig.ConfMap.TryAdd(tempUuid, new List<string>(tempNoConflist));

                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                if (aIndexs == null || aIndexs.Count == 0)
                {
                    return;
                }
                // The ids are split into chunks by EditorConfig.TaskCount, and all chunks run in
                // parallel on the same connection.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount), tempIndexArr =>
                {
                    UpdateDefaultTagBase(aConn, tempIndexArr);
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

#if SUPREMEGOODS_OTHER_COLUMNS // C_etime/C_utime/C_eid/C_pid/C_recept columns, EditTime/EditUid/CreateTime/Recept, EditorConfig.UID/R_ID, UpdateBase, GetListByUUIDs, UrlinsertPara: no part holds them; the AddTrackPara that BatchTrackPara calls is BSeniorSupremeGoods.TrackPara.cs
        /// <summary>
        /// Pauses or resumes the selected items in one transaction. It returns true only when every
        /// changed row was written and the task was not cancelled; otherwise every write made by
        /// this call is rolled back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool EditPause(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, EPause aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[] { new SqlColumn() { ColumnName = JW_SeniorSupremeGoods.C_uuid, TableName = JW_SeniorSupremeGoods.TableName }, new SqlColumn() { ColumnName = JW_SeniorSupremeGoods.C_utime, TableName = JW_SeniorSupremeGoods.TableName }, new SqlColumn() { ColumnName = JW_SeniorSupremeGoods.C_etime, TableName = JW_SeniorSupremeGoods.TableName } };

                string[] _UpdateColumns = new string[] { JW_SeniorSupremeGoods.C_pause, JW_SeniorSupremeGoods.C_etime, JW_SeniorSupremeGoods.C_eid };

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                //部分组继续分割,避免太小
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), tempUuids =>
                {
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    List<MSeniorSupremeGoods> tempMList = GetListByUUIDs(aKey, tempUuids, _SelectColumns);
                    foreach (MSeniorSupremeGoods tempIndex in tempMList)
                    {
                        // This return leaves only the current chunk's lambda. Other chunks stop at
                        // their next check of the shared flag.
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        // The old value is kept so the in-memory item can be put back if its row
                        // fails to write.
                        int tempOldOption = tempIndex.Pause;
                        // A pause value of zero or below is read as 1 before the comparison. An
                        // item that already has the requested state is then skipped and not
                        // written.
                        if (tempOldOption <= 0)
                        {
                            tempIndex.Pause = 1;
                        }

                        int tempOption = tempIndex.Pause;
                        if (tempOption == (int)aData || tempOption < 0)
                        {
                            continue;
                        }
                        tempIndex.Pause = (int)aData;
                        tempIndex.EditTime = _UpdateTime;
                        tempIndex.EditUid = EditorConfig.UID;
                        tempIndex.Tag = ETagType.Update;
                        // On resume the edit time is not the batch time. It is taken from the
                        // item's own creation time or its Datetime field.
                        if (aData == Domain.CommEnum.EPause.enable)
                        {
                            // Items created before this fixed cutoff always take their creation
                            // time as the edit time.
                            if (tempIndex.CreateTime < new DateTime(2021, 04, 01))
                            {
                                tempIndex.EditTime = tempIndex.CreateTime;
                            }
                            else
                            {
                                // If Datetime does not parse, TryParse leaves DateTime.MinValue.
                                // That is never later than CreateTime, so the creation time is
                                // used.
                                DateTime.TryParse(tempIndex.Datetime, out DateTime datetime);
                                if (datetime > tempIndex.CreateTime)
                                {
                                    tempIndex.EditTime = datetime;
                                }
                                else
                                {
                                    tempIndex.EditTime = tempIndex.CreateTime;
                                }
                            }
                        }
                        bool tempResult = UpdateBase(aKey, tempIndex, _DBHelper, true, _TreeStatus, _UpdateColumns);
                        if (!tempResult)
                        {
                            tempIndex.Pause = tempOldOption;
                            // The shared flag stops the other chunks, and the code after the loop
                            // then rolls back the whole transaction. Writes from chunks that
                            // already succeeded are undone as well.
                            _TaskResult = false;
                            break;
                        }
                    }
                    // The progress counter is shared by all chunks, so it is only changed under
                    // this lock.
                    lock (_DBHelper)
                    {
                        _TaskCurrentCount = _TaskCurrentCount + tempMList.Count;
                    }

                });

                // Commit happens only after every chunk has finished. The tree status is committed
                // after the database, so it is never committed for a rolled-back edit.
                if (aComm.IsCancel || !_TaskResult)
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
                // The writer is released on every path, including the early cancel return and
                // exceptions.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Sets one string column to the same value on every selected item, in one transaction.
        /// aColumn is used both as a property name on the model and as a database column in the
        /// update list, so the two names must match. The property must also be of type string, or
        /// the cast throws; the exception handler then rolls everything back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData, string aColumn)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[] { new SqlColumn() { ColumnName = JW_SeniorSupremeGoods.C_uuid, TableName = JW_SeniorSupremeGoods.TableName }, new SqlColumn() { ColumnName = JW_SeniorSupremeGoods.C_utime, TableName = JW_SeniorSupremeGoods.TableName }, new SqlColumn() { ColumnName = JW_SeniorSupremeGoods.C_etime, TableName = JW_SeniorSupremeGoods.TableName }, new SqlColumn() { ColumnName = JW_SeniorSupremeGoods.C_recept, TableName = JW_SeniorSupremeGoods.TableName } };

                List<String> _UpdateColumns = new List<string>() { aColumn, JW_SeniorSupremeGoods.C_etime, JW_SeniorSupremeGoods.C_recept, JW_SeniorSupremeGoods.C_eid };

                string ValidColumn = aColumn;

                ValidResult tempValidResult = SeniorSupremeGoodsValidate.Validate(aKey, aData, aColumn);
                Domain.Common.LocalStatusModel _ErrorModel = null;
                if (tempValidResult.IsError)
                {
                    _ErrorModel = new LocalStatusModel();
                    _ErrorModel.ColumnName = ValidColumn;
                    _ErrorModel.ErrorCode = tempValidResult.ErrorCode;
                }

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                //部分组继续分割,避免太小
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), tempUuids =>
                {
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    List<MSeniorSupremeGoods> tempMList = GetListByUUIDs(aKey, tempUuids, _SelectColumns);
                    foreach (MSeniorSupremeGoods tempIndex in tempMList)
                    {
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }

                        // The old value is read by reflection so it can be restored on the
                        // in-memory item if its row fails to write.
                        string tempOldData = (string)tempIndex.GetType().GetProperty(aColumn).GetValue(tempIndex, null);
                        tempIndex.GetType().GetProperty(aColumn).SetValue(tempIndex, aData, null);
                        tempIndex.EditTime = _UpdateTime;
                        // Recept and the edit user are stamped together with the edit time. All
                        // three are part of the update column list.
                        tempIndex.Recept = EditorConfig.R_ID;
                        tempIndex.EditUid = EditorConfig.UID;
                        tempIndex.Tag = ETagType.Update;

                        bool tempResult = UpdateBase(aKey, tempIndex, _DBHelper, true, _TreeStatus, _UpdateColumns.ToArray());
                        if (!tempResult)
                        {
                            tempIndex.GetType().GetProperty(aColumn).SetValue(tempIndex, tempOldData, null);
                            _TaskResult = false;
                            break;
                        }
                    }
                    lock (_DBHelper)
                    {
                        _TaskCurrentCount = _TaskCurrentCount + tempMList.Count;
                    }
                });

                // A cancel or any single failed row rolls back every row this call changed.
                if (aComm.IsCancel || !_TaskResult)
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
        /// Adds the tracking parameter to the three URL columns of the selected items, in one
        /// transaction. Only items where at least one URL actually changed are written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumn = new SqlColumn[] { new SqlColumn() { ColumnName = JW_SeniorSupremeGoods.C_targeturl, TableName = JW_SeniorSupremeGoods.TableName }, new SqlColumn() { ColumnName = JW_SeniorSupremeGoods.C_produrl1, TableName = JW_SeniorSupremeGoods.TableName }, new SqlColumn() { ColumnName = JW_SeniorSupremeGoods.C_produrl2, TableName = JW_SeniorSupremeGoods.TableName }, new SqlColumn() { ColumnName = JW_SeniorSupremeGoods.C_uuid, TableName = JW_SeniorSupremeGoods.TableName }, new SqlColumn() { ColumnName = JW_SeniorSupremeGoods.C_pid, TableName = JW_SeniorSupremeGoods.TableName }, new SqlColumn() { ColumnName = JW_SeniorSupremeGoods.C_utime, TableName = JW_SeniorSupremeGoods.TableName }, new SqlColumn() { ColumnName = JW_SeniorSupremeGoods.C_etime, TableName = JW_SeniorSupremeGoods.TableName }, new SqlColumn() { ColumnName = JW_SeniorSupremeGoods.C_recept, TableName = JW_SeniorSupremeGoods.TableName } };
                string[] _UpdateColumn = new string[] { JW_SeniorSupremeGoods.C_targeturl, JW_SeniorSupremeGoods.C_produrl1, JW_SeniorSupremeGoods.C_produrl2, JW_SeniorSupremeGoods.C_etime, JW_SeniorSupremeGoods.C_recept, JW_SeniorSupremeGoods.C_eid };
                List<string> _ValidColumns = new List<string>() { JW_SeniorSupremeGoods.C_targeturl, JW_SeniorSupremeGoods.C_produrl1, JW_SeniorSupremeGoods.C_produrl2 };
                string _DefaultUrl = AllowDomainFactory.GetPCAllowDomain(aKey)[0];

                // The parameter text is built once from the key and is the same for every item in
                // this call.
                string _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                //部分组继续分割,避免太小
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, tempUuids =>
                {
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    List<MSeniorSupremeGoods> tempList = GetListByUUIDs(aKey, tempUuids, _SelectColumn);
                    foreach (MSeniorSupremeGoods tempItem in tempList)
                    {
                        if (aCommand.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        // A null entry in the fetched list is skipped, not treated as a failure.
                        if (tempItem == null)
                        {
                            continue;
                        }

                        // An item is written only when at least one of its URL columns took the
                        // parameter. Items that are unchanged keep their edit time and recept.
                        bool tempNeedUpdate = UrlParaInsert(tempItem, _ValidColumns, _Para);
                        if (!tempNeedUpdate)
                        {
                            continue;
                        }


                        tempItem.EditTime = _UpdateTime;
                        tempItem.Recept = EditorConfig.R_ID;
                        tempItem.EditUid = EditorConfig.UID;
                        tempItem.Tag = ETagType.Update;

                        bool tempResult = UpdateBase(aKey, tempItem, _DBHelper, true, _TreeStatus, _UpdateColumn);
                        if (!tempResult)
                        {
                            _TaskResult = false;
                            break;
                        }
                    }

                    lock (_DBHelper)
                    {
                        _TaskCurrentCount = _TaskCurrentCount + tempList.Count;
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
                App.Logging.LogContext.GetLogger().Print.Error("AddTrackPara failed", ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Returns true when any listed column was changed. A column whose insert reports no result
        /// is left as it is. In this switch, continue moves on to the next column and break only
        /// leaves the switch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool UrlParaInsert(MSeniorSupremeGoods aSource, List<string> aColumns, string aPara)
        {
            try
            {
                bool result = false;

                if (aSource == null)
                {
                    return false;
                }

                foreach (string tempC in aColumns)
                {
                    switch (tempC)
                    {
                        case JW_SeniorSupremeGoods.C_targeturl:
                            {
                                URLEditResult tempURLResult = aSource.TargetUrl.UrlinsertPara(aPara);//URL插入参数
                                if (!tempURLResult.Result)
                                {
                                    continue;
                                }
                                aSource.TargetUrl = tempURLResult.NewValue;
                                result = true;
                                break;
                            }
                        case JW_SeniorSupremeGoods.C_produrl1:
                            {
                                URLEditResult tempURLResult = aSource.ProUrl1.UrlinsertPara(aPara);//URL插入参数
                                if (!tempURLResult.Result)
                                {
                                    continue;
                                }
                                aSource.ProUrl1 = tempURLResult.NewValue;
                                result = true;
                                break;
                            }
                        case JW_SeniorSupremeGoods.C_produrl2:
                            {
                                URLEditResult tempURLResult = aSource.ProUrl2.UrlinsertPara(aPara);//URL插入参数
                                if (!tempURLResult.Result)
                                {
                                    continue;
                                }
                                aSource.ProUrl2 = tempURLResult.NewValue;
                                result = true;
                                break;
                            }
                        default:
                            break;
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                // Any exception counts as "no change", so the item is skipped rather than failing
                // the whole batch.
                App.Logging.LogContext.GetLogger().Print.Error("UrlParaInsert failed", ex);
                return false;
            }

        }
#endif
    }
}
