/*
 * Static wrapper over the shared highlight data interface: each method asks that interface for a
 * command on the caller's connection, binds values, executes it, and returns rows affected or the
 * mapped models. Batch writes build one command per call and rebind it for each item, summing the
 * per-item row counts. Read methods turn each reader row into an MHighlight through ReaderToModel,
 * using the same column list passed to the select. Exceptions are logged and turned into
 * sentinels: -1 for writes, null for object and list reads, 0 for counts, and nothing for the
 * callback readers. The caller owns the connection, and no method here opens or closes it.
 */
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高亮笔记表
    /// </summary>
    public partial class BHighlight
    {
        /// <summary>
        /// 数据接口
        /// </summary>
        private static IHighlight highlight = Editor.BLL.Factory.DalFactory.EditorDB.Highlight;

        #region 插入数据方法

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="aConn">链接对象</param>
        /// <param name="aList">数据列表</param>
        /// <returns>执行行数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MHighlight> aList)
        {
            // Any exception, including a null aList failing in the foreach, is logged and reported
            // as -1 instead of propagating.
            try
            {
                // Running total of affected rows; an empty list skips the loop and returns 0.
                int aRes = 0;

                //创建更新命令
                DbCommand nDbCommand = highlight.GetInsertCommand(aConn);
                // The same command object is reused, so SetParameter must overwrite the previous
                // item's values before each execution.
                foreach (MHighlight item in aList)
                {
                    //传递参数
                    highlight.SetParameter(nDbCommand, item);

                    //执行更新
                    int nRes = highlight.ExecuteNonQuery(nDbCommand);

                    //自增
                    aRes += nRes;
                }
                // For three items that each affect one row, the result is 1 + 1 + 1 = 3.
                return aRes;
            }
            catch (Exception ex)
            {
                //记录异常
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // A failure on a later item still returns -1, so callers cannot tell how many
                // earlier items were already written.
                return -1;
            }
        }

        #endregion

        #region 替换数据方法

        /// <summary>
        /// 替换数据
        /// </summary>
        /// <param name="aConn">链接对象</param>
        /// <param name="aList">数据列表</param>
        /// <returns>执行行数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MHighlight> aList)
        {
            // Same flow as Insert, except that the command comes from GetReplaceCommand.
            try
            {
                // Stays 0 when the list is empty.
                int aRes = 0;

                //创建更新命令
                DbCommand nDbCommand = highlight.GetReplaceCommand(aConn);
                // One command, rebound and executed once per item.
                foreach (MHighlight item in aList)
                {
                    //传递参数
                    highlight.SetParameter(nDbCommand, item);

                    //执行更新
                    int nRes = highlight.ExecuteNonQuery(nDbCommand);

                    //自增
                    aRes += nRes;
                }
                // Sum of the rows reported by each execution.
                return aRes;
            }
            catch (Exception ex)
            {
                //记录异常
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Items executed before the exception are not counted in the -1 result.
                return -1;
            }
        }

        #endregion

        #region 删除数据方法

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="aConn">链接对象</param>
        /// <param name="aWheres">删除条件</param>
        /// <returns>执行行数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            // The whole condition list goes to GetDeleteCommand, and the statement is executed
            // once.
            try
            {
                //创建删除命令
                DbCommand nDbCommand = highlight.GetDeleteCommand(aConn, aWheres);

                //执行删除
                return highlight.ExecuteNonQuery(nDbCommand);
            }
            catch (Exception ex)
            {
                //记录异常
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // -1 separates a failure from a delete that matched 0 rows.
                return -1;
            }
        }

        #endregion

        #region 更新数据方法

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="aConn">链接对象</param>
        /// <param name="aWheres">更新条件</param>
        /// <param name="aValueList">值数据</param>
        /// <param name="aValueColumns">值字段列表</param>
        /// <returns>执行行数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MHighlight> aValueList, params string[] aValueColumns)
        {
            // Bulk update: one statement built from aWheres and aValueColumns, executed once for
            // each value object.
            try
            {
                // Total rows affected across all items.
                int aRes = 0;

                //创建更新命令
                DbCommand nDbCommand = highlight.GetUpdateCommand(aConn, aWheres, aValueColumns);
                // Each item binds only the columns named in aValueColumns, the same list used to
                // build the command, so the two sets of placeholders line up.
                foreach (MHighlight item in aValueList)
                {
                    //传递参数
                    highlight.SetParameter(nDbCommand, item, aValueColumns);

                    //执行更新
                    int nRes = highlight.ExecuteNonQuery(nDbCommand);

                    //自增
                    aRes += nRes;
                }
                // Because the conditions are fixed, items that hit the same rows count those rows
                // again on each execution.
                return aRes;
            }
            catch (Exception ex)
            {
                //记录异常
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // -1 on any failure, including a null aValueList.
                return -1;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="aConn">链接对象</param>
        /// <param name="aWheres">更新条件</param>
        /// <param name="aValue">更新值</param>
        /// <param name="aValueColumn">更新列</param>
        /// <returns>执行行数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            // Single-column update: the column name is wrapped in a one-element array so it can
            // share the multi-column command builder.
            try
            {
                //创建更新命令
                DbCommand nDbCommand = highlight.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });

                //传递参数
                highlight.SetParameter(nDbCommand, aValueColumn, aValue);

                //执行更新
                return highlight.ExecuteNonQuery(nDbCommand);
            }
            catch (Exception ex)
            {
                //记录异常
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // -1 on failure; 0 means no row matched.
                return -1;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="aConn">链接对象</param>
        /// <param name="aIndexs">更新索引</param>
        /// <param name="aValue">更新值</param>
        /// <param name="aValueColumn">更新列</param>
        /// <returns>执行行数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            // The UUID condition is built here from the id list instead of being supplied by the
            // caller.
            try
            {
                //创建条件
                List<SqlWhere> nSqlWheres = new List<SqlWhere>();
                // An empty or null id list matches no rows, so nothing is updated.
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // One id uses an equality condition, e.g. [5] gives UUID equal to 5; two or
                    // more use a contain condition over the whole list, e.g. [5, 7].
                    if (aIndexs.Count == 1)
                    {
                        // The first element is passed as the value to compare UUID against.
                        SqlWhere nSqlWhere = highlight.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_Highlight.UUID), aIndexs[0]);
                        nSqlWheres.Add(nSqlWhere);
                    }
                    else
                    {
                        // The full list is passed as the set of allowed UUID values.
                        SqlWhere nSqlWhere = highlight.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Highlight.UUID), aIndexs);
                        nSqlWheres.Add(nSqlWhere);
                    }
                }
                else
                {
                    // Returns before any command is created, so the database is not touched.
                    return 0;
                }

                //创建更新命令
                DbCommand nDbCommand = highlight.GetUpdateCommand(aConn, nSqlWheres, new string[] { aValueColumn });

                //传递参数
                highlight.SetParameter(nDbCommand, aValueColumn, aValue);

                //执行更新
                return highlight.ExecuteNonQuery(nDbCommand);
            }
            catch (Exception ex)
            {
                //记录异常
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // -1 on failure, separate from the 0 returned for an empty id list.
                return -1;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="aConn">链接对象</param>
        /// <param name="aIndex">更新索引</param>
        /// <param name="aValue">更新值</param>
        /// <param name="aValueColumn">更新列</param>
        /// <returns>执行行数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            // Updates one column of the row whose UUID equals aIndex.
            try
            {
                //创建条件
                List<SqlWhere> nSqlWheres = new List<SqlWhere>();
                // aIndex is compared against the UUID column.
                SqlWhere nSqlWhere = highlight.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_Highlight.UUID), aIndex);
                nSqlWheres.Add(nSqlWhere);

                //创建更新命令
                DbCommand nDbCommand = highlight.GetUpdateCommand(aConn, nSqlWheres, new string[] { aValueColumn });

                //传递参数
                highlight.SetParameter(nDbCommand, aValueColumn, aValue);

                //执行更新
                return highlight.ExecuteNonQuery(nDbCommand);
            }
            catch (Exception ex)
            {
                //记录异常
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // -1 on failure; 0 when no row has that UUID.
                return -1;
            }
        }

        #endregion

        #region 读取数据方法

        /// <summary>
        /// 通过UUID查询
        /// </summary>
        /// <param name="aConn">链接对象</param>
        /// <param name="aUUID">UUID</param>
        /// <param name="aColumns">查询列</param>
        /// <returns>查询结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MHighlight GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            // Reads at most one row by UUID, mapping only the requested columns.
            try
            {
                //创建条件
                List<SqlWhere> nSqlWheres = new List<SqlWhere>();
                // Equality condition on UUID, with no sort or group passed to the select.
                SqlWhere nSqlWhere = highlight.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_Highlight.UUID), aUUID);
                nSqlWheres.Add(nSqlWhere);

                //初始化数据对象
                List<MHighlight> nInvestigationLawList = new List<MHighlight>();

                //创建查询命令
                DbCommand nDbCommand = highlight.GetSelectCommand(aConn, nSqlWheres, null, null, aColumns);
                // The using disposes the reader even when mapping throws.
                using (DbDataReader nDataReader = highlight.ExecuteReader(nDbCommand))
                {
                    // A null reader is treated as no rows, so the method returns null.
                    if (nDataReader != null)
                    {
                        // Only the first row is read; the break below stops the loop after it.
                        while (nDataReader.Read())
                        {
                            //初始化数据对象
                            MHighlight nInvestigationLaw = new MHighlight();

                            //读取数据
                            ReaderToModel(nDataReader, nInvestigationLaw, aColumns);
                            // The list holds zero or one item, and its count decides the return
                            // value.
                            nInvestigationLawList.Add(nInvestigationLaw);

                            //跳出循环
                            break;
                        }
                    }
                }
                // Null for a missing UUID, the same value returned on error.
                if (nInvestigationLawList.Count == 0) return null;

                //读取数据
                return nInvestigationLawList[0];
            }
            catch (Exception ex)
            {
                //记录异常
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Callers cannot tell a query failure from a missing row, since both give null.
                return null;
            }
        }

        /// <summary>
        /// 根据条件统计通用型查询
        /// </summary>
        /// <param name="aConn">链接对象</param>
        /// <param name="aWheres">条件列表</param>
        /// <returns>查询结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            // The select column is the raw expression count(*), so the scalar result is the number
            // of rows matching aWheres.
            try
            {
                //创建查询命令
                DbCommand nDbCommand = highlight.GetSelectCommand(aConn, aWheres, null, null,

                new SqlColumn()
                {
                    ColumnName = $"count(*)"
                }); ;

                //读取数据
                return MyConvert.ToInt(highlight.ExecuteScalar(nDbCommand));
            }
            catch (Exception ex)
            {
                //记录异常
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // 0 on failure is the same value as a real count of zero.
                return 0;
            }
        }

        /// <summary>
        /// 通用型查询
        /// </summary>
        /// <param name="aConn">链接对象</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aSorts">排序方式</param>
        /// <param name="aGroups">分组方式</param>
        /// <param name="aColumns">查询列</param>
        /// <returns>查询结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MHighlight> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Returns every row matched by the conditions, sorts and groups, mapped to models.
            try
            {
                //初始化数据对象
                List<MHighlight> nInvestigationLawList = new List<MHighlight>();

                //创建查询命令
                DbCommand nDbCommand = highlight.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed when reading ends or throws.
                using (DbDataReader nDataReader = highlight.ExecuteReader(nDbCommand))
                {
                    // A null reader leaves the list empty.
                    if (nDataReader != null)
                    {
                        // Each row becomes a new MHighlight filled only for aColumns.
                        while (nDataReader.Read())
                        {
                            //初始化数据对象
                            MHighlight nInvestigationLaw = new MHighlight();

                            //读取数据
                            ReaderToModel(nDataReader, nInvestigationLaw, aColumns);
                            // Rows keep the order the reader returns them in, so aSorts decides
                            // it.
                            nInvestigationLawList.Add(nInvestigationLaw);
                        }
                    }
                }

                //读取数据
                return nInvestigationLawList;
            }
            catch (Exception ex)
            {
                //记录异常
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Null means failure; an empty list means no rows matched.
                return null;
            }
        }

        /// <summary>
        /// 通用型查询
        /// </summary>
        /// <param name="aConn">链接对象</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aSorts">排序方式</param>
        /// <param name="aGroups">分组方式</param>
        /// <param name="aColumns">查询列</param>
        /// <returns>查询结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Returns the first column of the first row of the select, as given by ExecuteScalar.
            try
            {
                //创建查询命令
                DbCommand nDbCommand = highlight.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);

                //读取数据
                return highlight.ExecuteScalar(nDbCommand);
            }
            catch (Exception ex)
            {
                //记录异常
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Null is also what a query with no rows may give, so failure and no data look the
                // same.
                return null;
            }
        }

        /// <summary>
        /// 通用型查询
        /// </summary>
        /// <param name="aConn">链接对象</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aSorts">排序方式</param>
        /// <param name="aGroups">分组方式</param>
        /// <param name="aCallback">读取回调</param>
        /// <param name="aColumns">查询列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            // Passes the open reader to the caller's callback instead of building models.
            try
            {
                //创建查询命令
                DbCommand nDbCommand = highlight.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed once the callback returns, so the callback must finish
                // reading before it returns.
                using (DbDataReader nDataReader = highlight.ExecuteReader(nDbCommand))
                {
                    // When the reader is null, the callback is not called at all.
                    if (nDataReader != null)
                    {
                        // Exceptions thrown inside the callback are caught below, logged and not
                        // rethrown.
                        aCallback.Invoke(nDataReader);
                    }
                }
            }
            catch (Exception ex)
            {
                //记录异常
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 执行SQL命令
        /// </summary>
        /// <param name="_Comm">查询命令</param>
        /// <param name="aCallback">读取回调</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            // Runs a command the caller built, skipping the data interface's command builders.
            try
            {
                // The reader lives only for the using block, so the callback must consume it
                // before it ends.
                using (DbDataReader nDataReader = highlight.ExecuteReader(_Comm))
                {
                    // A null reader means the callback is skipped.
                    if (nDataReader != null)
                    {
                        // Errors from execution or from the callback are logged, and the caller is
                        // not told about them.
                        aCallback.Invoke(nDataReader);
                    }
                }
            }
            catch (Exception ex)
            {
                //记录异常
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion
    }
}
