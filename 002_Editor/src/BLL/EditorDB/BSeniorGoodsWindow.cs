/*
 * Static data-access front end for MSeniorGoodsWindow rows. Each public method asks the shared
 * iDal object for a DbCommand on the caller's connection, binds parameters, runs it, and turns the
 * outcome into a count, model, list, scalar or reader callback. Rows are chosen either by SqlWhere
 * lists passed through unchanged or by long values matched against the UUID column. No method
 * opens, closes or owns the connection, and none lets an exception escape. Every exception is
 * logged and replaced by a sentinel: -1 for writes, null for model, list and scalar reads, 0 for
 * counts, and nothing at all for the reader callbacks.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsWindow
    {
        /// <summary>
        /// Resolved once when the class is first used and then shared by every call. All SQL
        /// building, parameter binding and execution in this class goes through it.
        /// </summary>
        private static ISeniorGoodsWindow iDal = Editor.BLL.Factory.DalFactory.EditorDB.SeniorGoodsWindow;
        /// <summary>
        /// 执行插入数据（导入时使用）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MSeniorGoodsWindow> aList)
        {
            try
            {
                // An empty list still builds the command but executes nothing and returns 0. A
                // null list throws in the foreach and ends in the catch, returning -1.
                int result = 0;

                // The insert command is built once and reused. For each model, SetParameter binds
                // that model's values onto the same command before it runs, so three models return
                // the sum of three affected-row counts, e.g. 1 + 1 + 1 = 3.
                DbCommand Comm = iDal.GetInsertCommand(aConn);

                foreach (MSeniorGoodsWindow aModel in aList)
                {
                    iDal.SetParameter(Comm, aModel);

                    // Each execution's count is added as returned, so a model whose statement
                    // affects nothing contributes 0 without stopping the loop.
                    int count = iDal.ExecuteNonQuery(Comm);

                    result += count;
                }

                return result;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);

                // A failure part way through the list discards the running total and returns -1.
                // Callers cannot tell how many models were already executed before the error.
                return -1;
            }
        }
        /// <summary>
        /// 执行替换数据（导入时使用）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MSeniorGoodsWindow> aList)
        {
            try
            {
                int result = 0;

                // Same loop and totals as Insert, except that every model is bound onto and
                // executed by the command from GetReplaceCommand.
                DbCommand Comm = iDal.GetReplaceCommand(aConn);

                foreach (MSeniorGoodsWindow aModel in aList)
                {
                    iDal.SetParameter(Comm, aModel);

                    int count = iDal.ExecuteNonQuery(Comm);

                    result += count;
                }

                return result;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);

                return -1;
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres)
        {
            try
            {
                // The conditions go straight to the DAL, and one execution removes every row they
                // match. The affected count is returned as is, 0 when nothing matched.
                DbCommand Comm = iDal.GetDeleteCommand(aConn, aWheres);

                return iDal.ExecuteNonQuery(Comm);
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);

                return -1;
            }
        }
        /// <summary>
        /// 执行更新操作
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, List<MSeniorGoodsWindow> aValueList, params string[] aValueColumns)
        {
            try
            {
                int result = 0;

                // Built once with both the conditions and the columns to set. The same column
                // names are given to SetParameter for each value, so only those properties of each
                // model are bound before its execution.
                DbCommand Comm = iDal.GetUpdateCommand(aConn, aWheres, aValueColumns);

                foreach (MSeniorGoodsWindow aValue in aValueList)
                {
                    iDal.SetParameter(Comm, aValue, aValueColumns);

                    int count = iDal.ExecuteNonQuery(Comm);

                    result += count;
                }

                return result;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);

                return -1;
            }
        }
        /// <summary>
        /// 执行更新操作（调用方确定使用的是总部数据库连接）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // Single-column form: the column name drives both the SET clause and the parameter
                // that receives aValue, so both calls must get the same name.
                DbCommand Comm = iDal.GetUpdateCommand(aConn, aWheres, aValueColumn);

                iDal.SetParameter(Comm, aValueColumn, aValue);

                return iDal.ExecuteNonQuery(Comm);
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);

                return -1;
            }
        }
        /// <summary>
        /// 修改指定列（通过索引查询）确定使用的是总部数据库连接
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                List<Editor.Domain.SQL.Model.SqlWhere> SelectWheres = new List<Editor.Domain.SQL.Model.SqlWhere>();

                #region "索引查询"
                // Indexes are matched against the UUID column.
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    if (aIndexs.Count == 1)
                    {
                        // A single index uses equality, e.g. [42] gives a UUID = 42 condition
                        // through GetWhereEqual.
                        Editor.Domain.SQL.Model.SqlWhere SelectWhere = iDal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", aIndexs[0]);

                        SelectWheres.Add(SelectWhere);
                    }
                    else
                    {
                        // Two or more indexes become one GetWhereContain condition, e.g. [42, 43]
                        // covers both rows in a single statement rather than one update per index.
                        Editor.Domain.SQL.Model.SqlWhere SelectWhere = iDal.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", aIndexs);

                        SelectWheres.Add(SelectWhere);
                    }
                }
                else
                {
                    // Returns before any command is built, so an empty selection reports 0 rather
                    // than -1 and no statement reaches the database.
                    return 0;
                }
                #endregion

                DbCommand Comm = iDal.GetUpdateCommand(aConn, SelectWheres, aValueColumn);

                iDal.SetParameter(Comm, aValueColumn, aValue);

                return iDal.ExecuteNonQuery(Comm);
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);

                return -1;
            }
        }
        /// <summary>
        /// 修改指定列（通过索引查询）确定使用的是总部数据库连接
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<Editor.Domain.SQL.Model.SqlWhere> SelectWheres = new List<Editor.Domain.SQL.Model.SqlWhere>();

                #region "索引查询"
                // Equivalent to the list overload given exactly one index. The count is 0 or 1
                // unless several rows share the UUID.
                Editor.Domain.SQL.Model.SqlWhere SelectWhere = iDal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", aIndex);

                SelectWheres.Add(SelectWhere);
                #endregion

                DbCommand Comm = iDal.GetUpdateCommand(aConn, SelectWheres, aValueColumn);

                iDal.SetParameter(Comm, aValueColumn, aValue);

                return iDal.ExecuteNonQuery(Comm);
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);

                return -1;
            }
        }
        /// <summary>
        /// 通过索引返回模型
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorGoodsWindow GetByIndex(DbConnection aConn, long aUUID, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                List<Editor.Domain.SQL.Model.SqlWhere> SelectWheres = new List<Editor.Domain.SQL.Model.SqlWhere>();

                #region "索引查询"
                Editor.Domain.SQL.Model.SqlWhere SelectWhere = iDal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", aUUID);

                SelectWheres.Add(SelectWhere);
                #endregion

                List<MSeniorGoodsWindow> Models = new List<MSeniorGoodsWindow>();

                // Null sort and group lists are passed. aColumns limits the selected columns and
                // is later handed to ReaderToModel, so only those fields are filled on the model.
                DbCommand Comm = iDal.GetSelectCommand(aConn, SelectWheres, null, null, aColumns);

                using (DbDataReader DataReader = iDal.ExecuteReader(Comm))
                {
                    // A null reader from the DAL is treated as no rows.
                    if (DataReader != null)
                    {
                        while (DataReader.Read())
                        {
                            MSeniorGoodsWindow aModel = new MSeniorGoodsWindow();
                            ReaderToModel(DataReader, aModel, aColumns);
                            Models.Add(aModel);

                            // Stops after the first row, so if several rows share the UUID only
                            // the first one the reader yields is returned.
                            break;
                        }
                    }
                }

                if (Models.Count > 0)
                {
                    return Models[0];
                }

                // Null here means no matching row, and the catch below also returns null, so the
                // caller sees both cases the same way.
                return null;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);

                return null;
            }
        }
        /// <summary>
        /// 获取数量
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres)
        {
            try
            {
                // The select is built with a single pseudo-column whose name is the text COUNT(*),
                // so the scalar is the number of rows matching aWheres. MyConvert.ToInt turns that
                // value into an int.
                DbCommand Comm = iDal.GetSelectCommand(aConn, aWheres, null, null, new Editor.Domain.SQL.Model.SqlColumn() { ColumnName = "COUNT(*)" });

                return MyConvert.ToInt(iDal.ExecuteScalar(Comm));
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);

                // A failure also yields 0, the same value as no matching rows.
                return 0;
            }
        }
        /// <summary>
        /// 获取数据列表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorGoodsWindow> GetList(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorGoodsWindow> Models = new List<MSeniorGoodsWindow>();

                DbCommand Comm = iDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);

                using (DbDataReader DataReader = iDal.ExecuteReader(Comm))
                {
                    if (DataReader != null)
                    {
                        // Every row is mapped into a new model, with ReaderToModel copying only
                        // the columns listed in aColumns.
                        while (DataReader.Read())
                        {
                            MSeniorGoodsWindow aModel = new MSeniorGoodsWindow();
                            ReaderToModel(DataReader, aModel, aColumns);
                            Models.Add(aModel);
                        }
                    }
                }

                // With no matching rows this is an empty list, while a failure returns null, so
                // callers must test for null before iterating.
                return Models;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);

                return null;
            }
        }
        /// <summary>
        /// Builds the same select as GetList but returns whatever the DAL's ExecuteScalar gives
        /// instead of mapping rows. A failure is logged and returns null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                DbCommand Comm = iDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);

                return iDal.ExecuteScalar(Comm);
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);

                return null;
            }
        }
        /// <summary>
        /// Hands the open reader to the caller instead of models. The reader is disposed as soon as
        /// the callback returns, so the callback must finish reading inside Invoke and must not
        /// keep the reader. Exceptions thrown by the callback are caught and logged here too, and
        /// the caller gets no signal of them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                DbCommand Comm = iDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);

                using (DbDataReader DataReader = iDal.ExecuteReader(Comm))
                {
                    if (DataReader != null)
                    {
                        // Not called at all when the DAL returns no reader, so the callback cannot
                        // assume it will run.
                        aCallback.Invoke(DataReader);
                    }
                }
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// Overload for a command the caller already built. The command is executed as given, with
        /// the same reader disposal and logging-only error handling as the overload above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (DbDataReader DataReader = iDal.ExecuteReader(_Comm))
                {
                    if (DataReader != null)
                    {
                        aCallback.Invoke(DataReader);
                    }
                }
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
