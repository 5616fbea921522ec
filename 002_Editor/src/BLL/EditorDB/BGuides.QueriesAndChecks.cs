/*
 * Reads and validates MGuides records through static methods that share the guideDal data-access
 * object. Each read opens a DBHelper for the given DBKey and has guideDal build a select command:
 * plain, union (adds plan and group columns) or full (adds report statistics for a date range and
 * device type). Rows are then either mapped into MGuides objects or handed to a reader callback.
 * UUID overloads turn their ids into one UUID condition and call the condition-based overload.
 * Validation is gated by EditorConfig.IgnoreValidate, work is spread out with Parallel.ForEach,
 * and errors are logged instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Common;
using Editor.DalInterface.Basic;
using System.Threading.Tasks;
using Pro.Common;
using Editor.BLL.Factory;
using Editor.Domain.Error;
using Editor.BLL.Validate;
using Editor.Domain.Config;
using Editor.Domain.Common.Report;
using Editor.DalSQLite.Basic;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 业务逻辑类.
    /// </summary>
    public partial class BGuides
    {
        /// <summary>
        /// 获取指定对象列表集合
        /// </summary>
        /// <param name="aWheres">条件</param>
        /// <param name="aSorts">排序字段集合</param>
        /// <param name="aGroups">分组集合</param>
        /// <param name="aColumns">获取的列</param>
        /// <returns>返回指定对象列表集合</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MGuides> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup>
                             aGroups, params SqlColumn[] aColumns)
        {
            // Any exception, including a missing column name in the reads below, is logged and
            // makes the result null, while a query with no rows gives an empty list, so callers
            // must tell these two outcomes apart.
            try
            {
                List<MGuides> lstElement = new List<MGuides>();
                // The helper supplies the connection for aKey; the command built on it is disposed
                // when its using block ends.
                DBHelper helper = new DBHelper(aKey);
                // The same aColumns array given to GetSelectUnionCommand is passed to
                // ReaderToModel for every row, so the selected columns and the mapped fields stay
                // in step.
                using (DbCommand selectData = guideDal.GetSelectUnionCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader objReader = guideDal.ExecuteReader(selectData))
                    {
                        // A null reader is handled like an empty result set, and the method
                        // returns the empty list.
                        if (objReader != null)
                        {
                            while (objReader.Read())
                            {
                                MGuides item = new MGuides();
                                // ReaderToModel maps only the columns in aColumns; the plan and
                                // group values below are read by fixed names whatever aColumns
                                // holds, so the union command must always return them.
                                ReaderToModel(objReader, item, aColumns);
                                object Value = null;

                                // Each parent value is assigned only when the column is not
                                // DBNull, so a NULL leaves that field at the model's default; for
                                // example a NULL planName leaves PName untouched while a non-NULL
                                // groupName still sets GName.
                                Value = objReader["planName"];
                                if (Value != DBNull.Value)
                                {
                                    item.PName = Value.ToString();
                                }
                                Value = objReader["planPause"];
                                if (Value != DBNull.Value)
                                {
                                    // Pause and online-status values go through MyConvert.ToShort
                                    // and are then cast to the enum; a cast to an enum does not
                                    // check that the number is a defined member, so any value from
                                    // the database is stored as it is.
                                    item.PPause = (EPause)MyConvert.ToShort(Value);
                                }
                                Value = objReader["groupName"];
                                if (Value != DBNull.Value)
                                {
                                    item.GName = Value.ToString();
                                }
                                Value = objReader["groupPause"];
                                if (Value != DBNull.Value)
                                {
                                    item.GPause = (EPause)MyConvert.ToShort(Value);
                                }
                                Value = objReader["planOnlineStatus"];
                                if (Value != DBNull.Value)
                                {
                                    item.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(Value);
                                }
                                Value = objReader["groupOnlineStatus"];
                                if (Value != DBNull.Value)
                                {
                                    item.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(Value);
                                }
                                // SetViewValue is called last, after every field for the row, the
                                // parent ones included, has been assigned.
                                item.SetViewValue();
                                lstElement.Add(item);
                            }
                        }
                    }
                }
                return lstElement;

            }
            catch (Exception ex)
            {

                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取指定对象列表集合
        /// </summary>
        /// <param name="aUUIDs">UUID集合</param>
        /// <param name="aColumns">获取的列</param>
        /// <returns>返回指定对象列表集合</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MGuides> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // A null or empty UUID list returns an empty list without touching the database,
                // unlike an error, which returns null.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MGuides>();
                }
                List<SqlWhere> Wheres = new List<SqlWhere>();
                // One UUID becomes an equality condition and several become one containment
                // condition; for example [7] gives UUID = 7, while [7, 9] gives a single condition
                // matching either value.
                if (aUUIDs.Count == 1)
                {
                    //和右边的值相等
                    SqlWhere Where = guideDal.GetWhereEqual(ESqlConnectionSign.And, MGuides.Fields.UUID, aUUIDs[0]);
                    Wheres.Add(Where);
                }
                else
                {
                    SqlWhere Where = guideDal.GetWhereContain(ESqlConnectionSign.And, MGuides.Fields.UUID, aUUIDs);
                    Wheres.Add(Where);
                }
                // No sorts or groups are passed, so the rows come back in whatever order the union
                // query yields.
                return GetListUnion(aKey, Wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {

                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取报表类型的数据列表数
        /// </summary>
        /// <param name="aWheres">条件</param>
        /// <param name="aSorts">排序字段集合</param>
        /// <param name="aGroups">分组集合</param>
        /// <param name="aColumns">获取的列</param>
        /// <returns>返回指定对象列表集合</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MGuides> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup>
aGroups, params SqlColumn[] aColumns)
        {
            // aRecordReportFilter is dereferenced without a check, so passing null throws inside
            // this try and the method returns null.
            try
            {
                List<MGuides> lstElement = new List<MGuides>();
                DBHelper helper = new DBHelper(aKey);
                // The filter's StartDate, EndDate and DeviceType shape the full command, and the
                // loop below reads plan, group and statistic columns by name, so the command must
                // return all of them.
                using (DbCommand selectData = guideDal.GetSelectFullCommand(helper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader objReader = guideDal.ExecuteReader(selectData))
                    {
                        if (objReader != null)
                        {
                            while (objReader.Read())
                            {
                                MGuides item = new MGuides();
                                ReaderToModel(objReader, item, aColumns);
                                object Value = null;
                                #region 设置广告计划和组
                                Value = objReader["planName"];
                                if (Value != DBNull.Value)
                                {
                                    item.PName = Value.ToString();
                                }
                                Value = objReader["planPause"];
                                if (Value != DBNull.Value)
                                {
                                    item.PPause = (EPause)MyConvert.ToShort(Value);
                                }
                                Value = objReader["groupName"];
                                if (Value != DBNull.Value)
                                {
                                    item.GName = Value.ToString();
                                }
                                Value = objReader["groupPause"];
                                if (Value != DBNull.Value)
                                {
                                    item.GPause = (EPause)MyConvert.ToShort(Value);
                                }
                                Value = objReader["planOnlineStatus"];
                                if (Value != DBNull.Value)
                                {
                                    item.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(Value);
                                }
                                Value = objReader["groupOnlineStatus"];
                                if (Value != DBNull.Value)
                                {
                                    item.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(Value);
                                }
                                #endregion
                                #region 设置统计值
                                // Statistic columns follow the same DBNull rule as the parent
                                // columns: a NULL statistic leaves its R field at the model's
                                // default.
                                Value = objReader["Ctr"];
                                if (Value != DBNull.Value)
                                {
                                    item.RCtr = MyConvert.ToDouble(Value);
                                }
                                Value = objReader["Impression"];
                                if (Value != DBNull.Value)
                                {
                                    item.RImpression = (Int64)Value;
                                }
                                Value = objReader["Click"];
                                if (Value != DBNull.Value)
                                {
                                    item.RClick = (Int64)Value;
                                }
                                Value = objReader["Cpc"];
                                if (Value != DBNull.Value)
                                {
                                    item.RCpc = MyConvert.ToDouble(Value);
                                }
                                Value = objReader["Cost"];
                                if (Value != DBNull.Value)
                                {
                                    item.RCost = MyConvert.ToDouble(Value);
                                }
                                #endregion

                                // SetViewValue runs only after both the parent fields and the
                                // statistic fields have been set.
                                item.SetViewValue();
                                lstElement.Add(item);
                            }
                        }
                    }
                }
                return lstElement;

            }
            catch (Exception ex)
            {

                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取报表类型的数据列表数
        /// </summary>
        /// <param name="aUUIDs">UUID集合</param>
        /// <param name="aColumns">获取的列</param>
        /// <returns>返回指定对象列表集合</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MGuides> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                // Same early exit as the union overload: no UUIDs means an empty list and no
                // query.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MGuides>();
                }
                List<SqlWhere> Wheres = new List<SqlWhere>();
                // Same single-versus-many choice of UUID condition; the report filter is passed on
                // unchanged to the condition-based overload.
                if (aUUIDs.Count == 1)
                {
                    //和右边的值相等
                    SqlWhere Where = guideDal.GetWhereEqual(ESqlConnectionSign.And, MGuides.Fields.UUID, aUUIDs[0]);
                    Wheres.Add(Where);
                }
                else
                {
                    SqlWhere Where = guideDal.GetWhereContain(ESqlConnectionSign.And, MGuides.Fields.UUID, aUUIDs);
                    Wheres.Add(Where);
                }
                return GetListFull(aKey, Wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {

                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 读取数据并交给回调处理
        /// </summary>
        /// <param name="aWheres">条件</param>
        /// <param name="aSorts">排序字段集合</param>
        /// <param name="aGroups">分组集合</param>
        /// <param name="aColumns">获取的列</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup>
                             aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            // Nothing is returned, so a failure in building or running the command reaches the
            // caller only as a log entry.
            try
            {
                DBHelper helper = new DBHelper(aKey);
                // The DbCommand overload of GetDataReader runs inside this using, so the command
                // is disposed only after that call has returned.
                using (DbCommand selectData = guideDal.GetSelectCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(selectData, aCallback);
                }


            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 读取数据(含父表信息)并交给回调处理
        /// </summary>
        /// <param name="aWheres">条件</param>
        /// <param name="aSorts">排序字段集合</param>
        /// <param name="aGroups">分组集合</param>
        /// <param name="aColumns">获取的列</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup>
                             aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            // Same flow as GetDataReader but with the union command, so the callback gets the same
            // result shape whose plan and group columns GetListUnion reads.
            try
            {
                DBHelper helper = new DBHelper(aKey);
                using (DbCommand selectData = guideDal.GetSelectUnionCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(selectData, aCallback);
                }


            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 读取报表类型的数据并交给回调处理
        /// </summary>
        /// <param name="aWheres">条件</param>
        /// <param name="aSorts">排序字段集合</param>
        /// <param name="aGroups">分组集合</param>
        /// <param name="aColumns">获取的列</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup>
                             aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            // Same flow with the full report command; a null aRecordReportFilter throws here and
            // is only logged.
            try
            {
                DBHelper helper = new DBHelper(aKey);
                using (DbCommand selectData = guideDal.GetSelectFullCommand(helper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(selectData, aCallback);
                }


            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 根据编号获取
        /// </summary>
        /// <param name="aUUID">编号</param>
        /// <param name="aColumns">获取的列</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MGuides GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            // The helper only provides the connection for aKey; the lookup is done by the
            // connection-based overload, and an exception from either step gives null.
            try
            {
                DBHelper helper = new DBHelper(aKey);
                return GetByIndex(helper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Finds the guide whose Repeat, ParentUuid and ParentReference equal aRepeat, aPlanUuid
        /// and aGroupUuid, all joined with And. Column names arrive as strings and are wrapped as
        /// SqlColumn on MGuides.TableName. Only the first matching row is mapped, and no row, a
        /// null reader or any error gives null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MGuides GetByRepeat(DBKey aKey, long aPlanUuid, long aGroupUuid, long aRepeat,
            params string[] aColumns)
        {
            try
            {
                DBHelper helper = new DBHelper(aKey);
                // The inner try logs and returns null for failures while querying; the outer try
                // only sees failures while creating the DBHelper.
                try
                {
                    List<SqlWhere> Wheres = new List<SqlWhere>();
                    SqlWhere Where;
                    Where = guideDal.GetWhereEqual(ESqlConnectionSign.And, MGuides.Fields.Repeat, aRepeat);
                    Wheres.Add(Where);
                    Where = guideDal.GetWhereEqual(ESqlConnectionSign.And, MGuides.Fields.ParentUuid, aPlanUuid);
                    Wheres.Add(Where);
                    Where = guideDal.GetWhereEqual(ESqlConnectionSign.And, MGuides.Fields.ParentReference,
                        aGroupUuid);
                    Wheres.Add(Where);
                    List<SqlColumn> Columns = new List<SqlColumn>();
                    // Each name becomes a SqlColumn on MGuides.TableName, and the same list feeds
                    // both the select and ReaderToModel, so the mapped fields match the selected
                    // ones.
                    foreach (var column in aColumns)
                    {
                        Columns.Add(new SqlColumn()
                        {
                            ColumnName = column,
                            TableName = MGuides.TableName,
                        });
                    }
                    List<MGuides> lstElement = new List<MGuides>();
                    using (DbCommand selectData = guideDal.GetSelectCommand(helper.Conn, Wheres, null,
                        null, Columns.ToArray()))
                    {
                        using (DbDataReader objReader = guideDal.ExecuteReader(selectData))
                        {
                            if (objReader != null)
                            {
                                // The loop stops after the first row, so when several rows share
                                // the three keys, the first one returned wins; with no sort given,
                                // which row that is depends on the query.
                                while (objReader.Read())
                                {
                                    MGuides item = new MGuides();
                                    ReaderToModel(objReader, item, Columns.ToArray());
                                    lstElement.Add(item);
                                    break;
                                }
                            }
                        }
                    }
                    if (lstElement.Count != 0)
                    {
                        return lstElement[0];
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception ex)
                {

                    LogContext.GetLogger().Print.Error(ex);
                    return null;
                }
            }
            catch (Exception ex)
            {

                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 设置额外的添加参数
        /// </summary>
        /// <param name="aSource"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MGuides aSource)
        {
            try
            {

                // A null source is ignored; otherwise SetAddDefaultBase applies the add defaults
                // using aKey, and any exception it throws is only logged.
                if (aSource != null)
                {
                    SetAddDefaultBase(aKey, aSource);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            return false;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MGuides aSource)
        {

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey,
            MGuides aItem)
        {
            // The list holds at most one result, since only one Validate call is made for each
            // item.
            List<ValidResult> lstResult = new List<ValidResult>();
            try
            {
                // When EditorConfig.IgnoreValidate equals EDisable.Disable, validation is bypassed
                // and an empty list is returned.
                if (EditorConfig.IgnoreValidate == (int)EDisable.Disable)
                {
                    return lstResult;
                }
                // A null item and an item tagged Delete both yield no results, so they are never
                // passed to GuidesValidate.
                if (aItem == null || aItem.Tag == ETagType.Delete)
                {
                    return lstResult;
                }
                // Only an error result is kept; a null result or one whose IsError is false leaves
                // the list empty.
                ValidResult result = GuidesValidate.Validate(aKey, aItem);
                if (result != null && result.IsError)
                {
                    // The result is stamped with the item's UUID and the Status column, so every
                    // error reported here points at that field whatever GuidesValidate checked.
                    result.UUID = aItem.UUID;
                    result.ColumnName = MGuides.Fields.Status;
                    lock (lstResult)
                    {
                        lstResult.Add(result);
                    }
                }

            }
            catch (Exception ex)
            {
                // The list is returned even after an exception, so to callers a failed validation
                // looks like a passing one, apart from the log entry.
                LogContext.GetLogger().Print.Error(ex);
            }
            return lstResult;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {

        }
        /// <summary>
        /// 冲突校验
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUuids"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                // Uses the same IgnoreValidate gate as ToValid, so both checks switch off
                // together.
                if (EditorConfig.IgnoreValidate == (int)EDisable.Disable)
                {
                    return;
                }

                if (aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }
                // All parent UUIDs are checked concurrently on the shared aConn, in no fixed
                // order. If any check throws, Parallel.ForEach rethrows it as an
                // AggregateException once the running checks finish, and it is logged here, so
                // some parents may have been checked and others not.
                Parallel.ForEach(aParentUuids, (aParentUuid) =>
                {
                    GuidesValidate.ConflictValidateNoCommit(aConn, aParentUuid);
                });

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                // A null or empty index list returns at once, so no empty batch reaches guideDal.
                if (aIndexs == null || aIndexs.Count == 0)
                {
                    return;
                }
                // TaskSplitHelper splits the ids into sub-collections according to
                // EditorConfig.TaskCount, and each one goes to guideDal.UpdateDefaultTag as its
                // own parallel task on the same aConn. An exception in any batch surfaces as an
                // AggregateException and is logged, and other batches may already have been
                // applied.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount), (nIndexs) =>
                {
                    guideDal.UpdateDefaultTag(aConn, nIndexs);
                });

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
