/*
 * Static methods that insert, replace, update, delete, count and read MSeniorAtlas rows over a
 * DbConnection the caller supplies, all going through one data-access interface taken from a
 * factory. Write methods get a command from the interface and run it once. List variants build the
 * command once, then bind each item's values into it and run it again, adding up the affected-row
 * counts. Read methods build a select from where, sort, group and column lists and copy each
 * reader row into a new model with ReaderToModel. Every method catches any exception, logs it and
 * returns a sentinel value, so callers must check the return value rather than catch.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.DalInterface;
using Pro.Common;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAtlas
    {
        /// <summary>
        /// Static field set once when the class is first used; every method below builds and runs
        /// its commands through this one instance.
        /// </summary>
        private static ISeniorAtlas _Interface = Editor.BLL.Factory.DalFactory.EditorDB.SeniorAtlas;
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aList"></param>
        /// <returns>插入记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MSeniorAtlas> aList)
        {
            try
            {
                int aAffectNum = 0;
                // The insert command is built once outside the loop, and each item only rebinds
                // its parameters. For example, three items that each insert one row return 3; an
                // empty list runs nothing and returns 0.
                DbCommand _Comm = _Interface.GetInsertCommand(aConn);
                foreach (var aItem in aList)
                {
                    // Binding must come before each execute so the command carries the current
                    // item's values rather than the previous item's.
                    _Interface.SetParameter(_Comm, aItem);
                    var result = _Interface.ExecuteNonQuery(_Comm);
                    aAffectNum += result;
                }
                // If an item fails partway through, the rows from earlier items have already been
                // executed, and the catch returns -1 instead of a partial count.
                return aAffectNum;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // -1 separates failure from a successful call that affected zero rows; a null
                // aList also ends here, because foreach throws on it.
                return -1;
            }
        }
        /// <summary>
        /// Replace
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aList"></param>
        /// <returns>替换记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MSeniorAtlas> aList)
        {
            try
            {
                int aAffectNum = 0;
                // Same build-once, bind-per-item pattern as Insert, using the replace command; an
                // empty list returns 0.
                DbCommand _Comm = _Interface.GetReplaceCommand(aConn);
                foreach (var aItem in aList)
                {
                    _Interface.SetParameter(_Comm, aItem);
                    var result = _Interface.ExecuteNonQuery(_Comm);
                    aAffectNum += result;
                }
                return aAffectNum;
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
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <returns>删除记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // A single execution over the conditions given; the result is the affected count
                // the interface reports, or -1 on any exception.
                var _Comm = _Interface.GetDeleteCommand(aConn, aWheres);
                return _Interface.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 修改多列多条规定的行
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres">条件</param>
        /// <param name="aValueList">值列表</param>
        /// <param name="aValueColumns">要修改的列</param>
        /// <returns>修改记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorAtlas> aValueList, params string[] aValueColumns)
        {
            try
            {
                int aAffectNum = 0;
                // The conditions and the set of columns are fixed when the command is built; each
                // item in aValueList supplies new values only for aValueColumns, and each run adds
                // to the total.
                DbCommand _Comm = _Interface.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (var aValue in aValueList)
                {
                    // Passing aValueColumns limits the binding to the columns named in the
                    // command, so the parameters match the SET list built above.
                    _Interface.SetParameter(_Comm, aValue, aValueColumns);
                    int result = _Interface.ExecuteNonQuery(_Comm);
                    aAffectNum += result;
                }
                return aAffectNum;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 修改一列多条规定的行
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres">条件</param>
        /// <param name="aValue">值</param>
        /// <param name="aValueColumn">需要修改的列</param>
        /// <returns>修改记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // A single-column update: the command is built for aValueColumn, that column's
                // parameter gets aValue, and the command runs once.
                var _Comm = _Interface.GetUpdateCommand(aConn, aWheres, aValueColumn);
                _Interface.SetParameter(_Comm, aValueColumn, aValue);
                return _Interface.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 利用UUID新一列
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aIndexs"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumn"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                List<SqlWhere> aWheres = new List<SqlWhere>();
                //构造条件
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // One id becomes an equality condition on UUID, for example [5] gives UUID
                    // equal to 5; two or more become a single contain condition, for example [5,
                    // 7] matches both ids.
                    if (aIndexs.Count == 1)
                    {
                        SqlWhere aSqlWhere = _Interface.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorAtlas.UUID), aIndexs[0]);
                        aWheres.Add(aSqlWhere);
                    }
                    else
                    {
                        SqlWhere aSqlWhere = _Interface.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAtlas.UUID), aIndexs);
                        aWheres.Add(aSqlWhere);
                    }
                }
                else
                {
                    // Returning here means no update command is built or run when there are no ids
                    // to filter on.
                    return 0;
                }
                var _Comm = _Interface.GetUpdateCommand(aConn, aWheres, aValueColumn);
                _Interface.SetParameter(_Comm, aValueColumn, aValue);
                return _Interface.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 利用唯一ID更新列[aValue==null]允许
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aIndex"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumn"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                // A single equality condition on UUID selects the row; aValue is bound as given,
                // with no null check.
                List<SqlWhere> aWheres = new List<SqlWhere>();
                //构造条件
                SqlWhere aSqlWhere = _Interface.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorAtlas.UUID), aIndex);
                aWheres.Add(aSqlWhere);
                var _Comm = _Interface.GetUpdateCommand(aConn, aWheres, aValueColumn);
                _Interface.SetParameter(_Comm, aValueColumn, aValue);
                return _Interface.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// by index
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aUUID"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorAtlas GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> aWheres = new List<SqlWhere>();
                //构造条件
                SqlWhere aSqlWhere = _Interface.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorAtlas.UUID), aUUID);
                aWheres.Add(aSqlWhere);
                List<MSeniorAtlas> aModels = new List<MSeniorAtlas>();
                // Sorts and groups are null, and the same aColumns go to both the select and
                // ReaderToModel, so the model fields that get filled match the selected columns.
                var _Comm = _Interface.GetSelectCommand(aConn, aWheres, null, null, aColumns);
                using (var aReader = _Interface.ExecuteReader(_Comm))
                {
                    if (aReader != null)
                    {
                        while (aReader.Read())
                        {
                            MSeniorAtlas aModel = new MSeniorAtlas();
                            ReaderToModel(aReader, aModel, aColumns);
                            aModels.Add(aModel);
                            // Only the first row is mapped; the loop stops even if more rows match
                            // the UUID.
                            break;
                        }
                    }
                }
                // Null here means no matching row, but the catch also returns null, so a caller
                // cannot tell a missing row from a failed query.
                if (aModels.Count == 0) return null;
                return aModels[0];
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 获取统计数
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The column name is a raw count expression with the alias cnt; the scalar result
                // is converted with MyConvert.ToInt.
                var _Comm = _Interface.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn { ColumnName = "count(*) cnt" });
                return MyConvert.ToInt(_Interface.ExecuteScalar(_Comm));
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Errors return 0, the same as a real count of zero, so a failed count looks like
                // an empty table.
                return 0;
            }
        }
        /// <summary>
        /// Runs the select with all the given clauses and maps every row. It returns an empty list
        /// when there are no rows or the reader is null, and null only on exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorAtlas> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorAtlas> aList = new List<MSeniorAtlas>();
                var _Comm = _Interface.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (var aReader = _Interface.ExecuteReader(_Comm))
                {
                    if (aReader != null)
                    {
                        while (aReader.Read())
                        {
                            MSeniorAtlas aModel = new MSeniorAtlas();
                            ReaderToModel(aReader, aModel, aColumns);
                            aList.Add(aModel);
                        }
                    }
                }
                return aList;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// Returns whatever the interface's ExecuteScalar yields for the built select, or null on
        /// exception, so a null result is ambiguous.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                var _Comm = _Interface.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                return _Interface.ExecuteScalar(_Comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// The callback gets the open reader and must do all its reading inside Invoke, because the
        /// using block disposes the reader once Invoke returns. Exceptions thrown inside the
        /// callback are caught and logged here as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                var _Comm = _Interface.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (var aReader = _Interface.ExecuteReader(_Comm))
                {
                    if (aReader != null)
                    {
                        // Invoke is skipped when the reader is null, so the callback may never
                        // run; the caller gets no sign of this.
                        aCallback.Invoke(aReader);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 直接通过Command取Reader
        /// </summary>
        /// <param name="_Comm"></param>
        /// <param name="aCallback"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // The caller supplies a fully prepared command; this method only runs it, passes
                // the reader to the callback, then disposes the reader.
                using (var aReader = _Interface.ExecuteReader(_Comm))
                {
                    if (aReader != null)
                    {
                        aCallback.Invoke(aReader);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from running the command or from the callback are logged and swallowed;
                // the method has no return value to report them.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
