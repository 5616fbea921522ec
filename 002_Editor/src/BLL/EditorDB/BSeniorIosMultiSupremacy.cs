/*
 * Static data-access helpers for MSeniorIosMultiSupremacy records. Each public method gets a
 * command from the shared _Dal object, fills its parameters, runs it on the caller's DbConnection,
 * and turns the result into a row count, a model list or a raw value. Write methods build one
 * command and reuse it for every model in the list, so the rows affected are summed across
 * executions. Read methods copy each row onto a new model through ReaderToModel, passing along the
 * requested columns. Every method catches any exception, logs it, and returns a sentinel (-1, 0 or
 * null) instead of throwing, so callers must check return values.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using Pro.Common;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosMultiSupremacy
    {
        /// <summary>
        /// Data-access object taken from the factory once, when the class is first used. Every
        /// method shares it, and the class keeps no other state, so this object builds and runs
        /// every command issued here.
        /// </summary>
        private static ISeniorIosMultiSupremacy _Dal = Editor.BLL.Factory.DalFactory.EditorDB.SeniorIosMultiSupremacy;
        /// <summary>
        /// Builds the insert command once, then for each model resets its parameters and runs it,
        /// so one DbCommand serves the whole list. The result is the sum of affected rows: three
        /// models that each insert one row return 3. An empty list returns 0 without running the
        /// command.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static int Insert(DbConnection aConn,List<MSeniorIosMultiSupremacy> aList)

        {
            try
            {

                int _Count = 0;
                DbCommand _Comm = _Dal.GetInsertCommand(aConn);
                foreach (MSeniorIosMultiSupremacy _Model in aList)
                {
                    // Runs before each execution so the command carries this model's values rather
                    // than those of the previous model.
                    _Dal.SetParameter(_Comm, _Model);
                    int _Rows = _Dal.ExecuteNonQuery(_Comm);
                    _Count += _Rows;
                }
                return _Count;

            }
            catch (System.Exception Ex)
            {
                // Any failure is logged and gives -1. Rows already written for earlier models are
                // not rolled back here, so a caller that needs all-or-nothing behaviour must run
                // this inside its own transaction.
                App.Logging.LogContext.GetLogger().Print.Error(Ex);
                return -1;
            }
        }

        /// <summary>
        /// replace 插入或替换一定会将数据插入，除非插入的数据和原本数据完全相同
        /// </summary>
        /// <param name="aList">插入的集合</param>
        /// <returns>受影响的行数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static int Replace(DbConnection aConn,List<MSeniorIosMultiSupremacy> aList)

        {
            try
            {

                int _Count = 0;
                // Same loop as Insert, but with the replace command. The summed count tells how
                // many rows were written, and -1 means some model failed partway through.
                DbCommand _Comm = _Dal.GetReplaceCommand(aConn);
                foreach (MSeniorIosMultiSupremacy _Model in aList)
                {
                    _Dal.SetParameter(_Comm, _Model);
                    int _Rows = _Dal.ExecuteNonQuery(_Comm);
                    _Count += _Rows;
                }
                return _Count;

            }
            catch (System.Exception Ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(Ex);
                return -1;
            }
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="aWheres">条件集, 不能为空或null, 否则会出错</param>
        /// <returns>受影响的行数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)

        {
            try
            {
                // The whole deletion is one statement, so the result is the number of rows the
                // conditions matched, or -1 after a logged error.
                DbCommand _Comm = _Dal.GetDeleteCommand(aConn, aWheres);
                return _Dal.ExecuteNonQuery(_Comm);
            }
            catch (System.Exception Ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(Ex);
                return -1;
            }
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="aWheres">条件集, 为空或null时表示无条件操作</param>
        /// <param name="aValueList">值集, 不能为空或null, 否则会出错</param>
        /// <returns>更新数量</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorIosMultiSupremacy> aValueList, params string[] aValueColumns)

        {
            try
            {

                int _Count = 0;
                // The command is built for the listed columns only. SetParameter then fills just
                // those columns from each model, so the model's other fields are ignored. Counts
                // from each execution are added, so a row touched by more than one execution is
                // counted again.
                DbCommand _Comm = _Dal.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (MSeniorIosMultiSupremacy _Model in aValueList)
                {
                    _Dal.SetParameter(_Comm, _Model, aValueColumns);
                    int _Rows = _Dal.ExecuteNonQuery(_Comm);
                    _Count += _Rows;
                }
                return _Count;

            }
            catch (System.Exception Ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(Ex);
                return -1;
            }
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="aWheres">条件集, 为空或null时表示无条件操作</param>
        /// <param name="aValue">值</param>
        /// <param name="aValueColumn">值字段名</param>
        /// <returns>更新数量</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)

        {
            try
            {
                // Wraps the single column in a one-element array so the shared GetUpdateCommand
                // can be reused. It then binds aValue by column name instead of reading it from a
                // model.
                DbCommand _Comm = _Dal.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                _Dal.SetParameter(_Comm, aValueColumn, aValue);
                return _Dal.ExecuteNonQuery(_Comm);
            }
            catch (System.Exception Ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(Ex);
                return -1;
            }
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="aIndexs">序号集, 为空或null时表示无条件操作</param>
        /// <param name="aValue">值</param>
        /// <param name="aValueColumn">值字段名</param>
        /// <returns>更新数量</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)

        {
            try
            {
                // A null or empty aIndexs updates no rows and returns 0.
                List<SqlWhere> aWheres = new List<SqlWhere>();
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    if (aIndexs.Count == 1)
                    {
                        // A single index uses an equality condition on the column named by
                        // EncodedStrings key 42344. The other index-based methods use the same
                        // key, so they all filter on the same column.
                        SqlWhere _Where = _Dal.GetWhereEqual(ESqlConnectionSign.And, EncodedStrings.Instance.Decode(42344), aIndexs[0]);
                        aWheres.Add(_Where);

                    }
                    else
                    {
                        // Several indexes become one contains condition over the whole list, so
                        // one statement updates them all. For example, indexes 5, 9 and 12 give
                        // one execution rather than three.
                        SqlWhere _Where = _Dal.GetWhereContain(ESqlConnectionSign.And, EncodedStrings.Instance.Decode(42344), aIndexs);
                        aWheres.Add(_Where);

                    }

                }
                else
                {
                    return 0;
                }
                DbCommand _Comm = _Dal.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                _Dal.SetParameter(_Comm, aValueColumn, aValue);
                return _Dal.ExecuteNonQuery(_Comm);
            }
            catch (System.Exception Ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(Ex);
                return -1;
            }
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="aIndex">序号</param>
        /// <param name="aValue">值</param>
        /// <param name="aValueColumn">值字段名</param>
        /// <returns>更新数量</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)

        {
            try
            {
                List<SqlWhere> aWheres = new List<SqlWhere>();
                // The single-index form of the list overload. It always builds an equality
                // condition and has no early return, so any index value, including 0, is sent to
                // the database.
                SqlWhere _Where = _Dal.GetWhereEqual(ESqlConnectionSign.And, EncodedStrings.Instance.Decode(42344), aIndex);
                aWheres.Add(_Where);
                DbCommand _Comm = _Dal.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                _Dal.SetParameter(_Comm, aValueColumn, aValue);
                return _Dal.ExecuteNonQuery(_Comm);
            }
            catch (System.Exception Ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(Ex);
                return -1;
            }
        }

        /// <summary>
        /// 通过序号获取数据
        /// </summary>
        /// <param name="aUUID">序号</param>
        /// <param name="aColumns">查询的字段, 为空或null时查询所有字段</param>
        /// <returns>数据实体</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static MSeniorIosMultiSupremacy GetByIndex(DbConnection aConn, Int64 aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> aWheres = new List<SqlWhere>();
                SqlWhere _Where = _Dal.GetWhereEqual(ESqlConnectionSign.And, EncodedStrings.Instance.Decode(42344), aUUID);
                aWheres.Add(_Where);
                List<MSeniorIosMultiSupremacy> ModelList = new List<MSeniorIosMultiSupremacy>();
                // Null sorts and groups mean the query has no ordering or grouping. aColumns goes
                // both to the query and to ReaderToModel, so the model is filled only from the
                // selected columns.
                DbCommand _Comm = _Dal.GetSelectCommand(aConn, aWheres, null, null, aColumns);
                using (DbDataReader _Read = _Dal.ExecuteReader(_Comm))
                {
                    if (_Read != null)
                    {
                        while (_Read.Read())
                        {
                            MSeniorIosMultiSupremacy _Model = new MSeniorIosMultiSupremacy();
                            ReaderToModel(_Read, _Model, aColumns);
                            ModelList.Add(_Model);
                            // Stops after the first row, so if several rows share the index, only
                            // the first one the reader returns is used.
                            break;
                        }
                    }
                }
                if (ModelList.Count == 0)
                {
                    // Null here means no row matched. An exception also returns null, so a caller
                    // sees the two cases the same way.
                    return null;
                }
                return ModelList[0];
            }
            catch (System.Exception Ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(Ex);
                return null;
            }
        }

        /// <summary>
        /// 获取数据库数量
        /// </summary>
        /// <param name="aWheres">默认全部</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)

        {
            try
            {
                // Selects one column named by EncodedStrings key 188402, and ExecuteScalar reads
                // its value from the first row. Null sorts and groups leave the statement
                // unordered and ungrouped.
                DbCommand _Comm = _Dal.GetSelectCommand(aConn, aWheres, null, null,
                    new SqlColumn() { ColumnName = EncodedStrings.Instance.Decode(188402) });
                // MyConvert.ToInt turns the scalar into an int. A failure returns 0, which a
                // caller cannot tell apart from a query that matched nothing.
                return Pro.Common.MyConvert.ToInt(_Dal.ExecuteScalar(_Comm));

            }
            catch (System.Exception Ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(Ex);
                return 0;
            }
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="aWheres">默认全部</param>
        /// <param name="aSorts">默认不排序</param>
        /// <param name="aGroups">默认不分组</param>
        /// <param name="aColumns">默认查询所有</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static List<MSeniorIosMultiSupremacy> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)

        {
            try
            {
                // The list exists before the query runs, so no matching rows or a null reader give
                // an empty list, while an exception gives null.
                List<MSeniorIosMultiSupremacy> ModelList = new List<MSeniorIosMultiSupremacy>();
                DbCommand _Comm = _Dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader _Read = _Dal.ExecuteReader(_Comm))
                {
                    if (_Read != null)
                    {
                        while (_Read.Read())
                        {
                            MSeniorIosMultiSupremacy _Model = new MSeniorIosMultiSupremacy();
                            // aColumns is forwarded so each model is filled only from the fields
                            // that were actually selected.
                            ReaderToModel(_Read, _Model, aColumns);
                            ModelList.Add(_Model);
                        }
                    }
                }
                return ModelList;
            }
            catch (System.Exception Ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(Ex);
                return null;
            }
        }
        
        /// <summary>
        /// 获取单个值, 用于判断时使用
        /// </summary>
        /// <param name="aWheres">默认全部</param>
        /// <param name="aSorts">默认不排序</param>
        /// <param name="aGroups">默认不分组</param>
        /// <param name="aColumns">默认查询第一个字段的第一行数据</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)

        {
            try
            {
                DbCommand _Comm = _Dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // Returns whatever ExecuteScalar yields for the first column of the first row,
                // with no conversion. Errors also give null, so null can mean either no value or a
                // failure.
                return _Dal.ExecuteScalar(_Comm);
            }
            catch (System.Exception Ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(Ex);
                return null;
            }
        }
        /// <summary>
        /// 获取数据读取器
        /// </summary>
        /// <param name="aWheres">默认全部</param>
        /// <param name="aSorts">默认不排序</param>
        /// <param name="aGroups">默认不分组</param>
        /// <param name="aCallback">回调函数, 该函数内部启用事务才有意义</param>
        /// <param name="aColumns">默认查询所有</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)

        {
            try
            {
                DbCommand _Comm = _Dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed when this block ends. aCallback must therefore do all its
                // reading inside Invoke and must not keep the reader for later.
                using (DbDataReader _Read = _Dal.ExecuteReader(_Comm))
                {
                    if (_Read != null)
                    {
                        // Exceptions thrown inside the callback are caught below and only logged,
                        // so the caller gets no signal that processing stopped early.
                        aCallback.Invoke(_Read);
                    }
                }
            }
            catch (System.Exception Ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(Ex);
            }
        }
        /// <summary>
        /// Works like the overload above, but runs a command the caller has already built, so the
        /// caller controls the SQL and its parameters. The reader is still disposed here once the
        /// callback returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)

        {
            try
            {
                using (DbDataReader _Read = _Dal.ExecuteReader(_Comm))
                {
                    if (_Read != null)
                    {
                        aCallback.Invoke(_Read);
                    }
                }
            }
            catch (System.Exception Ex)
            {
                // Errors are only logged; this method has no return value, so failures stay
                // invisible to the caller.
                App.Logging.LogContext.GetLogger().Print.Error(Ex);
            }
        }
    }
}
