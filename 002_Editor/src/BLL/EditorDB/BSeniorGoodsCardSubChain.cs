/*
 * Wraps the database access object for MSeniorGoodsCardSubChain rows in static insert, replace,
 * update, delete, count and query methods. Each method asks the shared iDal object to build a
 * DbCommand from condition, sort, group and column lists, binds values, executes it and returns a
 * row count, a model, a list, a scalar, or hands a reader to a callback. Query rows become models
 * through ReaderToModel. No exception leaves these methods; each is logged, and the method returns
 * -1 for writes, 0 for counts, null for queries, or nothing for the reader methods.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// JW_SeniorGoodsCardSubChain
    /// </summary>
    public partial class BSeniorGoodsCardSubChain
    {
        #region 构造方法

        /// <summary>
        /// Every method in the class goes through this single static data-access object, set once
        /// from the factory when the type is initialized.
        /// </summary>
        private static ISeniorGoodsCardSubChain iDal = Editor.BLL.Factory.DalFactory.EditorDB.SeniorGoodsCardSubChain;

        #endregion

        /// <summary>
        /// 新增插入
        /// </summary>
        /// <param name="aConn">数据库连接（可为null，自动获取连接）</param>
        /// <param name="aList">数据集合</param>
        /// <returns>-1：表示失败，其他值：成功记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MSeniorGoodsCardSubChain> aList)
        {
            try
            {
                int rut = 0;
                // One command is built before the loop and reused for every item; only its
                // parameter values change per row.
                DbCommand comm = iDal.GetInsertCommand(aConn);
                foreach (MSeniorGoodsCardSubChain s in aList)
                {
                    // Rebinds this item's values onto the shared command before it runs.
                    iDal.SetParameter(comm, s);
                    int ret = iDal.ExecuteNonQuery(comm);
                    // Sums the affected rows, so three items that each write one row return 3; an
                    // empty list skips the loop and returns 0.
                    rut += ret;
                }
                return rut;
            }
            catch (Exception exp)
            {
                App.Logging.LogContext.GetLogger().Print.Error(exp);
                // Any exception discards the running total, so rows written before the failure are
                // not reported; the caller sees only -1.
                return -1;
            }
        }

        /// <summary>
        /// 替换插入
        /// </summary>
        /// <param name="aConn">数据库连接（可为null，自动获取连接）</param>
        /// <param name="aList">数据集合</param>
        /// <returns>-1：表示失败，其他值：成功记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MSeniorGoodsCardSubChain> aList)
        {
            try
            {
                int rut = 0;
                // Same loop as Insert, but every item runs through the replace command instead of
                // the insert command.
                DbCommand comm = iDal.GetReplaceCommand(aConn);
                foreach (MSeniorGoodsCardSubChain s in aList)
                {
                    iDal.SetParameter(comm, s);
                    int ret = iDal.ExecuteNonQuery(comm);
                    rut += ret;
                }
                return rut;
            }
            catch (Exception exp)
            {
                App.Logging.LogContext.GetLogger().Print.Error(exp);
                return -1;
            }
        }

        /// <summary>
        /// 删除操作，根据查询条件
        /// </summary>
        /// <param name="aConn">数据库连接（可为null，自动获取连接）</param>
        /// <param name="aWheres">指定查询where条件</param>
        /// <returns>-1：表示失败，其他值：成功记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // All conditions go into one command, so the result is the total number of rows
                // removed by a single execution.
                DbCommand comm = iDal.GetDeleteCommand(aConn, aWheres);
                return iDal.ExecuteNonQuery(comm);
            }
            catch (Exception exp)
            {
                App.Logging.LogContext.GetLogger().Print.Error(exp);
                return -1;
            }
        }

        /// <summary>
        /// 更新操作，根据查询条件
        /// </summary>
        /// <param name="aConn">数据库连接（可为null，自动获取连接）</param>
        /// <param name="aWheres">指定查询where条件</param>
        /// <param name="aValueList">更新内容数据集合</param>
        /// <param name="aValueColumns">更新字段集合，为null，更新所有字段</param>
        /// <returns>-1：表示失败，其他值：成功记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorGoodsCardSubChain> aValueList, params string[] aValueColumns)
        {
            try
            {
                int rut = 0;
                // The same column list is passed here and to SetParameter, so the columns in the
                // command match the values bound for each item. Calling with no column names
                // passes an empty array, not null.
                DbCommand comm = iDal.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (MSeniorGoodsCardSubChain mode in aValueList)
                {
                    // Every item runs against the same conditions. If they match 5 rows, two items
                    // give 5 + 5 = 10, and the last item's values are what remain.
                    iDal.SetParameter(comm, mode, aValueColumns);
                    int ret = iDal.ExecuteNonQuery(comm);
                    rut += ret;
                }
                return rut;
            }
            catch (Exception exp)
            {
                App.Logging.LogContext.GetLogger().Print.Error(exp);
                return -1;
            }
        }

        /// <summary>
        /// 更新操作， 一个字段
        /// </summary>
        /// <param name="aConn">数据库连接（可为null，自动获取连接）</param>
        /// <param name="aWheres">指定查询where条件</param>
        /// <param name="aValue">更新单个值</param>
        /// <param name="aValueColumn">更新字段</param>
        /// <returns>-1：表示失败，其他值：成功记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // The single column is wrapped in an array so the multi-column command builder can
                // be reused.
                string[] cvs = new string[] { aValueColumn };
                DbCommand comm = iDal.GetUpdateCommand(aConn, aWheres, cvs);
                // Binds the one value by column name rather than from a model.
                iDal.SetParameter(comm, aValueColumn, aValue);
                return iDal.ExecuteNonQuery(comm);
            }
            catch (Exception exp)
            {
                App.Logging.LogContext.GetLogger().Print.Error(exp);
                return -1;
            }
        }

        /// <summary>
        /// 根据主键更新操作
        /// </summary>
        /// <param name="aConn">数据库连接（可为null，自动获取连接）</param>
        /// <param name="aIndexs">主键id集合</param>
        /// <param name="aValue">修改字段的值</param>
        /// <param name="aValueColumn">修改字段名称</param>
        /// <returns>-1：表示失败，其他值：成功记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                List<SqlWhere> SqlWheres = new List<SqlWhere>();
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // Exactly one id builds an equality condition on UUID, for example [42]; two
                    // or more, such as [1, 2, 3], build one containment condition on UUID over the
                    // whole list.
                    if (aIndexs.Count == 1)
                    {
                        // 单个更新
                        SqlWhere orgid = iDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, aIndexs[0]);
                        SqlWheres.Add(orgid);
                    }
                    else
                    {
                        // 按清单内容更新
                        SqlWhere orgid = iDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, aIndexs);
                        SqlWheres.Add(orgid);
                    }
                }
                else
                {
                    // Returns before any command is built or run, so no database call is made for
                    // a null or empty id list.
                    return 0;
                }
                string[] cvs = new string[] { aValueColumn };
                DbCommand comm = iDal.GetUpdateCommand(aConn, SqlWheres, cvs);
                iDal.SetParameter(comm, aValueColumn, aValue);
                return iDal.ExecuteNonQuery(comm);
            }
            catch (Exception exp)
            {
                App.Logging.LogContext.GetLogger().Print.Error(exp);
                return -1;
            }
        }
        /// <summary>
        /// 根据主键更新操作（单个主键ID）
        /// </summary>
        /// <param name="aConn">数据库连接（可为null，自动获取连接）</param>
        /// <param name="aIndex">主键id</param>
        /// <param name="aValue">修改字段的值</param>
        /// <param name="aValueColumn">修改字段名称</param>
        /// <returns>-1：表示失败，其他值：成功记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> SqlWheres = new List<SqlWhere>();
                // Builds the same equality-on-UUID condition as the one-id branch of the list
                // overload, without needing a list.
                SqlWhere pks = iDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, aIndex);
                SqlWheres.Add(pks);
                string[] cvs = new string[] { aValueColumn };
                DbCommand comm = iDal.GetUpdateCommand(aConn, SqlWheres, cvs);
                iDal.SetParameter(comm, aValueColumn, aValue);
                return iDal.ExecuteNonQuery(comm);
            }
            catch (Exception exp)
            {
                App.Logging.LogContext.GetLogger().Print.Error(exp);
                return -1;
            }
        }

        /// <summary>
        /// 根据主键查找数据
        /// </summary>
        /// <param name="aConn">数据库连接（可为null，自动获取连接）</param>
        /// <param name="aUUID">当前行主键</param>
        /// <param name="aColumns">查询指定列，null或空：表示全部列，否则表示指定列</param>
        /// <returns>返回单个数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorGoodsCardSubChain GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> SqlWheres = new List<SqlWhere>();
                SqlWhere pks = iDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, aUUID);
                SqlWheres.Add(pks);
                List<MSeniorGoodsCardSubChain> rut = new List<MSeniorGoodsCardSubChain>();
                // No sorting or grouping is needed for a primary-key lookup, so both are passed as
                // null.
                DbCommand comm = iDal.GetSelectCommand(aConn, SqlWheres, null, null, aColumns);
                using (DbDataReader reader = iDal.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MSeniorGoodsCardSubChain model = new MSeniorGoodsCardSubChain();
                            ReaderToModel(reader, model, aColumns);
                            rut.Add(model);
                            // Stops after the first row, so at most one model is mapped even if
                            // several rows share the UUID.
                            break;
                        }
                    }
                }
                // Null means no matching row. The catch block also returns null, so a missing row
                // and a failed query look the same to the caller.
                if (rut.Count == 0) return null;
                else return rut[0];
            }
            catch (Exception exp)
            {
                App.Logging.LogContext.GetLogger().Print.Error(exp);
                return null;
            }
        }

        /// <summary>
        /// 查询记录数
        /// </summary>
        /// <param name="aConn">数据库连接（可为null，自动获取连接）</param>
        /// <param name="aWheres">指定查询where条件</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The count is read as the COUNT(*) column of a single-value query.
                DbCommand comm = iDal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn { ColumnName = "COUNT(*)" });
                // ExecuteScalar reads the first column of the first row, here the COUNT(*) value,
                // and MyConvert turns it into an int.
                return MyConvert.ToInt(iDal.ExecuteScalar(comm));
            }
            catch (Exception exp)
            {
                App.Logging.LogContext.GetLogger().Print.Error(exp);
                // A failure returns 0, which cannot be told apart from a query that matched no
                // rows.
                return 0;
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="aConn">数据库连接（可为null，自动获取连接）</param>
        /// <param name="aWheres">指定查询where条件</param>
        /// <param name="aSorts">指定查询sort条件</param>
        /// <param name="aGroups">指定分组查询</param>
        /// <param name="aColumns">指定查询Columns，null或空：表示全部字段，否则表示指定字段</param>
        /// <returns>返回集合</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorGoodsCardSubChain> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // The list starts empty, so a query with no matches returns an empty list rather
                // than null.
                List<MSeniorGoodsCardSubChain> rut = new List<MSeniorGoodsCardSubChain>();
                DbCommand comm = iDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = iDal.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        // Reads every row; the aColumns array is passed on to ReaderToModel for
                        // each row.
                        while (reader.Read())
                        {
                            MSeniorGoodsCardSubChain model = new MSeniorGoodsCardSubChain();
                            ReaderToModel(reader, model, aColumns);
                            rut.Add(model);
                        }
                    }
                }
                return rut;
            }
            catch (Exception exp)
            {
                App.Logging.LogContext.GetLogger().Print.Error(exp);
                // Null here marks a failure, while an empty list marks a successful query with no
                // matches, so callers can tell the two apart.
                return null;
            }
        }

        /// <summary>
        /// 查询数据（根据过滤条件返回一个单列一行数据）
        /// </summary>
        /// <param name="aConn">数据库连接（可为null，自动获取连接）</param>
        /// <param name="aWheres">指定查询where条件（可为null）</param>
        /// <param name="aSorts">指定查询sort条件（可为null）</param>
        /// <param name="aGroups">指定分组查询条件（可为null）</param>
        /// <param name="aColumns">指定查询Columns</param>
        /// <returns>返回单个数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand comm = iDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // Returns the raw first value from ExecuteScalar without converting it. Null is
                // also returned when an exception is caught.
                return iDal.ExecuteScalar(comm);
            }
            catch (Exception exp)
            {
                App.Logging.LogContext.GetLogger().Print.Error(exp);
                return null;
            }
        }

        /// <summary>
        /// Runs a select built from the given lists and hands the open reader to the callback. The
        /// using block disposes the reader as soon as Invoke returns, so the callback must finish
        /// all reading inside that call. The callback is skipped when no reader is returned.
        /// Exceptions thrown by the callback are caught and logged too, and with no return value
        /// the caller cannot detect a failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand comm = iDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = iDal.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (Exception exp)
            {
                App.Logging.LogContext.GetLogger().Print.Error(exp);
            }
        }

        /// <summary>
        /// Executes a command the caller has already built, with no condition or column handling.
        /// The reader is disposed after the callback returns, and errors are logged without
        /// reaching the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (DbDataReader reader = iDal.ExecuteReader(_Comm))
                {
                    if (reader != null)
                    {
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (Exception exp)
            {
                App.Logging.LogContext.GetLogger().Print.Error(exp);
            }
        }
    }
}
