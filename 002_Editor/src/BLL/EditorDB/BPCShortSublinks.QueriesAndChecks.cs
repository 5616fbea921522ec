using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using Editor.Domain;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.Config;
using Editor.BLL.Factory;
using Editor.BLL.Validate;
using Editor.DalInterface.EditorDB;
using Privonex.qh360api.Model.MFenwuInfo;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// PC端短链推广 业务逻辑层
    /// </summary>

    public partial class BPCShortSublinks
    {
        /// <summary>
        /// 获得数据列表(连表方式查询)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts,
            List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper lHelper = new DBHelper(aKey);
                // The command is disposed after the read, but the DBHelper and its connection are
                // not disposed here; reader ownership is passed to GetDataReader and the callback.
                using (DbCommand lCommand = pcShortSublinksDal.GetSelectUnionCommand(lHelper.Conn, aWheres, aSorts,
                    aGroups, aColumns))
                {
                    GetDataReader(lCommand, aCallback);
                }
            }
            catch (Exception e)
            {
                // Every failure is logged and swallowed, so the callback may have seen no rows,
                // some rows, or all rows. Callers cannot tell which.
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// 获得数据列表（位置全)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres,
            GridReportFilter aRecordReportFilter, List<SqlSort> aSorts,
            List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper lHelper = new DBHelper(aKey);
                // aRecordReportFilter is dereferenced with no null check. A null filter throws
                // here, and the catch only logs it, so the callback gets nothing.
                using (DbCommand lCommand = pcShortSublinksDal.GetSelectFullCommand(lHelper.Conn,
                    aRecordReportFilter.StartDate,
                    aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(lCommand, aCallback);
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// 通过UUID获得实体
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MPCShortSublinks GetByIndex(DBKey aKey, Int64 aUUID, params SqlColumn[] aColumns)
        {
            // This stays null when the lookup throws, so null means either "not found" or
            // "failed".
            MPCShortSublinks returnValue = null;
            try
            {
                DBHelper lHelper = new DBHelper(aKey);
                returnValue = GetByIndex(lHelper.Conn, aUUID, aColumns);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }

            return returnValue;
        }

        /// <summary>
        /// 获得实体
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MPCShortSublinks GetByRepeat(DBKey aKey, Int64 aPlanUuid, Int64 aGroupUuid, Int64 aRepeat,
            params string[] aColumns)
        {
            // Null is returned when no row matches, when aColumns yields no selectable column, or
            // when either try block catches an exception.
            MPCShortSublinks returnValue = null;
            try
            {
                DBHelper lHelper = new DBHelper(aKey);
                try
                {
                    // The three equality conditions are joined with And, so a row must match
                    // the repeat key, the plan and the group. Despite the local names, none of
                    // these conditions filters on the delete flag or the tag.
                    List<SqlWhere> lWheres = new List<SqlWhere>();
                    SqlWhere mUUID = pcShortSublinksDal.GetWhereEqual(
                        ESqlConnectionSign.And,
                        Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Repeat,
                        (object)aRepeat);
                    lWheres.Add(mUUID);
                    SqlWhere mDELETED = pcShortSublinksDal.GetWhereEqual(
                        ESqlConnectionSign.And,
                        Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.PlanUUID,
                        (object)aPlanUuid);
                    lWheres.Add(mDELETED);
                    SqlWhere mTAG = pcShortSublinksDal.GetWhereEqual(
                        ESqlConnectionSign.And,
                        Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.GroupUUID,
                        (object)aGroupUuid);
                    lWheres.Add(mTAG);

                    List<SqlColumn> lSqlColumns = new List<SqlColumn>();
                    // Only the requested columns are read into the model. Every other property of
                    // the returned entity stays at its default value.
                    foreach (string item in aColumns)
                    {
                        lSqlColumns.Add(new SqlColumn()
                        {
                            ColumnName = item,
                            TableName = JW_PCShortSublinks.TableName
                        });
                    }

                    List<MPCShortSublinks> mReturnValue = new List<MPCShortSublinks>();
                    using (DbCommand lCommand = pcShortSublinksDal.GetSelectCommand(lHelper.Conn, lWheres, null, null,
                        lSqlColumns.ToArray()))
                    {
                        using (DbDataReader lReader = pcShortSublinksDal.ExecuteReader(lCommand))
                        {
                            if (null != lReader)
                            {
                                while (lReader.Read())
                                {
                                    MPCShortSublinks mItem = new MPCShortSublinks();
                                    ReaderToModel(lReader, mItem, lSqlColumns.ToArray());
                                    mReturnValue.Add(mItem);

                                    // The reader stops after the first row. If several rows share
                                    // the same plan, group and repeat key, which one comes back
                                    // depends on the query's natural order, because no sort is
                                    // given.
                                    break;
                                }
                            }
                        }
                    }

                    if (mReturnValue.Count == 0)
                    {
                        return null;
                    }

                    returnValue = mReturnValue[0];
                }
                catch (Exception e)
                {
                    LogContext.GetLogger().Print.Error(e);
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }

            return returnValue;
        }

        /// <summary>
        /// 插入PC端短链推广
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MPCShortSublinks aSource)
        {
            try
            {
                // A null source is ignored silently, with nothing inserted and nothing logged.
                if (null != aSource)
                {
                    SetAddDefaultBase(aKey, aSource);
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// 判断是否重复
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            // This always returns false, whatever columns are passed.
            return false;
        }

        /// <summary>
        /// 更新重复（关联其他存储表）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MPCShortSublinks aSource)
        {
        }

        /// <summary>
        /// 校验
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MPCShortSublinks aItem)
        {
            List<ValidResult> returnValue = new List<ValidResult>();
            try
            {
                // When IgnoreValidate is 1, an empty list is returned, so callers treat every item
                // as valid.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return returnValue;
                }

                // Null items and items tagged Deleted produce no results, the same as an item that
                // passes.
                if (aItem == null || aItem.Tag == ETagType.Delete)
                {
                    return returnValue;
                }

                ValidResult mItemResult = PCShortSublinksValidate.Validate(aKey, aItem);
                if (mItemResult != null && mItemResult.IsError)
                {
                    // The error is tied to the item's UUID and reported against the Repeat column,
                    // whatever field actually failed.
                    mItemResult.UUID = aItem.UUID;
                    mItemResult.ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Repeat;
                    // The list is local to this call, so the lock only guards against use after
                    // return. The method adds at most one result.
                    lock (returnValue)
                    {
                        returnValue.Add(mItemResult);
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }

            return returnValue;
        }

        /// <summary>
        /// 重复检测
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }

        /// <summary>
        /// 冲突检测
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                // When validation is switched off, no conflict task is recorded for any plan.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return;
                }
                // Null or empty input returns before any parallel work starts.
                if (aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }

                //计算结果
#if PCSHORTSUBLINKS_SOFT_CONFLICT
                // Another product's conflict task: SoftPrint/EConflictTask/ValidSoftMethod and the columns FN_Delete,
                // FN_Disabled, FN_UnitUuid, FN_KeywordUuid, which JW_PCShortSublinks does not have: out of the build.
                Parallel.ForEach(aParentUuids, item =>
                {
                    // The conflict task is registered before the plan's rows are loaded, so it
                    // exists even if the load below fails.
                    SoftPrint.SetConflictTask(aConn, item, EConflictTask.PC端短链推广, ValidSoftMethod.PCShortSublinksValidate);


                    // Only rows that are neither deleted nor disabled (both flags 0) and belong to
                    // this plan are loaded.
                    List<SqlWhere> lWheres = new List<SqlWhere>()
                    {
                        pcShortSublinksDal.GetWhereEqual(
                            ESqlConnectionSign.And,
                            JW_PCShortSublinks.FN_Delete,
                            (object)0),
                        pcShortSublinksDal.GetWhereEqual(
                            ESqlConnectionSign.And,
                            JW_PCShortSublinks.FN_Disabled,
                            (object)0),
                        pcShortSublinksDal.GetWhereEqual(
                            ESqlConnectionSign.And,
                            JW_PCShortSublinks.FN_PlanUuid,
                            (object)item)
                    };

                    List<SqlSort> lSorts = new List<SqlSort>();

                    List<Editor.Domain.EditorDB.MPCShortSublinks> mDataSource = null;

                    // The inner task is started and then waited on immediately, so each parallel
                    // iteration still blocks until its load finishes.
                    Task mJobSetConflict = Task.Factory.StartNew(() =>
                    {
                        // 计算PC端短链推广冲突
                        mDataSource = GetModelList(aConn, lWheres, lSorts,
                            null, null,
                            null,
                            JW_PCShortSublinks.FN_UUID
                            , JW_PCShortSublinks.FN_PlanUuid
                            , JW_PCShortSublinks.FN_GroupUuid
                            , JW_PCShortSublinks.FN_UnitUuid
                            , JW_PCShortSublinks.FN_KeywordUuid

                        );
                    });

                    // An exception in the task surfaces here as an AggregateException. That ends
                    // the Parallel.ForEach, which rethrows, and the outer catch only logs it.
                    Task.WaitAll(mJobSetConflict);
                }
                );
#endif
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// 默认状态校正
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                // Null or empty input returns without touching the database.
                if (aIndexs == null || aIndexs.Count == 0)
                {
                    return;
                }

                // The indexes are split into batches sized by EditorConfig.TaskCount, and each
                // batch gets one update command on the shared connection.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount),
                    indexs =>
                {
                    // Failures are caught per batch, so one failed batch is logged while the other
                    // batches still run. Batches that already ran are not rolled back.
                    try
                    {
                        // The command is not disposed after it executes.
                        DbCommand dbCommand =
                            BPCShortSublinks.pcShortSublinksDal.GetDefaultTagCommand(aConn, indexs);
                        BPCShortSublinks.pcShortSublinksDal.ExecuteNonQuery(dbCommand);
                    }
                    catch (Exception e)
                    {
                        LogContext.GetLogger().Print.Error(e);
                    }
                }
                );
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// 从文件转成数据库
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MPCShortSublinks ConvertToDBModel(List<fengwuSublinksItem> aValue)
        {
            try
            {
                MPCShortSublinks returnValue = new MPCShortSublinks();
                // Null or empty input still returns a new, empty entity rather than null.
                if (aValue != null && aValue.Count > 0)
                {
                    // This check is always true inside the enclosing block.
                    if (aValue.Count > 0)
                    {
                        returnValue.Text1 = aValue[0].text;
                        returnValue.Url1 = aValue[0].url;
                    }

                    // The list index maps straight to the slot number: index 0 goes to Text1/Url1,
                    // and so on up to index 9 for Text10/Url10. With 3 items, slots 1 to 3 are
                    // filled and slots 4 to 10 keep their defaults. Items beyond the tenth are
                    // dropped without notice.
                    if (aValue.Count > 1)
                    {
                        returnValue.Text2 = aValue[1].text;
                        returnValue.Url2 = aValue[1].url;
                    }

                    if (aValue.Count > 2)
                    {
                        returnValue.Text3 = aValue[2].text;
                        returnValue.Url3 = aValue[2].url;
                    }

                    if (aValue.Count > 3)
                    {
                        returnValue.Text4 = aValue[3].text;
                        returnValue.Url4 = aValue[3].url;
                    }

                    if (aValue.Count > 4)
                    {
                        returnValue.Text5 = aValue[4].text;
                        returnValue.Url5 = aValue[4].url;
                    }

                    if (aValue.Count > 5)
                    {
                        returnValue.Text6 = aValue[5].text;
                        returnValue.Url6 = aValue[5].url;
                    }

                    if (aValue.Count > 6)
                    {
                        returnValue.Text7 = aValue[6].text;
                        returnValue.Url7 = aValue[6].url;
                    }

                    if (aValue.Count > 7)
                    {
                        returnValue.Text8 = aValue[7].text;
                        returnValue.Url8 = aValue[7].url;
                    }

                    if (aValue.Count > 8)
                    {
                        returnValue.Text9 = aValue[8].text;
                        returnValue.Url9 = aValue[8].url;
                    }

                    if (aValue.Count > 9)
                    {
                        returnValue.Text10 = aValue[9].text;
                        returnValue.Url10 = aValue[9].url;
                    }
                }

                return returnValue;
            }
            catch (Exception e)
            {
                // On any exception the method returns null, unlike the empty entity returned for
                // empty input.
                LogContext.GetLogger().Print.Error("ConvertToDBModel转换失败", e);
                return null;
            }
        }
    }
}
