/*
 * Static data-access helpers for link records. Each helper takes an open connection and passes
 * command building, parameter binding and execution to one shared DAL object. Write methods build
 * a single command, then for list input rebind parameters per item and execute repeatedly, summing
 * the affected-row counts. Read methods build a select from where, sort, group and column lists,
 * and either map rows into MLinks through ReaderToModel or hand the reader to a callback. Every
 * public method catches exceptions and logs them; it then returns a sentinel value, or simply
 * returns for the void reader methods.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 标签表
    /// </summary>
    public partial class BLinks
    {
        /// <summary>
        /// Fetched once when the type initializes and shared by every call below, so all data
        /// access in this class goes through this single assignment.
        /// </summary>
        private static Editor.DalInterface.EditorDB.ILinks linkDal = Editor.BLL.Factory.DalFactory.EditorDB.Links;

        #region 新增、修改、删除方法
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="aConn">连接器</param>
        /// <param name="aList">待新增的数据</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MLinks> aList)
        {
            // Any exception, including one partway through the list, is logged and turns into -1.
            // Rows written before the failure are not undone by this method, so -1 does not mean
            // nothing was inserted.
            try
            {
                int count = 0;
                // The command is built once and reused, so every item goes through the same insert
                // statement and only its parameter values change per item.
                DbCommand _Comm = linkDal.GetInsertCommand(aConn);
                foreach (MLinks item in aList)
                {
                    linkDal.SetParameter(_Comm, item);
                    int sss = linkDal.ExecuteNonQuery(_Comm);
                    // Sums the affected rows: three items that each insert one row give 3. An
                    // empty list returns 0 without executing anything.
                    count += sss;
                }
                return count;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 新增或修改
        /// </summary>
        /// <param name="aConn">连接器</param>
        /// <param name="aList">待新增的数据</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MLinks> aList)
        {
            try
            {
                int count = 0;
                // Same loop as Insert but with the command from GetReplaceCommand, so the result
                // totals what each replace execution reports, and the same partial-write and -1
                // rules apply.
                DbCommand _Comm = linkDal.GetReplaceCommand(aConn);
                foreach (MLinks item in aList)
                {
                    linkDal.SetParameter(_Comm, item);
                    int sss = linkDal.ExecuteNonQuery(_Comm);
                    count += sss;
                }
                return count;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="aConn">连接器</param>
        /// <param name="aWheres">条件</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The conditions go straight into the command, and nothing here checks aWheres, so
                // what a null or empty list produces is decided entirely by GetDeleteCommand.
                DbCommand _Comm = linkDal.GetDeleteCommand(aConn, aWheres);
                return linkDal.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // -1 separates failure from 0, which means the delete ran and matched no rows.
                return -1;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="aConn">连接器</param>
        /// <param name="aValueList">待修改的数据</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MLinks> aValueList, params string[] aValueColumns)
        {
            try
            {
                int count = 0;
                // The where list and the value columns are fixed when the command is built. Every
                // item in aValueList therefore updates the same matching rows, and only the values
                // bound from each item differ between executions.
                DbCommand _Comm = linkDal.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (MLinks item in aValueList)
                {
                    // Binding is limited to aValueColumns, the same names used to build the
                    // command, so parameters line up with the SET part.
                    linkDal.SetParameter(_Comm, item, aValueColumns);
                    int ssss = linkDal.ExecuteNonQuery(_Comm);
                    count += ssss;
                }
                return count;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="aConn">连接器</param>
        /// <param name="aValue">待修改的数据</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                int count = 0;
                // Single-value form: one column, one value and one execution, so count only ever
                // holds that one result.
                DbCommand _Comm = linkDal.GetUpdateCommand(aConn, aWheres, aValueColumn);
                // Binds aValue by column name, so aValueColumn must be the same name passed to
                // GetUpdateCommand just above.
                linkDal.SetParameter(_Comm, aValueColumn, aValue);
                int ssss = linkDal.ExecuteNonQuery(_Comm);
                count += ssss;
                return count;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="aConn">连接器</param>
        /// <param name="aValue">待修改的数据</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> wheres = new List<SqlWhere>();
                // A null or empty aIndexs matches no rows, so nothing is updated.
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // One id builds an equality condition on UUID, and several build a containment
                    // condition. For example, [5] compares UUID to 5, while [5, 7, 9] matches any
                    // of the three.
                    if (aIndexs.Count == 1)
                    {
                        SqlWhere where = linkDal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, nameof(Domain.EditorDB.JW_Links.UUID), aIndexs[0]);
                        wheres.Add(where);
                    }
                    else
                    {
                        SqlWhere where = linkDal.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, nameof(Domain.EditorDB.JW_Links.UUID), aIndexs);
                        wheres.Add(where);
                    }
                }
                else
                {
                    // Returns before any command is built, so 0 here means no ids were given
                    // rather than that the update matched nothing.
                    return 0;
                }
                // Same build-then-bind order as the where-list overload, using the UUID condition
                // assembled above.
                DbCommand _Comm = linkDal.GetUpdateCommand(aConn, wheres, aValueColumn);
                linkDal.SetParameter(_Comm, aValueColumn, aValue);
                return linkDal.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="aConn">连接器</param>
        /// <param name="aValue">待修改的数据</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> wheres = new List<SqlWhere>();
                // Single-id form of the overload above, always using the equality condition.
                SqlWhere where = linkDal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, nameof(Domain.EditorDB.JW_Links.UUID), aIndex);
                wheres.Add(where);
                DbCommand _Comm = linkDal.GetUpdateCommand(aConn, wheres, aValueColumn);
                linkDal.SetParameter(_Comm, aValueColumn, aValue);
                return linkDal.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        #endregion 新增、修改、删除方法

        #region 查询方法

        /// <summary>
        /// 获得 根据UUID是
        /// </summary>
        /// <param name="aConn">连接器</param>
        /// <param name="aUUID">条件</param>
        /// <param name="aColumns">查询的列数据,如果不传则默认所有列数据</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MLinks GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                // UUID equality is the only condition. aColumns goes both to the select and to
                // ReaderToModel, so only the requested columns are read into the model.
                SqlWhere where = linkDal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, nameof(Domain.EditorDB.JW_Links.UUID), aUUID);
                _Wheres.Add(where);


                List<MLinks> _ModelList = new List<MLinks>();
                DbCommand _Comm = linkDal.GetSelectCommand(aConn, _Wheres, null, null, aColumns);
                using (DbDataReader dr = linkDal.ExecuteReader(_Comm))
                {
                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            MLinks _Model = new MLinks();
                            ReaderToModel(dr, _Model, aColumns);
                            _ModelList.Add(_Model);
                            // Stops after the first row, so if several rows shared a UUID only the
                            // first one the database returns is used.
                            break;
                        }
                    }
                }
                // No row and a caught exception both give null, so the return value cannot tell
                // "not found" apart from a failure.
                if (_ModelList.Count == 0)
                {
                    return null;
                }
                return _ModelList[0];
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 获得数据条数
        /// </summary>
        /// <param name="aConn">连接器</param>
        /// <param name="aWheres">条件</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // A count expression is passed as a column name, so the scalar result is the
                // number of matching rows whose UUID is not null.
                SqlColumn _Column = new SqlColumn() { ColumnName = "count(UUID)" };
                DbCommand _Comm = linkDal.GetSelectCommand(aConn, aWheres, null, null, _Column);
                object count = linkDal.ExecuteScalar(_Comm);
                return MyConvert.ToInt(count);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Errors return 0, the same as an empty match, unlike the write methods, which use
                // -1.
                return 0;
            }
        }
        /// <summary>
        /// 获得记录列表
        /// </summary>
        /// <param name="aConn">连接器</param>
        /// <param name="aWheres">条件</param>
        /// <param name="aSorts">排序规则</param>
        /// <param name="aGroups">群组规则</param>
        /// <param name="aColumns">查询的列数据,如果不传则默认所有列数据</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MLinks> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MLinks> _ModelList = new List<MLinks>();
                // Sorts and groups are forwarded unchanged. Null is accepted for both, as
                // GetByIndex and GetCount pass null here.
                DbCommand _Comm = linkDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader dr = linkDal.ExecuteReader(_Comm))
                {
                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            MLinks _Model = new MLinks();
                            ReaderToModel(dr, _Model, aColumns);
                            _ModelList.Add(_Model);
                        }
                    }
                }
                // No matching rows gives an empty list, and only a failure returns null, so
                // callers should check for both.
                return _ModelList;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得scalar
        /// </summary>
        /// <param name="aConn">连接器</param>
        /// <param name="aWheres">条件</param>
        /// <param name="aSorts">排序规则</param>
        /// <param name="aGroups">群组规则</param>
        /// <param name="aColumns">查询的列名,如果不传则默认所有列名</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = linkDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // Returns whatever linkDal.ExecuteScalar yields, with no conversion. Null also
                // comes back on any failure, so callers must cast and null-check.
                return linkDal.ExecuteScalar(_Comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 获得DataReader
        /// </summary>
        /// <param name="aConn">连接器</param>
        /// <param name="aWheres">条件</param>
        /// <param name="aSorts">排序规则</param>
        /// <param name="aGroups">群组规则</param>
        /// <param name="aCallback">获取数据列表的回调方法</param>
        /// <param name="aColumns">查询的列数据,如果不传则默认所有列数据</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = linkDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed as soon as the callback returns, so the callback must
                // finish all reading inside the call and must not keep the reader.
                using (DbDataReader dr = linkDal.ExecuteReader(_Comm))
                {
                    if (dr != null)
                    {
                        // An exception thrown by the callback is caught and logged below like a
                        // query failure, and the caller gets no signal either way. A null reader
                        // skips the callback silently.
                        aCallback(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获得DataReader
        /// </summary>
        /// <param name="_Comm">查询命令</param>
        /// <param name="aCallback">获取数据列表的回调方法</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // Runs a command the caller built elsewhere. Only the reader is disposed here, not
                // the command, and the same callback rules apply as in the overload above.
                using (DbDataReader dr = linkDal.ExecuteReader(_Comm))
                {
                    if (dr != null)
                    {
                        aCallback(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion 查询方法
    }
}
