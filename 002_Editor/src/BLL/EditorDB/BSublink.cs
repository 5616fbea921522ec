/*
 * Wraps a data-access object for sublink records in static methods for insert, replace, delete,
 * update and query, each taking a connection that the caller opens and owns. Every method asks the
 * shared sublinkDal for a DbCommand, binds values into it, executes it, and catches any exception,
 * logs it and returns a marker value instead of throwing. Write methods return affected-row counts
 * or -1, queries return models or null, and GetCount returns 0. Batch methods build one command
 * before their loop and rebind it for each list item. Row-returning queries map each reader row to
 * an MSublink through ReaderToModel, limited to the requested columns.
 */
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BSublink
    {
        #region 成员变量
        /// <summary>
        /// 数据库操作实例
        /// </summary>
        private static Editor.DalInterface.EditorDB.ISublink sublinkDal = Editor.BLL.Factory.DalFactory.EditorDB.Sublink;
        #endregion

        #region 公共方法

        #region 增加(Insert)
        /// <summary>
        /// 批录入()
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aList">值列表</param>
        /// <returns>-1:异常；0:受影响行数为0（录入失败）； >0:录入成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<Editor.Domain.EditorDB.MSublink> aList)
        {
            // The whole batch shares one try block, so if the third of five items throws, the rows
            // counted for the first two are discarded and only -1 comes back.
            try
            {
                int iRet = 0;
                // The insert command is prepared once; SetParameter must overwrite the previous
                // item's values on each pass, or a later item would run with stale parameters.
                DbCommand iComm = sublinkDal.GetInsertCommand(aConn);
                foreach (Editor.Domain.EditorDB.MSublink iSublink in aList)
                {
                    sublinkDal.SetParameter(iComm, iSublink);
                    int iCount = sublinkDal.ExecuteNonQuery(iComm);
                    // Counts add up per item: three items that each affect one row give 3. An
                    // empty list skips the loop and returns 0, the same value the return contract
                    // uses for a failed insert.
                    iRet = iRet + iCount;
                }
                return iRet;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;//异常情况下返回"-1"
            }
        }
        #endregion
        #region 保存(Replace)
        /// <summary>
        /// 保存（按唯一索引，若唯一索引不存在则增加，若唯一索引存在则更新）
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aList">值列表</param>
        /// <returns>-1:异常；0:受影响行数为0（保存失败）； >0:保存成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<Editor.Domain.EditorDB.MSublink> aList)
        {
            // Same flow as Insert, but on the replace command, which per the summary inserts or
            // updates by unique index; the reported total is the sum of whatever each execution
            // returns.
            try
            {
                int iRet = 0;
                DbCommand iComm = sublinkDal.GetReplaceCommand(aConn);
                foreach (Editor.Domain.EditorDB.MSublink iSublink in aList)
                {
                    // Every column of the item is bound here, since this SetParameter overload
                    // receives no column list.
                    sublinkDal.SetParameter(iComm, iSublink);
                    int iCount = sublinkDal.ExecuteNonQuery(iComm);
                    iRet = iRet + iCount;
                }
                // An empty list returns 0 without executing anything.
                return iRet;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;//异常情况下返回"-1"
            }
        }
        #endregion

        #region 删除(Delete)
        /// <summary>
        /// 根据条件进行删除
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <returns>-1:异常；0:受影响行数为0（删除失败）； >0:删除成功，返回：删除行数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                //删除数据
                DbCommand iCommand = sublinkDal.GetDeleteCommand(aConn, aWheres);
                // aWheres is passed straight to the DAL; this method adds no check of its own on a
                // null or empty condition list before running the delete.
                return sublinkDal.ExecuteNonQuery(iCommand);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;//异常情况下返回"-1"
            }
        }
        #endregion

        #region 更新(Update)
        /// <summary>
        /// 修改多条记录
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aValueList">值</param>
        /// <param name="aValueColumns">值字段名</param>
        /// <returns>-1:异常；0:受影响行数为0（更新失败）； >0:更新成功,含有行数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres,
            List<Editor.Domain.EditorDB.MSublink> aValueList, params string[] aValueColumns)
        {
            try
            {
                // Per-item counts are summed into rRet, as in Insert; an empty aValueList returns
                // 0.
                int rRet = 0;
                // The conditions are supplied only here, when the command is built, so every pass
                // of the loop below runs against the same aWheres; only the values of the columns
                // in aValueColumns change per item.
                DbCommand iComm = sublinkDal.GetUpdateCommand(aConn,
                    aWheres, aValueColumns);

                foreach (Editor.Domain.EditorDB.MSublink iMSublink in aValueList)
                {
                    // Binds just the columns named in aValueColumns from this item, matching the
                    // SET list the command was built with.
                    sublinkDal.SetParameter(iComm, iMSublink, aValueColumns);
                    int iCount = sublinkDal.ExecuteNonQuery(iComm);
                    rRet = rRet + iCount;
                }
                return rRet;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;//异常情况下返回"-1"
            }
        }
        /// <summary>
        /// 修改多条记录（链接字段均使用连接符“And”）
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aValue">值</param>
        /// <param name="aValueColumn">值字段名</param>
        /// <returns>-1:异常；0:受影响行数为0（更新失败）； >0:更新成功,返回：更新行数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                //修改数据
                DbCommand iComm = sublinkDal.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                // Binds the single value by its column name; the same value is written to every
                // row the conditions match.
                sublinkDal.SetParameter(iComm, aValueColumn, aValue);
                return sublinkDal.ExecuteNonQuery(iComm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;//异常情况下返回"-1"
            }
        }
        /// <summary>
        /// 修改多条记录（根据索引）
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aIndexs">索引（存在0个或多个）</param>
        /// <param name="aValue">值</param>
        /// <param name="aValueColumn">值字段名</param>
        /// <returns>-1:异常；0:受影响行数为0（更新失败）； >0:更新成功,返回：更新条数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                List<SqlWhere> iWheres = new List<SqlWhere>();
                // A null or empty index list returns 0 without building or running any command,
                // which looks the same to the caller as an update that matched nothing.
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // Chooses the condition by count: [5] becomes an equality test on UUID with 5,
                    // while [5, 7, 9] becomes one contain condition over the whole list.
                    if (aIndexs.Count == 1)
                    {
                        //等于
                        SqlWhere iWhere = sublinkDal.GetWhereEqual(ESqlConnectionSign.And,
                            nameof(Editor.Domain.EditorDB.JW_Sublink.UUID), aIndexs[0]);
                        iWheres.Add(iWhere);
                    }
                    else
                    {
                        //多个
                        SqlWhere iWhere = sublinkDal.GetWhereContain(ESqlConnectionSign.And,
                            nameof(Editor.Domain.EditorDB.JW_Sublink.UUID), aIndexs);
                        iWheres.Add(iWhere);
                    }
                }
                else
                {
                    return 0;
                }
                //修改数据
                DbCommand iComm = sublinkDal.GetUpdateCommand(aConn, iWheres, new string[] { aValueColumn });
                sublinkDal.SetParameter(iComm, aValueColumn, aValue);
                return sublinkDal.ExecuteNonQuery(iComm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;//异常情况下返回"-1"
            }
        }
        /// <summary>
        /// 修改单个字段（根据索引）
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aIndex">索引</param>
        /// <param name="aValue">值</param>
        /// <param name="aValueColumn">值字段名</param>
        /// <returns>-1:异常；0:受影响行数为0（更新失败）； >0:更新成功,返回：更新条数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> iList_Where = new List<SqlWhere>();
                // Targets the single row whose UUID equals aIndex; a missing UUID yields 0.
                SqlWhere iWhere = sublinkDal.GetWhereEqual(ESqlConnectionSign.And,
                    nameof(Editor.Domain.EditorDB.JW_Sublink.UUID), aIndex);
                iList_Where.Add(iWhere);
                //修改数据
                DbCommand iComm = sublinkDal.GetUpdateCommand(aConn, iList_Where, new string[] { aValueColumn });
                sublinkDal.SetParameter(iComm, aValueColumn, aValue);
                return sublinkDal.ExecuteNonQuery(iComm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;//异常情况下返回"-1"
            }
        }
        #endregion

        #region 查询(Select)
        /// <summary>
        /// 根据索引获取实例记录
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aUUID">索引</param>
        /// <param name="aColumns">要查询的列</param>
        /// <returns>实例对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Editor.Domain.EditorDB.MSublink GetByIndex(DbConnection aConn, long aUUID,
            params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> iList_Where = new List<SqlWhere>();
                SqlWhere iWhere = sublinkDal.GetWhereEqual(ESqlConnectionSign.And,
                    nameof(Editor.Domain.EditorDB.JW_Sublink.UUID), aUUID);
                iList_Where.Add(iWhere);
                List<Editor.Domain.EditorDB.MSublink> iList = new List<Editor.Domain.EditorDB.MSublink>();
                // Sorting and grouping are passed as null; aColumns limits which columns are
                // selected and later mapped.
                DbCommand iComm = sublinkDal.GetSelectCommand(aConn, iList_Where, null, null, aColumns);
                using (DbDataReader iReader = sublinkDal.ExecuteReader(iComm))
                {
                    // A null reader is treated as no result, so the method falls through to return
                    // null.
                    if (iReader != null)
                    {
                        while (iReader.Read())
                        {
                            Editor.Domain.EditorDB.MSublink iModel = new Editor.Domain.EditorDB.MSublink();
                            ReaderToModel(iReader, iModel, aColumns);
                            iList.Add(iModel);
                            // Stops after the first row, so at most one model is built even if
                            // several rows share the UUID.
                            break;
                        }
                    }
                }
                if (iList.Count != 0)
                {
                    return iList[0];
                }
                // No matching row returns null, the same value returned on an exception, so
                // callers cannot tell the two apart.
                return null;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;//异常情况下返回null
            }
        }

        /// <summary>
        /// 查询行数
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <returns>0:异常；>=0:行数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                //查询数据
                DbCommand iCommand = sublinkDal.GetSelectCommand(aConn, aWheres, null, null,
                    new SqlColumn()
                    {
                        ColumnName = Domain.GlobalTag.Count,
                    });
                // The query selects only the GlobalTag.Count column, and the single scalar it
                // yields is converted with MyConvert.ToInt.
                object iObj = sublinkDal.ExecuteScalar(iCommand);
                return MyConvert.ToInt(iObj);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // An exception returns 0, so a failed count looks the same as a count of zero
                // rows.
                return 0;
            }
        }

        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aGroups">分组列表</param>
        /// <param name="aColumns">查询的列</param>
        /// <returns>实例列表（异常：null）</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Editor.Domain.EditorDB.MSublink> GetList(DbConnection aConn,
            List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // Starts empty, so a query matching no rows returns an empty list, while an
                // exception returns null; null therefore signals failure.
                List<Editor.Domain.EditorDB.MSublink> rList = new List<Editor.Domain.EditorDB.MSublink>();
                DbCommand iCommand = sublinkDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader iReader = sublinkDal.ExecuteReader(iCommand))
                {
                    if (iReader != null)
                    {
                        while (iReader.Read())
                        {
                            Editor.Domain.EditorDB.MSublink iModel = new Editor.Domain.EditorDB.MSublink();
                            // Only the columns in aColumns are copied into the model; other
                            // properties keep their default values.
                            ReaderToModel(iReader, iModel, aColumns);
                            rList.Add(iModel);
                        }
                    }
                }
                return rList;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;//异常情况下返回null
            }
        }

        /// <summary>
        /// 查询单个值
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aGroups">分组列表</param>
        /// <param name="aColumns">查询的列</param>
        /// <returns>查询值（异常：null）</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts,
            List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                //查询数据
                DbCommand iCommand = sublinkDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The raw scalar is returned without conversion; the caller must cast it and
                // handle null, which also comes back after a logged exception.
                return sublinkDal.ExecuteScalar(iCommand);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;//异常情况下返回null
            }
        }

        /// <summary>
        /// 查询列表（实例自己去写表达式）
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aGroups">分组列表</param>
        /// <param name="aCallback">回调函数</param>
        /// <param name="aColumns">查询的列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres,
            List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups,
            Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                //查询数据
                DbCommand iCommand = sublinkDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed as soon as the callback returns, so the callback must
                // read every row it needs synchronously and must not keep the reader.
                using (DbDataReader iReader = sublinkDal.ExecuteReader(iCommand))
                {
                    if (iReader != null)
                    {
                        // The callback receives the reader before any row has been read and must
                        // call Read itself; exceptions it throws are caught and logged below, not
                        // passed to the caller.
                        aCallback(iReader);
                    }
                }
            }
            catch (Exception ex)
            {
                // Nothing is returned, so an exception is visible only in the log; the callback
                // may already have processed some rows when it happened.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 查询列表（完全又调用者写Command）
        /// </summary>
        /// <param name="_Comm">数据库命令</param>
        /// <param name="aCallback">回调函数</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback)
        {
            try
            {
                //查询数据
                using (DbDataReader iReader = sublinkDal.ExecuteReader(_Comm))
                {
                    if (iReader != null)
                    {
                        // As in the other overload, the callback gets the unread reader, and
                        // anything it throws ends in the catch below.
                        aCallback(iReader);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
        #endregion
    }
}
