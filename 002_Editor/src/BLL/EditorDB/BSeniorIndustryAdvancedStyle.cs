/*
 * Static methods that insert, replace, delete, update and query MSeniorIndustryAdvancedStyle
 * records through one shared DAO taken from DalFactory. Each method asks the DAO to build a
 * DbCommand on the connection the caller passes in, binds values, executes it and returns the
 * outcome. Every method catches all exceptions, logs them and returns a fixed fallback instead of
 * throwing: -1 for writes, null for single rows, lists and scalars, 0 for counts, and nothing for
 * the reader methods. Read methods map each row into a new model through ReaderToModel, passing
 * along the requested columns.
 */
using Editor.DalInterface.EditorDB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System.Data.Common;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIndustryAdvancedStyle
    {
        #region 属性

        /// <summary>
        /// Every method in the class routes command building, parameter binding and execution
        /// through this one DAO, created when the type is first used.
        /// </summary>
        static ISeniorIndustryAdvancedStyle iBaseXDao = Editor.BLL.Factory.DalFactory.EditorDB.SeniorIndustryAdvancedStyle;

        #endregion

        #region 方法 增加记录
        /// <summary>
        /// 增加
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MSeniorIndustryAdvancedStyle> aList)
        {
            try
            {
                // Running total of affected rows. For example, three items that each insert one
                // row return 3. An empty list returns 0 without running the command.
                int number = 0;
                // The command is built once and reused for each item. SetParameter overwrites its
                // parameter values before each execution.
                DbCommand comm = iBaseXDao.GetInsertCommand(aConn);
                foreach (MSeniorIndustryAdvancedStyle item in aList)
                {
                    iBaseXDao.SetParameter(comm, item);
                    int count = iBaseXDao.ExecuteNonQuery(comm);
                    number += count;
                }
                return number;
            }
            catch (Exception ex)
            {
                // Any failure, including one partway through the list, returns -1. The count of
                // rows already written before the exception is discarded.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        #endregion

        #region 方法 替换
        /// <summary>
        /// 替换
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MSeniorIndustryAdvancedStyle> aList)
        {
            try
            {
                int number = 0;
                // Same loop as Insert, but it uses the DAO's replace command. The return value is
                // still the sum of affected rows over all items.
                DbCommand comm = iBaseXDao.GetReplaceCommand(aConn);
                foreach (MSeniorIndustryAdvancedStyle item in aList)
                {
                    iBaseXDao.SetParameter(comm, item);
                    int count = iBaseXDao.ExecuteNonQuery(comm);
                    number += count;
                }
                return number;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        #endregion

        #region 方法 删除记录
        /// <summary>
        /// 删除记录
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The conditions go to the DAO unchanged and the command runs once. The result is
                // the number of affected rows, or -1 on error.
                DbCommand comm = iBaseXDao.GetDeleteCommand(aConn, aWheres);
                return iBaseXDao.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        #endregion

        #region 方法 更新记录
        /// <summary>
        /// 更新记录
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorIndustryAdvancedStyle> aValueList, params string[] aValueColumns)
        {
            try
            {
                int number = 0;
                // The command's SET part covers only aValueColumns. The conditions are fixed when
                // the command is built and are shared by every execution in the loop.
                DbCommand comm = iBaseXDao.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (MSeniorIndustryAdvancedStyle item in aValueList)
                {
                    // Only the columns named in aValueColumns are bound from each item. The
                    // affected-row counts of all executions are added into number.
                    iBaseXDao.SetParameter(comm, item, aValueColumns);
                    int count = iBaseXDao.ExecuteNonQuery(comm);
                    number += count;
                }
                return number;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, Object aValue,string aValueColumn)
        {
            try
            {
                // Single-column form: the command sets one column, and SetParameter binds aValue
                // to the parameter for that column name.
                DbCommand comm = iBaseXDao.GetUpdateCommand(aConn, aWheres, aValueColumn);
                iBaseXDao.SetParameter(comm, aValueColumn, aValue);
                return iBaseXDao.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, Object aValue, string aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                List<SqlWhere> wheres = new List<SqlWhere>();
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // A single index uses an equality condition on UUID. Several use a contain
                    // condition. For example, [5] gives UUID equal to 5, while [5, 7] gives one
                    // contain condition over both values.
                    if (aIndexs.Count == 1)
                    {
                        SqlWhere where = iBaseXDao.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorIndustryAdvancedStyle.UUID), aIndexs[0]);
                        wheres.Add(where);
                    }
                    else
                    {
                        SqlWhere where = iBaseXDao.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIndustryAdvancedStyle.UUID), aIndexs);
                        wheres.Add(where);
                    }
                }
                else
                {
                    // Returning here means an update with an empty condition list is never built
                    // or executed.
                    return 0;
                }
                DbCommand comm = iBaseXDao.GetUpdateCommand(aConn, wheres, aValueColumn);
                iBaseXDao.SetParameter(comm, aValueColumn, aValue);
                return iBaseXDao.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, Object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> wheres = new List<SqlWhere>();
                // Targets exactly one record by UUID. This is the same equality condition the list
                // overload builds for a one-element list.
                SqlWhere where = iBaseXDao.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorIndustryAdvancedStyle.UUID), aIndex);
                wheres.Add(where);
                DbCommand comm = iBaseXDao.GetUpdateCommand(aConn, wheres, aValueColumn);
                iBaseXDao.SetParameter(comm, aValueColumn, aValue);
                return iBaseXDao.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        #endregion

        #region 方法 获取记录
        /// <summary>
        /// 获取产业数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorIndustryAdvancedStyle GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> wheres = new List<SqlWhere>();
                // The lookup key is the UUID column, compared for equality with aUUID.
                SqlWhere where = iBaseXDao.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorIndustryAdvancedStyle.UUID), aUUID);
                wheres.Add(where);
                List<MSeniorIndustryAdvancedStyle> list = new List<MSeniorIndustryAdvancedStyle>();
                // Sorting and grouping are not used. aColumns limits the selected columns, and the
                // same array tells ReaderToModel which fields to fill.
                DbCommand comm = iBaseXDao.GetSelectCommand(aConn, wheres, null, null, aColumns);
                using (var reader = iBaseXDao.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MSeniorIndustryAdvancedStyle model = new MSeniorIndustryAdvancedStyle();
                            ReaderToModel(reader, model, aColumns);
                            list.Add(model);
                            // The break stops after the first row, so at most one model is built
                            // even if several rows match.
                            break;
                        }
                    }
                }
                if (list.Count > 0)
                {
                    return list[0];
                }
                // A missing row and a null reader both return null. Since the catch block also
                // returns null, callers cannot tell "not found" apart from an error.
                return null;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取总行数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The row count is selected, and the scalar result is converted to int.
                List<SqlColumn> columns = new List<SqlColumn>()
                {
                    new SqlColumn(){ ColumnName = "COUNT(*)"}
                };
                // Because the only selected column is COUNT(*), the scalar result is the number of
                // rows that match aWheres.
                DbCommand comm = iBaseXDao.GetSelectCommand(aConn, aWheres, null, null, columns.ToArray());
                Object value = iBaseXDao.ExecuteScalar(comm);
                return MyConvert.ToInt(value);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // A failure returns 0, the same value as no matching rows.
                return 0;
            }
        }

        /// <summary>
        /// 获取产业数据集合
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorIndustryAdvancedStyle> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorIndustryAdvancedStyle> list = new List<MSeniorIndustryAdvancedStyle>();
                // Conditions, sorts, groups and columns are all passed to the DAO unchanged to
                // build the query.
                DbCommand comm = iBaseXDao.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (var reader = iBaseXDao.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MSeniorIndustryAdvancedStyle model = new MSeniorIndustryAdvancedStyle();
                            // Each row becomes a new model. Only the fields for aColumns are
                            // mapped.
                            ReaderToModel(reader, model, aColumns);
                            list.Add(model);
                        }
                    }
                }
                // No matching rows, or a null reader, gives an empty list. Only an exception gives
                // null (see the catch below).
                return list;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取标量值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand comm = iBaseXDao.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The DAO's scalar result is returned as is, with no conversion. The caller must
                // cast or convert it.
                return iBaseXDao.ExecuteScalar(comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        
        /// <summary>
        /// 获取数据读取器
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand comm = iBaseXDao.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed when this block ends. The callback must finish reading
                // before Invoke returns and must not keep the reader.
                using (var reader = iBaseXDao.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        // The callback gets the open reader and decides itself how to read rows.
                        // It is skipped when the DAO returns a null reader.
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside the callback are also caught and logged here. The
                // caller gets no return value that shows a failure.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Overload for a command the caller has already built. Only execution, callback invocation
        /// and reader disposal happen here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // The caller's command is executed as given. The reader is disposed after the
                // callback, just as in the overload above.
                using (var reader = iBaseXDao.ExecuteReader(_Comm))
                {
                    if (reader != null)
                    {
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

    }
}
