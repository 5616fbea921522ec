/*
 * Static data-access layer for query-word report rows (MQueryword), built around one shared
 * IQueryword builder taken from BLLFactory. Each database method follows the same path: it
 * resolves a DBKey to a connection, asks the builder for a command from where/sort/group/column
 * descriptions, binds values through SetParameter and runs the command. ReaderToModel turns reader
 * rows into models for GetByIndex, GetList and GetListData, and GridLoadData reorders
 * GetListData's rows to match a caller's ID list. Failures are caught and logged instead of
 * thrown, so callers see -1, null, an empty list or no effect, depending on the method.
 */
using Report.Bll.BLLManager;
using ReportConst = Report.Model.ReportDB.TableColumn.EQueryword;
using Report.DataInterface.ReportDB.Basic;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Model.ReportDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Report.MainReport.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using BllLog = Report.Bll.Log.BllLog;
using MyLog = Report.Model.Log.MyLog;

namespace Report.Bll.QuerywordReport
{
    /// <summary>
    /// All members are static and share the IDB builder, so callers use the class without creating
    /// an instance.
    /// </summary>
    public class BQueryword
    {
        /// <summary>
        /// Shared by every method and set once by the static constructor, so all commands and where
        /// clauses come from the same IQueryword implementation.
        /// </summary>
        static IQueryword IDB = null;
        /// <summary>
        /// The runtime runs this once, before the first member of the class is used, so IDB is set
        /// before any method can reach it; if the factory throws here, the class cannot be used.
        /// </summary>
        static BQueryword()
        {
            IDB = BLLFactory.Queryword;
        }
        #region 数据库操作
        /// <summary>
        /// NoInlining keeps each method as its own stack frame, so the stack traces in logged
        /// exceptions name the method that failed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static DbConnection GetConnection(DBKey key)
        {
            // Every method that takes a DBKey resolves its connection here, except GetTop20, which
            // calls the same chain directly.
            return BLLManager.BLLFactory.DBManager.DbCon.GetConn(key);
        }
        /// <summary>
        /// 插入记录
        /// </summary>
        /// <param name="aKey">数据库连接</param>
        /// <param name="aList">数据</param>
        /// <returns>返回受影响行数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Insert(DBKey aKey, List<MQueryword> aList)
        {
            try
            {
                // Running total of the affected-row counts returned by each execute; for example,
                // three models that each insert one row give 3.
                int effectCount = 0;
                DbConnection conn = GetConnection(aKey);
                // The command is built once and reused for every model, with SetParameter
                // rebinding its values before each execution.
                DbCommand selectComm = IDB.GetInsertCommand(conn);
                // An empty list skips the loop and returns 0 without executing any statement.
                foreach (MQueryword m in aList)
                {
                    //设置值
                    IDB.SetParameter(selectComm, m);
                    // Rows run as separate statements, and this method opens no transaction, so
                    // rows executed before an exception stay applied even though the method
                    // returns -1.
                    int execRes = IDB.ExecuteNonQuery(selectComm);
                    effectCount += execRes;
                }
                // The sum of the per-row results; it reaches the caller only when every execution
                // succeeded.
                return effectCount;
            }
            catch (Exception ex)
            {
                // Any exception, from resolving the connection through executing a row, lands here
                // and is logged instead of rethrown.
                BllLog.Bll.Print.Error(ex);
                // -1 marks failure, so callers can tell it apart from a valid count of 0.
                return -1;
            }
        }
        /// <summary>
        /// 替代记录
        /// </summary>
        /// <param name="aKey">数据库连接</param>
        /// <param name="aList">数据</param>
        /// <returns>返回受影响行数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Replace(DBKey aKey, List<MQueryword> aList)
        {
            try
            {
                // Same accumulate-per-row pattern as Insert, but with the builder's replace
                // command.
                int effectCount = 0;
                DbConnection conn = GetConnection(aKey);
                // Built once and reused for every model, as in Insert.
                DbCommand selectComm = IDB.GetReplaceCommand(conn);
                foreach (MQueryword m in aList)
                {
                    //设置值
                    IDB.SetParameter(selectComm, m);
                    // Each model's result is added to the total; an exception part way through
                    // leaves the earlier rows applied and returns -1.
                    int execRes = IDB.ExecuteNonQuery(selectComm);
                    effectCount += execRes;
                }
                return effectCount;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="aKey">数据库连接</param>
        /// <param name="aWheres">查询</param>
        /// <returns>返回受影响行数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Delete(DBKey aKey, List<SqlWhere> aWheres)
        {
            try
            {
                // Delete runs a single statement, so the conditions in aWheres alone decide which
                // rows go; the builder turns the where list into the command text.
                DbConnection conn = GetConnection(aKey);
                // Its return value is the executed command's affected-row count, or -1 if building
                // or executing fails.
                DbCommand selectComm = IDB.GetDeleteCommand(conn, aWheres);
                //执行
                return IDB.ExecuteNonQuery(selectComm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 更新记录集
        /// </summary>
        /// <param name="aKey">数据库连接</param>
        /// <param name="aWheres">查询</param>
        /// <param name="aValueList">数据列表</param>
        /// <param name="aValueColumns">指定的列名，如果为空则更新掉所有</param>
        /// <returns>返回受影响行数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, List<MQueryword> aValueList, params string[] aValueColumns)
        {
            try
            {
                // Each model in aValueList is applied with the same where list, so the total
                // counts every row matched for every model.
                int effectCount = 0;
                DbConnection conn = GetConnection(aKey);
                // aValueColumns limits which columns the update sets; the same column list is
                // passed again to SetParameter so the bound values match the command.
                DbCommand updateComm = IDB.GetUpdateCommand(conn, aWheres, aValueColumns);
                // An empty aValueList returns 0 without touching the database.
                foreach (MQueryword m in aValueList)
                {
                    //设置值
                    IDB.SetParameter(updateComm, m, aValueColumns);
                    //执行
                    int execRes = IDB.ExecuteNonQuery(updateComm);
                    // For example, two models that each match one row give 2.
                    effectCount += execRes;
                }
                return effectCount;
            }
            catch (Exception ex)
            {
                // -1 on any failure; updates already executed for earlier models are not undone
                // here.
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 更新记录集
        /// </summary>
        /// <param name="aKey">数据库连接</param>
        /// <param name="aWheres">查询</param>
        /// <param name="aValue">数据值</param>
        /// <param name="aValueColumn">指定的列名</param>
        /// <returns>返回受影响行数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // Single-value update: one column set to aValue on every row that aWheres matches,
                // run as one statement.
                DbConnection conn = GetConnection(aKey);
                // The column name is wrapped in a one-element array because the builder takes a
                // column list.
                DbCommand updateComm = IDB.GetUpdateCommand(conn, aWheres, new string[] { aValueColumn });
                //设置值
                IDB.SetParameter(updateComm, aValueColumn, aValue);
                //执行
                return IDB.ExecuteNonQuery(updateComm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 更新记录集
        /// </summary>
        /// <param name="aKey">数据库连接</param>
        /// <param name="aIndexs">指定的唯一键集合</param>
        /// <param name="aValue">数据值</param>
        /// <param name="aValueColumn">指定的列名</param>
        /// <returns>返回受影响行数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, List<string> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // The where list is built from the key list before any connection is resolved.
                List<SqlWhere> sqlWheres = new List<SqlWhere>();
                //条件
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // One key becomes an equality condition on ReportUuid; more keys become a
                    // single contain condition. For example, ["a"] gives ReportUuid = "a", and
                    // ["a","b"] gives one condition that holds both values.
                    if (aIndexs.Count == 1)
                    {
                        SqlWhere sqlWhere1 = IDB.GetWhereEqual(ESqlConnectionSign.And, ReportConst.ReportUuid, aIndexs[0]);
                        sqlWheres.Add(sqlWhere1);
                    }
                    else
                    {
                        SqlWhere sqlWhere2 = IDB.GetWhereContain(ESqlConnectionSign.And, ReportConst.ReportUuid, aIndexs);
                        sqlWheres.Add(sqlWhere2);
                    }
                }
                else
                {
                    // A null or empty key list returns 0 before any connection or command is made,
                    // so it never turns into an update with no conditions.
                    return 0;
                }
                // From here the flow matches the single-value Update that takes a where list.
                DbConnection conn = GetConnection(aKey);
                DbCommand updateComm = IDB.GetUpdateCommand(conn, sqlWheres, new string[] { aValueColumn });
                //设置值
                IDB.SetParameter(updateComm, aValueColumn, aValue);
                //执行
                return IDB.ExecuteNonQuery(updateComm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 更新记录集
        /// </summary>
        /// <param name="aKey">数据库连接</param>
        /// <param name="aIndex">指定的唯一键值</param>
        /// <param name="aValue">数据值</param>
        /// <param name="aValueColumn">指定的列名</param>
        /// <returns>返回受影响行数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, string aIndex, object aValue, string aValueColumn)
        {
            try
            {
                // Matches on ReportUuid only, using a single equality condition built from aIndex.
                List<SqlWhere> sqlWheres = new List<SqlWhere>();
                //条件
                SqlWhere sqlWhere = IDB.GetWhereEqual(ESqlConnectionSign.And, ReportConst.ReportUuid, aIndex);
                sqlWheres.Add(sqlWhere);
                // The command sets only aValueColumn, and SetParameter binds aValue to it.
                DbConnection conn = GetConnection(aKey);
                DbCommand updateComm = IDB.GetUpdateCommand(conn, sqlWheres, new string[] { aValueColumn });
                //设置值
                IDB.SetParameter(updateComm, aValueColumn, aValue);
                //执行
                return IDB.ExecuteNonQuery(updateComm);
            }
            catch (Exception ex)
            {
                // Returns -1 on failure, as the other Update overloads do.
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 根据当前的唯一键值获取信息
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aReportUuid">唯一键值</param>
        /// <param name="aColumns">指定的列，如果为空则获取全部列</param>
        /// <returns>返回一条信息</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MQueryword GetByIndex(DbConnection aConn, string aReportUuid, params SqlColumn[] aColumns)
        {
            try
            {
                // Unlike the other read methods, this one uses the caller's open connection, not a
                // DBKey.
                List<SqlWhere> sqlWheres = new List<SqlWhere>();
                //条件
                SqlWhere sqlWhere = IDB.GetWhereEqual(ESqlConnectionSign.And, ReportConst.ReportUuid, aReportUuid);
                sqlWheres.Add(sqlWhere);
                List<MQueryword> retList = new List<MQueryword>();
                // No sort or grouping, so when several rows share the ReportUuid, the one returned
                // is whichever the database yields first.
                DbCommand selectComm = IDB.GetSelectCommand(aConn, sqlWheres, null, null, aColumns);
                // The using block disposes the reader before the result is chosen, so the model
                // holds only values already copied out of the reader.
                using (DbDataReader dr = IDB.ExecuteReader(selectComm))
                {
                    // A null reader is handled like an empty result.
                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            MQueryword model = new MQueryword();
                            //内容转换到模型
                            ReaderToModel(dr, model, aColumns);
                            retList.Add(model);
                            // Stops after the first row, so retList holds at most one model.
                            break;
                        }
                    }
                }
                // Returns null both when no row matches and when an exception occurs, so callers
                // cannot tell the two apart from the result.
                if (retList.Count == 0)
                {
                    return null;
                }
                else
                {
                    return retList[0];
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 获取列表数据
        /// </summary>
        /// <param name="aKey">数据库连接</param>
        /// <param name="aWheres">查询</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">指定的列，如果为空则获取全部列</param>
        /// <returns>返回列表数据</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MQueryword> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups,
            params SqlColumn[] aColumns)
        {
            try
            {
                // An empty retList is the result when no rows match; null means failure.
                List<MQueryword> retList = new List<MQueryword>();
                DbConnection conn = GetConnection(aKey);
                // Sorts and groups are passed straight to the builder, and null is passed through
                // unchanged.
                DbCommand selectComm = IDB.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader dr = IDB.ExecuteReader(selectComm))
                {
                    if (dr != null)
                    {
                        // Every row becomes a new model, filled only with the columns in aColumns,
                        // or with every field of the full branch when none are given.
                        while (dr.Read())
                        {
                            MQueryword model = new MQueryword();
                            //内容转换到模型
                            ReaderToModel(dr, model, aColumns);
                            retList.Add(model);
                        }
                    }
                }
                // Rows keep the order the reader produced them in.
                return retList;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                // Null on failure, which callers must separate from an empty list.
                return null;
            }
        }
        /// <summary>
        /// 获取标量数据
        /// </summary>
        /// <param name="aKey">数据库连接</param>
        /// <param name="aWheres">查询</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">指定的列，只会去第一个值</param>
        /// <returns>返回第一个值</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object GetScalar(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups,
            params SqlColumn[] aColumns)
        {
            try
            {
                // Builds the same kind of select command as GetList, but returns the builder's
                // scalar result instead of models.
                DbConnection conn = GetConnection(aKey);
                DbCommand selectComm = IDB.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);
                // The value comes back as an object, unchanged; callers convert and null-check it
                // themselves.
                return IDB.ExecuteScalar(selectComm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                // Null on failure, which can also look like an empty scalar result.
                return null;
            }
        }
        /// <summary>
        /// 执行一个指令获取DbDataReader，并调用射割函数
        /// </summary>
        /// <param name="aKey">数据库连接</param>
        /// <param name="aWheres">查询</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aCallback">回调</param>
        /// <param name="aColumns">指定的列，如果为空则获取全部列</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups,
            IDbDataReaderCallBack aCallback,
            params SqlColumn[] aColumns)
        {
            try
            {
                // Lets a caller process rows one by one without building a model list.
                DbConnection conn = GetConnection(aKey);
                DbCommand selectComm = IDB.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed as soon as the callback returns, so the callback must
                // finish all reading inside the call and must not keep the reader.
                using (DbDataReader dr = IDB.ExecuteReader(selectComm))
                {
                    if (dr != null)
                    {
                        // Exceptions thrown inside the callback are caught below and only logged,
                        // so the caller gets no signal that reading stopped early.
                        aCallback(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }
        /// <summary>
        /// 执行一个指令获取DbDataReader，并调用射割函数
        /// </summary>
        /// <param name="_Comm">事件</param>
        /// <param name="aCallback">回调</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // Takes an already built command, such as the one GridSelectIndexCommand returns,
                // and runs it with the same reader and callback handling.
                using (DbDataReader dr = IDB.ExecuteReader(_Comm))
                {
                    if (dr != null)
                    {
                        // Same rule as the other overload: the reader is valid only during this
                        // call.
                        aCallback(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }
        #endregion
        #region 模型操作
        /// <summary>
        /// 转换记录集到模型
        /// </summary>
        /// <param name="aReader">数据集</param>
        /// <param name="aTargetModel">目标模型</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MQueryword aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                // A null target returns before anything is read from the reader.
                if (aTargetModel == null)
                {
                    return;
                }
                // With no columns given, the field list below is read by name; a name missing from
                // the result set makes the reader indexer throw, which is logged and leaves the
                // model partly filled.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // ID is read here and also by the per-column switch when requested.
                    aTargetModel.SetID(aReader[ReportConst.ID]);
                    // Each setter takes the raw reader value as an object, so conversion and any
                    // database-null handling happen inside the model's setters.
                    aTargetModel.SetReportUuid(aReader[ReportConst.ReportUuid]);
                    aTargetModel.SetRStartDate(aReader[ReportConst.RStartDate]);
                    aTargetModel.SetREndDate(aReader[ReportConst.REndDate]);
                    aTargetModel.SetQueryword(aReader[ReportConst.Queryword]);
                    aTargetModel.SetKeyword(aReader[ReportConst.Keyword]);
                    aTargetModel.SetTriggerType(aReader[ReportConst.TriggerType]);
                    aTargetModel.SetAccountID(aReader[ReportConst.AccountID]);
                    aTargetModel.SetPlanID(aReader[ReportConst.PlanID]);
                    aTargetModel.SetPlanName(aReader[ReportConst.PlanName]);
                    aTargetModel.SetGroupID(aReader[ReportConst.GroupID]);
                    aTargetModel.SetGroupName(aReader[ReportConst.GroupName]);
                    aTargetModel.SetIdeaID(aReader[ReportConst.IdeaID]);
                    aTargetModel.SetIdeaName(aReader[ReportConst.IdeaName]);
                    aTargetModel.SetRType(aReader[ReportConst.RType]);
                    aTargetModel.SetRCost(aReader[ReportConst.RCost]);
                    aTargetModel.SetRImpression(aReader[ReportConst.RImpression]);
                    aTargetModel.SetRClick(aReader[ReportConst.RClick]);
                    aTargetModel.SetRCtr(aReader[ReportConst.RCtr]);
                    aTargetModel.SetRCpc(aReader[ReportConst.RCpc]);
                }
                else
                {
                    // Fields are filled in the order of aColumns; a name not in the switch is
                    // still read from the reader, so it must exist in the result set, but its
                    // value is ignored.
                    foreach (SqlColumn column in aColumns)
                    {
                        object aValue = null;
                        // Reading by ColumnName means the selected columns must come back from the
                        // query under exactly those names.
                        aValue = aReader[column.ColumnName];
                        switch (column.ColumnName)
                        {
                            // The case labels are the same column constants the builder uses, so a
                            // column added to the table needs a new case here and in the full-read
                            // branch.
                            case ReportConst.ID:
                                aTargetModel.SetID(aValue);
                                break;
                            case ReportConst.ReportUuid:
                                aTargetModel.SetReportUuid(aValue);
                                break;
                            case ReportConst.RStartDate:
                                aTargetModel.SetRStartDate(aValue);
                                break;
                            case ReportConst.REndDate:
                                aTargetModel.SetREndDate(aValue);
                                break;
                            case ReportConst.Queryword:
                                aTargetModel.SetQueryword(aValue);
                                break;
                            case ReportConst.Keyword:
                                aTargetModel.SetKeyword(aValue);
                                break;
                            case ReportConst.TriggerType:
                                aTargetModel.SetTriggerType(aValue);
                                break;
                            case ReportConst.AccountID:
                                aTargetModel.SetAccountID(aValue);
                                break;
                            // AccountName is mapped only in this per-column branch.
                            case ReportConst.AccountName:
                                aTargetModel.SetAccountName(aValue);
                                break;
                            case ReportConst.PlanID:
                                aTargetModel.SetPlanID(aValue);
                                break;
                            case ReportConst.PlanName:
                                aTargetModel.SetPlanName(aValue);
                                break;
                            case ReportConst.GroupID:
                                aTargetModel.SetGroupID(aValue);
                                break;
                            case ReportConst.GroupName:
                                aTargetModel.SetGroupName(aValue);
                                break;
                            case ReportConst.IdeaID:
                                aTargetModel.SetIdeaID(aValue);
                                break;
                            case ReportConst.IdeaName:
                                aTargetModel.SetIdeaName(aValue);
                                break;
                            case ReportConst.RType:
                                aTargetModel.SetRType(aValue);
                                break;
                            case ReportConst.RCost:
                                aTargetModel.SetRCost(aValue);
                                break;
                            case ReportConst.RImpression:
                                aTargetModel.SetRImpression(aValue);
                                break;
                            case ReportConst.RClick:
                                aTargetModel.SetRClick(aValue);
                                break;
                            case ReportConst.RCtr:
                                aTargetModel.SetRCtr(aValue);
                                break;
                            case ReportConst.RCpc:
                                aTargetModel.SetRCpc(aValue);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and the model keeps whatever fields were set before the
                // failure.
                BllLog.Bll.Print.Error(ex);
            }
        }
        /// <summary>
        /// 设置默认值
        /// </summary>
        /// <param name="aKey">数据库连接</param>
        /// <param name="aSource">具体模型对象</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MQueryword aSource)
        {
            try
            {
                // A null source is ignored; only the fields listed below are reset, and all others
                // keep their values.
                if (aSource != null)
                {
                    // Strings are set to empty rather than null, and numeric measures to zero.
                    aSource.ReportUuid = string.Empty;
                    // Both dates take the local current time from separate DateTime.Now calls, so
                    // they can differ by a few ticks.
                    aSource.RStartDate = DateTime.Now;
                    aSource.REndDate = DateTime.Now;
                    aSource.Queryword = string.Empty;
                    aSource.Keyword = string.Empty;
                    aSource.TriggerType = string.Empty;
                    aSource.PlanName = string.Empty;
                    aSource.GroupName = string.Empty;
                    // IdeaID is reset to 0 here, while AccountID, PlanID and GroupID are left as
                    // they were.
                    aSource.IdeaID = 0;
                    aSource.IdeaName = string.Empty;
                    aSource.RType = 0;
                    aSource.RCost = 0;
                    aSource.RImpression = 0;
                    aSource.RClick = 0;
                    aSource.RCtr = 0;
                    aSource.RCpc = 0;
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }
        /// <summary>
        /// 编辑数据
        /// </summary>
        /// <param name="aSource">原模型对象</param>
        /// <param name="aValue">值模型对象</param>
        /// <param name="aValueColumns">指定的列名，如果为空则编辑掉所有</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Edit(MQueryword aSource, MQueryword aValue, params string[] aValueColumns)
        {
            try
            {
                // Nothing is copied when either model is null.
                if (aSource != null && aValue != null)
                {
                    // Only the columns named in aValueColumns are copied, so an empty list copies
                    // nothing; unknown names are skipped, and ID is not in the switch, so the
                    // source keeps its identity.
                    foreach (string column in aValueColumns)
                    {
                        // For example, with columns [Queryword, RClick], only those two fields
                        // move from aValue to aSource.
                        switch (column)
                        {
                            case ReportConst.ReportUuid:
                                aSource.ReportUuid = aValue.ReportUuid;
                                break;
                            case ReportConst.RStartDate:
                                aSource.RStartDate = aValue.RStartDate;
                                break;
                            case ReportConst.REndDate:
                                aSource.REndDate = aValue.REndDate;
                                break;
                            case ReportConst.Queryword:
                                aSource.Queryword = aValue.Queryword;
                                break;
                            case ReportConst.Keyword:
                                aSource.Keyword = aValue.Keyword;
                                break;
                            case ReportConst.TriggerType:
                                aSource.TriggerType = aValue.TriggerType;
                                break;
                            case ReportConst.AccountID:
                                aSource.AccountID = aValue.AccountID;
                                break;
                            case ReportConst.AccountName:
                                aSource.AccountName = aValue.AccountName;
                                break;
                            case ReportConst.PlanID:
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case ReportConst.PlanName:
                                aSource.PlanName = aValue.PlanName;
                                break;
                            case ReportConst.GroupID:
                                aSource.GroupID = aValue.GroupID;
                                break;
                            case ReportConst.GroupName:
                                aSource.GroupName = aValue.GroupName;
                                break;
                            case ReportConst.IdeaID:
                                aSource.IdeaID = aValue.IdeaID;
                                break;
                            case ReportConst.IdeaName:
                                aSource.IdeaName = aValue.IdeaName;
                                break;
                            case ReportConst.RType:
                                aSource.RType = aValue.RType;
                                break;
                            case ReportConst.RCost:
                                aSource.RCost = aValue.RCost;
                                break;
                            case ReportConst.RImpression:
                                aSource.RImpression = aValue.RImpression;
                                break;
                            case ReportConst.RClick:
                                aSource.RClick = aValue.RClick;
                                break;
                            case ReportConst.RCtr:
                                aSource.RCtr = aValue.RCtr;
                                break;
                            case ReportConst.RCpc:
                                aSource.RCpc = aValue.RCpc;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A null aValueColumns array makes the foreach throw; that exception is logged and
                // nothing is copied.
                BllLog.Bll.Print.Error(ex);
            }
        }
        #endregion
        #region Bak相关
        /// <summary>
        /// 更新Bak，主要针对选择框
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateBak(MQueryword aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }
        /// <summary>
        /// 恢复Bak，主要针对选择框
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RestoreBak(MQueryword aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }
        #endregion
        /// <summary>
        /// 根据条件获取top20
        /// </summary>
        /// <param name="akey"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MQueryword> GetTop20(DBKey akey, DateTime startDate, DateTime endDate)
        {
            // endCondition holds the comparison operator and the opening quote of the date
            // literal; the closing quote comes from the "' and" text in hsql.
            string endCondition = string.Empty;
            if (endDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                endCondition = "<= '" + endDate.ToString("yyyy/MM/dd");
            }
            else
            {
                endCondition = "<= '" + endDate.ToString("yyyy/MM/dd");
            }
            // Groups rows by Queryword, sums clicks, cost and impressions, orders by the summed
            // clicks from highest to lowest, and keeps the number of rows set by
            // ReportConfig.Report_QuerywordTopNum. Dates are written into the text as
            // year/month/day, and only AccountID is bound as a parameter.
            string hsql = "SELECT \"Queryword\",sum(\"RClick\") as \"RClick\",sum(\"RCost\") as \"RCost\", sum(\"RImpression\") as \"RImpression\" from \"T_Queryword\" where \"RStartDate\" >= '" + startDate.ToString("yyyy/MM/dd") + "' and \"REndDate\" " + endCondition + "' and \"AccountID\" = @AccountID group by \"Queryword\" order by \"RClick\" desc limit " + Report.Model.Config.ReportConfig.Report_QuerywordTopNum.ToString();
            List<MQueryword> retList = null;
            try
            {
                // Resolves the connection the same way GetConnection does.
                DbConnection conn = BLLFactory.DBManager.DbCon.GetConn(akey);
                DbCommand selectComm = IDB.GetCustomCommand(conn, hsql, null);
                // The AccountID parameter is added only when the builder returned a command.
                if (selectComm != null)
                {
                    DbParameter accountParameter = selectComm.CreateParameter();
                    accountParameter.ParameterName = "@AccountID";
                    // The DBKey's Key value serves as the account ID for this filter.
                    accountParameter.Value = akey.Key;
                    selectComm.Parameters.Add(accountParameter);
                }
                using (DbDataReader dr = IDB.ExecuteReader(selectComm))
                {
                    // A null reader returns null, while a query with no matching rows returns an
                    // empty list.
                    if (dr == null)
                    {
                        return null;
                    }
                    retList = new List<MQueryword>();
                    while (dr.Read())
                    {
                        MQueryword model = new MQueryword();
                        // Only the query word and the summed clicks are copied into each model;
                        // the summed cost and impressions are selected but not read.
                        model.SetQueryword(dr[ReportConst.Queryword]);
                        model.SetRClick(dr[ReportConst.RClick]);
                        retList.Add(model);
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
            // Reached only when no exception occurred; results are in the query's click order.
            return retList;
        }
        /// <summary>
        /// 加载列表数据，聚合显示（主键，实体类公用属性，排序列号，数据库连接，查询条件：账户，日期，层级）
        /// </summary>
        /// <param name="aKey">数据库连接</param>
        /// <param name="aUUIDs">主键集合，结果按此顺序排列</param>
        /// <param name="aRecordReportFilter">查询条件：账户，日期，层级</param>
        /// <param name="aColumns">查询列</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, BaseReportFileFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // The caller always gets a list back: it is empty on empty input, on no matching rows
            // and on failure.
            List<object> dataSource = new List<object>();
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return dataSource;
                }
                // Maps each ID to its position in aUUIDs. If an ID appears twice, the later
                // position wins; for example, [30, 10, 30] gives {30: 2, 10: 1}.
                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }
                List<VQueryword> listdata = new List<VQueryword>();
                // GetListData returns an empty list for no IDs and null on failure, and the check
                // below covers both.
                listdata = GetListData(aKey, aRecordReportFilter, aUUIDs, aColumns);
                if (listdata != null && listdata.Count > 0)
                {

                    // Rows are sorted by their ID's position in aUUIDs. For example, IDs [30, 10,
                    // 20] give positions {30: 0, 10: 1, 20: 2}, so rows come out as 30, 10, 20. A
                    // row whose ID is missing from the map keeps -1 and sorts first. x and y are
                    // set only when TryGetValue succeeds, because on a miss it writes 0 to its out
                    // value, which would collide with position 0.
                    listdata.Sort((VQueryword xm, VQueryword ym) => { int returnValue = -1; int x = returnValue; int y = returnValue; if (dicpost.TryGetValue(xm.ID, out returnValue)) { x = returnValue; } if (dicpost.TryGetValue(ym.ID, out returnValue)) { y = returnValue; } if (x > y) { return 1; } else if (x < y) { return -1; } else { return 0; } });
                    foreach (VQueryword item in listdata)
                    {
                        // Each view model is added as an object, which is the list type the caller
                        // expects.
                        dataSource.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                // This method logs through MyLog rather than BllLog and still returns the rows
                // collected so far, which is an empty list if the failure came before the copy
                // loop.
                MyLog.Log.Print.Error(ex);
            }
            return dataSource;
        }
        /// <summary>
        /// 生成选择命令-提前生成
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="fileFilter"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, BaseReportFileFilter fileFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                // Builds a select for the single index column, with no grouping, and returns it
                // without executing it; the caller can run it through GetDataReader(DbCommand,
                // ...). Returns null if building fails.
                DbConnection conn = GetConnection(aKey);
                return IDB.GetSelectCommand(conn, aWheres, aSorts, null, aIndexColumn);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 根据筛选条件获取列表数据
        /// </summary>
        /// <param name="fileFilter">查询条件：账户，日期，层级</param>
        /// <param name="IDs">主键集合</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<VQueryword> GetListData(DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs, params SqlColumn[] aColumns)
        {
            try
            {
                // No IDs returns an empty list without querying, so the ID condition below always
                // has at least one value.
                if (IDs == null || IDs.Count == 0)
                {
                    return new List<VQueryword>();
                }
                List<VQueryword> retList = new List<VQueryword>();
                List<SqlWhere> sqlWheres = new List<SqlWhere>();
                SqlWhere sqlWhere = new SqlWhere();
                // The report period must match exactly: RStartDate equals the filter's StartDate
                // and REndDate equals its EndDate, so rows covering a different range are
                // excluded.
                sqlWhere = IDB.GetWhereEqual(ESqlConnectionSign.And, ReportConst.RStartDate, fileFilter.StartDate);
                sqlWheres.Add(sqlWhere);
                SqlWhere sqlWhere2 = new SqlWhere();
                sqlWhere2 = IDB.GetWhereEqual(ESqlConnectionSign.And, ReportConst.REndDate, fileFilter.EndDate);
                sqlWheres.Add(sqlWhere2);
                // RType must equal the filter's DeviceType.
                SqlWhere sqlWhere5 = IDB.GetWhereEqual(ESqlConnectionSign.And, ReportConst.RType, fileFilter.DeviceType);
                sqlWheres.Add(sqlWhere5);
                //条件
                if (IDs.Count == 1)
                {
                    // One ID gives an equality condition, and several give one contain condition,
                    // the same split that Update uses for ReportUuid keys.
                    SqlWhere sqlWhere3 = IDB.GetWhereEqual(ESqlConnectionSign.And, ReportConst.ID, IDs[0]);
                    sqlWheres.Add(sqlWhere3);
                }
                else
                {
                    SqlWhere sqlWhere4 = IDB.GetWhereContain(ESqlConnectionSign.And, ReportConst.ID, IDs);
                    sqlWheres.Add(sqlWhere4);
                }
                DbConnection conn = GetConnection(aKey);
                // aColumns limits both the selected columns and the fields ReaderToModel fills, so
                // the two stay in step.
                DbCommand selectComm = IDB.GetSelectCommand(conn, sqlWheres, null, null, aColumns);
                using (DbDataReader dr = IDB.ExecuteReader(selectComm))
                {
                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            VQueryword viewModel = new VQueryword();
                            MQueryword model = new MQueryword();

                            // Only the selected columns are read. An empty column list makes
                            // ReaderToModel read every mapped column.
                            ReaderToModel(dr, model, aColumns);
                            // The view model is filled from the freshly read model through
                            // CopyNew.
                            viewModel.CopyNew(model);
                            // VAccountName comes from the filter and is the same for every row,
                            // not read from the reader.
                            viewModel.VAccountName = fileFilter.AccountName;
                            retList.Add(viewModel);
                        }
                    }
                }
                // Rows come back in reader order; GridLoadData is the method that reorders them to
                // match the ID list.
                return retList;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                // Null on failure, including a null fileFilter, whose first property access throws
                // inside the try block.
                return null;
            }
        }
    }
}
