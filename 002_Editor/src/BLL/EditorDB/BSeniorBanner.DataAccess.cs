/*
 * Static data-access methods for the senior banner table, built on the shared ddataaccess helper:
 * each method builds a DbCommand from SqlWhere, SqlSort, SqlGroup and SqlColumn descriptions, runs
 * it on the caller's open connection, and either returns a result or hands a reader to a callback.
 * The three Update overloads differ only in how they form the WHERE clause: caller-supplied
 * conditions, a list of UUIDs, or a single UUID. No method lets an exception escape; each logs it
 * and returns a sentinel (-1, null or 0), so callers must check the return value rather than
 * catch.
 */
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorBanner
    {
        #region 更新数据方法
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="aConn">打开的数据库连接对象</param>
        /// <param name="aWheres">条件</param>
        /// <param name="aValue">要更新的值</param>
        /// <param name="aValueColumn">要更新的字段名</param>
        /// <returns>操作影响行数（-1：出现异常）</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            // Any failure while building or running the command is logged and turned into -1,
            // which callers can tell apart from 0 rows affected.
            try
            {
                // Only aValueColumn is named as the column to set, so one call changes exactly one
                // field on every row matching aWheres.
                DbCommand comm = ddataaccess.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                // The value is bound under the column name after the command is built, so this
                // name has to match the one passed to GetUpdateCommand in the line above.
                ddataaccess.SetParameter(comm, aValueColumn, aValue);
                // The result is the affected-row count reported by the database; 0 means no row
                // matched.
                return ddataaccess.ExecuteNonQuery(comm);
            }
            catch (Exception er)
            {
                App.Logging.LogContext.GetLogger().Print.Error(er);
                return -1;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="aConn">打开的数据库连接对象</param>
        /// <param name="aIndexs">主键ID</param>
        /// <param name="aValue">要更新的值</param>
        /// <param name="aValueColumn">要更新的字段名</param>
        /// <returns>操作影响行数（-1：出现异常）</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                List<SqlWhere> wheres = new List<SqlWhere>();
                // The UUID count picks the condition shape: with [5] the WHERE is an equality on
                // UUID 5, and with [5, 7] it is a single containment condition over both IDs.
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    if (aIndexs.Count == 1)
                    {
                        SqlWhere where = (SqlWhere)ddataaccess.GetWhereEqual(ESqlConnectionSign.And, "UUID", aIndexs[0]);
                        wheres.Add((SqlWhere)where);
                    }
                    else
                    {
                        SqlWhere where = (SqlWhere)ddataaccess.GetWhereContain(ESqlConnectionSign.And, "UUID", aIndexs);
                        wheres.Add((SqlWhere)where);
                    }
                }
                else
                {
                    // Returning before any command is built means no SQL is ever sent for an empty
                    // list, and the caller sees the same 0 as a no-match update.
                    return 0;
                }

                DbCommand comm = ddataaccess.GetUpdateCommand(aConn, wheres, new string[] { aValueColumn });
                ddataaccess.SetParameter(comm, aValueColumn, aValue);
                return ddataaccess.ExecuteNonQuery(comm);
            }
            catch (Exception er)
            {
                App.Logging.LogContext.GetLogger().Print.Error(er);
                return -1;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="aConn">打开的数据库连接对象</param>
        /// <param name="aIndex">主键ID</param>
        /// <param name="aValue">要更新的值</param>
        /// <param name="aValueColumn">要更新的字段名</param>
        /// <returns>操作影响行数（-1：出现异常）</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> wheres = new List<SqlWhere>();
                // The same equality condition as the single-element case of the list overload,
                // built straight from one UUID.
                SqlWhere where = (SqlWhere)ddataaccess.GetWhereEqual(ESqlConnectionSign.And, "UUID", aIndex);
                wheres.Add((SqlWhere)where);

                DbCommand comm = ddataaccess.GetUpdateCommand(aConn, wheres, new string[] { aValueColumn });
                ddataaccess.SetParameter(comm, aValueColumn, aValue);
                return ddataaccess.ExecuteNonQuery(comm);
            }
            catch (Exception er)
            {
                App.Logging.LogContext.GetLogger().Print.Error(er);
                return -1;
            }
        }
        #endregion

        #region 获取数据方法
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="aConn">打开的数据库连接对象</param>
        /// <param name="aUUID">主键ID</param>
        /// <param name="aColumns">要查询的字段（注：没有赋值的情况下获取所有字段）</param>
        /// <returns>DATA营销横幅数据表对象（null：没有获取到数据或出现异常）</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorBanner GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                // The lookup is always by UUID equality; extra columns in aColumns narrow what is
                // read, not which row is matched.
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere where = (SqlWhere)ddataaccess.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUID);
                wheres.Add((SqlWhere)where);
                List<MSeniorBanner> models = new List<MSeniorBanner>();
                // Null sorts and groups are passed, so if several rows shared a UUID, which one
                // comes first depends on the database.
                DbCommand comm = ddataaccess.GetSelectCommand(aConn, wheres, null, null, aColumns);
                using (DbDataReader reader = ddataaccess.ExecuteReader(comm))
                {
                    // A null reader is treated like an empty result, so the method falls through
                    // to returning null.
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MSeniorBanner model = new MSeniorBanner();
                            ReaderToModel(reader, model, aColumns);
                            models.Add(model);
                            // The loop stops after the first row, so at most one model is mapped
                            // and later rows are never read.
                            break;
                        }
                    }
                }

                // Both "no matching row" and a null reader end here with null, the same value
                // returned after an exception.
                if (models.Count == 0)
                {
                    return null;
                }
                return models[0];
            }
            catch (Exception er)
            {
                App.Logging.LogContext.GetLogger().Print.Error(er);
                return null;
            }
        }

        /// <summary>
        /// 获取记录数
        /// </summary>
        /// <param name="aConn">打开的数据库连接对象</param>
        /// <param name="aWheres">条件</param>
        /// <returns>记录数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The query selects the literal expression count(*) as its only column, so the
                // scalar result is the number of rows matching aWheres.
                DbCommand comm = ddataaccess.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn() { ColumnName = "count(*)" });
                // The scalar comes back as an object and is converted to int here.
                return Pro.Common.MyConvert.ToInt(ddataaccess.ExecuteScalar(comm));
            }
            catch (Exception er)
            {
                App.Logging.LogContext.GetLogger().Print.Error(er);
                // On failure the method returns 0, which cannot be told apart from a real count of
                // zero.
                return 0;
            }
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="aConn">打开的数据库连接对象</param>
        /// <param name="aWheres">条件</param>
        /// <param name="aSorts">排序（注：可为null）</param>
        /// <param name="aGroups">分组（注：可为null）</param>
        /// <param name="aColumns">要查询的字段（注：没有赋值的情况下获取所有字段）</param>
        /// <returns>DATA营销横幅数据表对象集合（null：没有获取到数据或出现异常）</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorBanner> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // The list is created before the query runs, so when no row matches the method
                // returns an empty list rather than null.
                List<MSeniorBanner> models = new List<MSeniorBanner>();
                DbCommand comm = ddataaccess.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = ddataaccess.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MSeniorBanner model = new MSeniorBanner();
                            ReaderToModel(reader, model, aColumns);
                            models.Add(model);
                        }
                    }
                }
                // Each row becomes a new MSeniorBanner filled by ReaderToModel with only the
                // requested columns, in the order the reader yields them.
                return models;
            }
            catch (Exception er)
            {
                App.Logging.LogContext.GetLogger().Print.Error(er);
                // Null here signals an exception; an empty result was already returned above as an
                // empty list.
                return null;
            }
        }

        /// <summary>
        /// 获取标量数据
        /// </summary>
        /// <param name="aConn">打开的数据库连接对象</param>
        /// <param name="aWheres">条件</param>
        /// <param name="aSorts">排序（注：可为null）</param>
        /// <param name="aGroups">分组（注：可为null）</param>
        /// <param name="aColumns">要查询的字段（注：没有赋值的情况下获取所有字段）</param>
        /// <returns>数据值结果集</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // Whatever the columns, sorts and groups produce, ExecuteScalar keeps only the
                // first column of the first row.
                DbCommand comm = ddataaccess.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                return ddataaccess.ExecuteScalar(comm);
            }
            catch (Exception er)
            {
                App.Logging.LogContext.GetLogger().Print.Error(er);
                // Null is returned both after an exception and when ExecuteScalar itself yields
                // null, so callers cannot tell the two apart.
                return null;
            }
        }

        /// <summary>
        /// 获取数据读取集
        /// </summary>
        /// <param name="aConn">打开的数据库连接对象</param>
        /// <param name="aWheres">条件</param>
        /// <param name="aSorts">排序（注：可为null）</param>
        /// <param name="aGroups">分组（注：可为null）</param>
        /// <param name="aCallback">回调方法</param>
        /// <param name="aColumns">要查询的字段（注：没有赋值的情况下获取所有字段）</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                // Unlike GetList, no model mapping happens here; the caller's callback reads the
                // raw rows itself.
                DbCommand comm = ddataaccess.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = ddataaccess.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        // The reader is disposed as soon as the callback returns, so the callback
                        // must read everything it needs before returning and must not keep the
                        // reader.
                        aCallback(reader);
                    }
                }
            }
            catch (Exception er)
            {
                App.Logging.LogContext.GetLogger().Print.Error(er);
                // Exceptions thrown inside the callback are also caught and logged here, so the
                // caller gets no signal that reading stopped early.
                return;
            }
        }

        /// <summary>
        /// 获取数据读取集
        /// </summary>
        /// <param name="_Comm">SQL脚本对象</param>
        /// <param name="aCallback">回调方法</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // The caller builds and owns the command; only the reader created from it is
                // disposed at the end of this block.
                using (DbDataReader reader = ddataaccess.ExecuteReader(_Comm))
                {
                    if (reader != null)
                    {
                        // As in the overload above, the callback runs while the reader is open and
                        // is skipped entirely when ExecuteReader returns null.
                        aCallback(reader);
                    }
                }
            }
            catch (Exception er)
            {
                App.Logging.LogContext.GetLogger().Print.Error(er);
                return;
            }
        }
        #endregion
    }
}
