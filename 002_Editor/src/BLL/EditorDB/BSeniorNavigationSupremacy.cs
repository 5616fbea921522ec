/*
 * Static data-access layer for the navigation parameter records: every method asks a shared DAL
 * object for a command, binds values, runs it and returns affected-row counts, models, scalars or
 * a reader handed to a callback. The caller owns the DbConnection, and no method opens or commits
 * a transaction. Batch writes build one command and then loop over the models, rebinding
 * parameters and summing what each execution reports. Every exception is logged and turned into a
 * sentinel: -1 for writes, 0 for GetCount, null for the other reads, and nothing for the void
 * reader methods.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using Pro.Common;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    ///导航参数表
    /// </summary>
    public partial class BSeniorNavigationSupremacy
    {
        /// <summary>
        /// Initialized once, when the type is first used, from the factory; every method in this
        /// class goes through this one shared DAL instance, so its concrete type decides the SQL
        /// dialect and how commands are built.
        /// </summary>
        static ISeniorNavigationSupremacy SeniorNavigationSupremacy = Editor.BLL.Factory.DalFactory.EditorDB.SeniorNavigationSupremacy;

        #region 新增：增（插入）
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aList"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MSeniorNavigationSupremacy> aList)
        {
            // A failure partway through the list is logged and reported as -1. This method opens
            // no transaction of its own, so any rows already executed stay as they are unless the
            // caller's own transaction undoes them.
            try
            {
                int tCount = 0;

                // The command is built once and reused for every model; only the bound parameter
                // values change on each pass.
                DbCommand tComm = SeniorNavigationSupremacy.GetInsertCommand(aConn);

                foreach (MSeniorNavigationSupremacy tM in aList)
                {
                    // Rebinding overwrites the values left from the previous model, so the order
                    // of models is the order of execution.
                    SeniorNavigationSupremacy.SetParameter(tComm, tM);

                    int tTemp = SeniorNavigationSupremacy.ExecuteNonQuery(tComm);

                    // The result is the sum of affected rows. For example, three models that each
                    // affect one row give 3, and an empty list gives 0 without executing anything.
                    tCount += tTemp;
                }
                return tCount;
            }
            catch (Exception aex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(aex);
                // -1 separates a failure from the 0 of an empty list, so callers must test for a
                // negative result.
                return -1;
            }
        }
        #endregion

        #region 新增或更新: R（Replace）
        /// <summary>
        /// 新增或更新
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aList"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MSeniorNavigationSupremacy> aList)
        {
            try
            {
                int tCount = 0;

                // This is the same loop as Insert; only the command returned by GetReplaceCommand
                // differs, so the count is whatever ExecuteNonQuery reports for each replace.
                DbCommand tComm = SeniorNavigationSupremacy.GetReplaceCommand(aConn);

                foreach (MSeniorNavigationSupremacy tM in aList)
                {
                    SeniorNavigationSupremacy.SetParameter(tComm, tM);

                    int tTemp = SeniorNavigationSupremacy.ExecuteNonQuery(tComm);

                    tCount += tTemp;
                }
                return tCount;
            }
            catch (Exception aex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(aex);
                return -1;
            }
        }
        #endregion

        #region 删除数据
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // aWheres is passed on unchecked, so the rows removed are exactly those selected
                // by the filter that GetDeleteCommand builds from it.
                DbCommand tComm = SeniorNavigationSupremacy.GetDeleteCommand(aConn, aWheres);

                int count = SeniorNavigationSupremacy.ExecuteNonQuery(tComm);

                // The result is the number of rows removed: 0 when nothing matched, and -1 only
                // from the catch below.
                return count;
            }
            catch (Exception aex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(aex);
                return -1;
            }
        }
        #endregion

        #region 更新
        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <param name="aValueList"></param>
        /// <param name="aValueColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorNavigationSupremacy> aValueList, params string[] aValueColumns)
        {
            try
            {
                int count = 0;

                // The filter is fixed from aWheres when the command is built, and only the columns
                // named in aValueColumns become SET targets.
                DbCommand tComm = SeniorNavigationSupremacy.GetUpdateCommand(aConn, aWheres, aValueColumns);

                foreach (MSeniorNavigationSupremacy tM in aValueList)
                {
                    // This overload binds only the aValueColumns values of each model, so each
                    // pass writes that model's values for those columns against the same command.
                    SeniorNavigationSupremacy.SetParameter(tComm, tM, aValueColumns);

                    int Temp = SeniorNavigationSupremacy.ExecuteNonQuery(tComm);

                    count += Temp;
                }

                // The sum is taken over all passes, so a row matched on several passes is counted
                // once per pass.
                return count;
            }
            catch (Exception aex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(aex);
                return -1;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumn"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // Single-value form: the command targets only aValueColumn, and one value is bound
                // to it for every row the filter matches.
                DbCommand tComm = SeniorNavigationSupremacy.GetUpdateCommand(aConn, aWheres, aValueColumn);

                // The binding must come after GetUpdateCommand, because the parameter belongs to
                // the tComm just created.
                SeniorNavigationSupremacy.SetParameter(tComm, aValueColumn, aValue);

                int count = SeniorNavigationSupremacy.ExecuteNonQuery(tComm);

                return count;
            }
            catch (Exception aex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(aex);
                return -1;
            }
        }

        /// <summary>
        /// 由索引字段更新数据
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aIndexs"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumn"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                List<SqlWhere> tWheres = new List<SqlWhere>();

                // With one index, an equality filter on UUID is used; with several, one contain
                // filter covers them all, so a single statement updates every listed row.
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // For example, [7] becomes UUID equal to 7, while [7, 8, 9] becomes one
                    // contain filter over the three UUIDs and is executed once.
                    if (aIndexs.Count == 1)
                    {
                        SqlWhere tWhere = SeniorNavigationSupremacy.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorNavigationSupremacy.UUID), aIndexs[0]);
                        tWheres.Add(tWhere);
                    }
                    else
                    {
                        //批量更新只允许是相同的值
                        SqlWhere tWhere = SeniorNavigationSupremacy.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorNavigationSupremacy.UUID), aIndexs);
                        tWheres.Add(tWhere);
                    }
                }
                else
                {
                    // Returns 0 here, the same value as "no row matched", rather than -1, so an
                    // empty index list is not treated as a failure.
                    return 0;
                }

                DbCommand tComm = SeniorNavigationSupremacy.GetUpdateCommand(aConn, tWheres, aValueColumn);

                SeniorNavigationSupremacy.SetParameter(tComm, aValueColumn, aValue);

                int count = SeniorNavigationSupremacy.ExecuteNonQuery(tComm);

                return count;
            }
            catch (Exception aex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(aex);
                return -1;
            }
        }

        /// <summary>
        /// 由索引字段更新数据
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aIndex"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumn"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> tWheres = new List<SqlWhere>();

                // This is the single-index case of the list overload, with no emptiness check,
                // because a long always carries a value.
                SqlWhere tWhere = SeniorNavigationSupremacy.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorNavigationSupremacy.UUID), aIndex);
                tWheres.Add(tWhere);

                DbCommand tComm = SeniorNavigationSupremacy.GetUpdateCommand(aConn, tWheres, aValueColumn);

                // Only aValueColumn is set; other columns of the matched row keep their stored
                // values.
                SeniorNavigationSupremacy.SetParameter(tComm, aValueColumn, aValue);

                int count = SeniorNavigationSupremacy.ExecuteNonQuery(tComm);

                return count;
            }
            catch (Exception aex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(aex);
                return -1;
            }
        }
        #endregion

        #region 查询数据
        /// <summary>
        /// 根据索引和需要的字段查询数据
        /// </summary>
        /// <param name="aUUID"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorNavigationSupremacy GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> tWheres = new List<SqlWhere>();
                // The lookup is by UUID equality only; the AND sign has no effect with a single
                // condition.
                SqlWhere tWhere = SeniorNavigationSupremacy.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorNavigationSupremacy.UUID), aUUID);
                tWheres.Add(tWhere);

                List<MSeniorNavigationSupremacy> tList = new List<MSeniorNavigationSupremacy>();
                // Sorts and groups are null. The same aColumns go to both the select and
                // ReaderToModel, so the model is filled only for the selected columns.
                DbCommand tComm = SeniorNavigationSupremacy.GetSelectCommand(aConn, tWheres, null, null, aColumns);

                using (DbDataReader tDr = SeniorNavigationSupremacy.ExecuteReader(tComm))
                {
                    // A null reader is treated the same as no matching row.
                    if (tDr != null)
                    {
                        // Only the first row is read; any further rows matching the same UUID are
                        // ignored.
                        if (tDr.Read())
                        {
                            MSeniorNavigationSupremacy tM = new MSeniorNavigationSupremacy();
                            ReaderToModel(tDr, tM, aColumns);
                            tList.Add(tM);
                        }
                    }
                }

                // tList holds at most one model. null is returned both when no row matched and,
                // from the catch, when an exception occurred, so callers cannot tell the two
                // apart.
                if (tList.Count > 0)
                {
                    return tList[0];
                }

                return null;
            }
            catch (Exception aex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(aex);
                return null;
            }
        }

        /// <summary>
        /// 查询数据量
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The single column passed is the COUNT(*) expression, so the select yields one
                // value, which ExecuteScalar reads from the first column of the first row.
                DbCommand tComm = SeniorNavigationSupremacy.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn() { ColumnName = "COUNT(*)" });

                return MyConvert.ToInt(SeniorNavigationSupremacy.ExecuteScalar(tComm));
            }
            catch (Exception aex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(aex);
                // 0 is returned on failure, unlike the -1 of the write methods, so a failed count
                // looks the same as an empty result.
                return 0;
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorNavigationSupremacy> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts
                                                               , List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorNavigationSupremacy> tList = new List<MSeniorNavigationSupremacy>();
                // All four lists are passed through unchanged, and the rows' shape depends on
                // aColumns.
                DbCommand tComm = SeniorNavigationSupremacy.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);

                using (DbDataReader tDr = SeniorNavigationSupremacy.ExecuteReader(tComm))
                {
                    if (tDr != null)
                    {
                        // A fresh model is created per row, so the list owns independent objects
                        // in reader order.
                        while (tDr.Read())
                        {
                            MSeniorNavigationSupremacy tM = new MSeniorNavigationSupremacy();
                            ReaderToModel(tDr, tM, aColumns);
                            tList.Add(tM);
                        }
                    }
                }

                // No matching rows give an empty list, while null comes only from the catch.
                // Callers can therefore tell "none found" from "failed" here, which they cannot do
                // with GetByIndex.
                return tList;
            }
            catch (Exception aex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(aex);
                return null;
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts
                                                               , List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand tComm = SeniorNavigationSupremacy.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);

                // The raw value is returned with no conversion, so the caller casts it according
                // to the column it asked for.
                object tResult = SeniorNavigationSupremacy.ExecuteScalar(tComm);

                return tResult;
            }
            catch (Exception aex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(aex);
                // null is returned on failure, and may also be what ExecuteScalar gives back when
                // there is no row, so null alone does not prove an error.
                return null;
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aCallback"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts
                                                               , List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                // The reader is disposed as soon as the callback returns, so the callback must
                // consume the rows inside Invoke and must not keep the reader.
                DbCommand tComm = SeniorNavigationSupremacy.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);

                using (DbDataReader tDr = SeniorNavigationSupremacy.ExecuteReader(tComm))
                {
                    if (tDr != null)
                    {
                        // A null aCallback throws NullReferenceException here, which the catch
                        // below logs; nothing reaches the caller.
                        aCallback.Invoke(tDr);
                    }
                }
            }
            catch (Exception aex)
            {
                // This is a void method, so a failure is visible only in the log. Any rows the
                // callback had already processed before the exception remain processed.
                App.Logging.LogContext.GetLogger().Print.Error(aex);
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="_Comm"></param>
        /// <param name="aCallback"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // This overload runs a command the caller built itself. Only the reader is
                // disposed here; the lifetime of _Comm stays with the caller.
                using (DbDataReader tDr = SeniorNavigationSupremacy.ExecuteReader(_Comm))
                {
                    if (tDr != null)
                    {
                        // The callback runs while the reader is open, so the same disposal rule
                        // applies as in the overload above.
                        aCallback.Invoke(tDr);
                    }
                }
            }
            catch (Exception aex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(aex);
            }
        }
        #endregion

    }
}
