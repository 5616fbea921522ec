/*
 * Static query helpers that read MAndroid rows through Dal. Each method builds a SELECT with
 * Dal.GetSelectCommand from the caller's where, sort, group and column lists, runs it, and either
 * maps rows with ReaderToModel, returns a raw value, or hands the open reader to a callback. Every
 * method catches any exception, logs it, and returns a fallback (null, 0 or nothing), so callers
 * must treat these values as possible failures. The caller owns the connection; readers are
 * disposed before each method returns.
 */
#region using

using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.DalInterface.EditorDB;

#endregion

namespace Editor.BLL.EditorDB
{
    
    public partial class BAndroid
    {
        #region 查询一行数据

        /// <summary>
        /// 查询一行数据 
        /// </summary>
        /// <param name="aConn">连接</param>
		/// <param name="aUUID">设备唯一码</param>
        /// <param name="aColumns">查询的列，如果为空，则表示查询值为0或空或NULL字段</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MAndroid GetByIndex(DbConnection aConn, long aUUID,  params SqlColumn[] aColumns)
        {
            try
            {
                // The UUID equality is the only condition, so it is built with
                // ESqlConnectionSign.None, meaning it is not joined to an earlier condition.
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere _W = Dal.GetWhereEqual(ESqlConnectionSign.None, nameof(MAndroid.UUID), aUUID);
                _Wheres.Add(_W);
                
                List<MAndroid> _AList = new List<MAndroid>();
                // The same aColumns go to the command and to ReaderToModel, so mapping only fills
                // the columns that were selected.
                DbCommand _Comm = Dal.GetSelectCommand(aConn, _Wheres, null, null, aColumns);
                using (DbDataReader _DR = Dal.ExecuteReader(_Comm))
                {
                    // A null reader is treated as an empty result rather than an error.
                    if (_DR != null)
                    {
                        while (_DR.Read())
                        {
                            MAndroid _WV = new MAndroid();
                            ReaderToModel(_DR, _WV, aColumns);
                            _AList.Add(_WV);
                            // Reading stops after the first row, so if several rows share the
                            // UUID, only the first one returned is kept.
                            break;
                        }
                    }
                }
                if (_AList.Count > 0)
                {
                    return _AList[0];
                }
                // Null here means no matching row, but the catch below also returns null, so a
                // null result alone does not show which case occurred.
                return null;
            }
            catch (Exception _Ex)
            {
                // Any failure, such as a bad connection or a mapping error, is logged and reported
                // as null.
                App.Logging.LogContext.GetLogger().Print.Error(_Ex);
                return null;
            }
        }

        #endregion

        #region 查询数量

        /// <summary>
        /// 查询数量
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aWheres">查询条件集合</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The select list is the single expression Count(*), passed as a column name, with
                // no sorting or grouping, so the scalar result is the number of rows that match
                // aWheres.
                DbCommand _Comm = Dal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn(){ ColumnName = "Count(*)"});
                return MyConvert.ToInt(Dal.ExecuteScalar(_Comm));
            }
            catch (Exception _Ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(_Ex);
                // A failed count returns 0, the same value as a query that matched nothing.
                return 0;
            }
        }

        #endregion

        #region 查询数据集合

        /// <summary>
        /// 查询数据集合
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aWheres">查询条件集合</param>
        /// <param name="aSorts">排序条件集合</param>
        /// <param name="aGroups">分组集合</param>
        /// <param name="aColumns">查询的列，如果为空，则表示查询值为0或空或NULL字段</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MAndroid> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts,
                                                    List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MAndroid> _AList = new List<MAndroid>();

                DbCommand _Comm = Dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader _DR = Dal.ExecuteReader(_Comm))
                {
                    if (_DR != null)
                    {
                        // Every row becomes a new MAndroid, and the rows are kept in reader order,
                        // so aSorts decides the order of the list.
                        while (_DR.Read())
                        {
                            MAndroid _WV = new MAndroid();
                            ReaderToModel(_DR, _WV, aColumns);
                            _AList.Add(_WV);
                        }
                    }
                }
                // No matching rows gives an empty list. Only an exception gives null, so a null
                // check separates errors from empty results.
                return _AList;
            }
            catch (Exception _Ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(_Ex);
                return null;
            }
        }

        #endregion

        #region 查询一个值

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aWheres">查询条件集合</param>
        /// <param name="aSorts">排序条件集合</param>
        /// <param name="aGroups">分组集合</param>
        /// <param name="aColumns">查询的列，如果为空，则表示查询值为0或空或NULL字段</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts,
                                              List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = Dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The value is returned unconverted. On error the result is null, which callers
                // cannot tell apart from a database null.
                return Dal.ExecuteScalar(_Comm);
            }
            catch (Exception _Ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(_Ex);
                return null;
            }
        }

        #endregion

        #region 查询回调

        /// <summary>
        /// 查询回调
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aWheres">查询条件集合</param>
        /// <param name="aSorts">排序条件集合</param>
        /// <param name="aGroups">分组集合</param>
        /// <param name="aCallback">读取回调函数</param>
        /// <param name="aColumns">查询的列，如果为空，则表示查询值为0或空或NULL字段</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts,
                                         List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = Dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader _DR = Dal.ExecuteReader(_Comm))
                {
                    if (_DR != null)
                    {
                        // The callback gets the open reader and must finish all reading before it
                        // returns, because the using block disposes the reader right after.
                        aCallback(_DR);
                    }
                }
            }
            catch (Exception _Ex)
            {
                // Exceptions thrown inside the callback are also caught here and only logged, so
                // the caller gets no signal of failure.
                App.Logging.LogContext.GetLogger().Print.Error(_Ex);
            }
        }

        #endregion

        #region 查询回调

        /// <summary>
        /// 查询回调
        /// </summary>
        /// <param name="_Comm">自定义Comm</param>
        /// <param name="aCallback">读取回调函数</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // The caller builds the command, so its SQL and parameters are used as given; this
                // overload only executes it, passes the reader on, and disposes the reader.
                using (DbDataReader _DR = Dal.ExecuteReader(_Comm))
                {
                    if (_DR != null)
                    {
                        aCallback(_DR);
                    }
                }
            }
            catch (Exception _Ex)
            {
                // As in the other overload, errors from executing the command or from the callback
                // are logged and not rethrown.
                App.Logging.LogContext.GetLogger().Print.Error(_Ex);
            }
        }

        #endregion

    }
}
