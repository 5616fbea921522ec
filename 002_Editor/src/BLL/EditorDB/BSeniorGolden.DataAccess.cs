/*
 * Static data-access helpers for MSeniorGolden rows. Each method asks _SeniorGolden to build a
 * DbCommand on the given connection from SqlWhere, SqlSort, SqlGroup and column lists. It then
 * runs that command through the same object's ExecuteNonQuery, ExecuteReader or ExecuteScalar.
 * Reads either turn rows into MSeniorGolden models through ReaderToModel, or hand the open reader
 * to a caller's callback before it is disposed. Every method catches any exception, logs it
 * through App.Logging and returns a sentinel instead of throwing: -1 for writes, null for models,
 * lists and scalars, 0 for counts, and nothing for the reader methods.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Pro.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGolden
    {

        #region Method Delete
        /// <summary>
        /// 根据条件,删除指定数据
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件集合</param>
        /// <returns>执行结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            // The result is the affected-row count from ExecuteNonQuery, or -1 after a logged
            // exception, so callers must tell -1 apart from a delete that matched 0 rows.
            try
            {
                var lCommand = _SeniorGolden.GetDeleteCommand(aConn, aWheres);
                return _SeniorGolden.ExecuteNonQuery(lCommand);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        #endregion


        #region Method Update

        /// <summary>
        /// One update command is built for aWheres and aValueColumns, then re-parameterised and
        /// executed once per model, and the affected counts are summed; for example, three models
        /// that each touch one row give 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres,
            List<MSeniorGolden> aValueList, params string[] aValueColumns)
        {
            try
            {
                var result = 0;
                var command = _SeniorGolden.GetUpdateCommand(aConn, aWheres, aValueColumns);
                // An empty aValueList runs nothing and returns 0. If a later execution throws,
                // earlier executions are not undone here, so the method returns -1 although some
                // rows may already be changed.
                foreach (var value in aValueList)
                {
                    // SetParameter writes this model's values for the listed columns into the same
                    // command before each run, so the where clause stays fixed while only the
                    // values change.
                    _SeniorGolden.SetParameter(command, value, aValueColumns);
                    var rlt = _SeniorGolden.ExecuteNonQuery(command);
                    result += rlt;
                }

                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }


        /// <summary>
        /// Sets one column to aValue on every row matching aWheres; the one-element column array
        /// and the SetParameter call name the same column, so the placeholder and its value line
        /// up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                var lCommand = _SeniorGolden.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                _SeniorGolden.SetParameter(lCommand, aValueColumn, aValue);
                var rResult = _SeniorGolden.ExecuteNonQuery(lCommand);

                return rResult;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                var lWheres = new List<SqlWhere>();
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // A single index becomes an equality on UUID, so [5] gives UUID equal to 5;
                    // two or more, such as [5, 7, 9], become one containment condition over the
                    // whole list.
                    if (aIndexs.Count == 1)
                    {
                        var lWhere = _SeniorGolden.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.UUID, aIndexs[0]);
                        lWheres.Add(lWhere);
                    }
                    else
                    {
                        var lWhere = _SeniorGolden.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.UUID, aIndexs);
                        lWheres.Add(lWhere);
                    }
                }
                else
                {
                    // Returning 0 rather than -1 keeps an empty selection distinct from the
                    // logged-failure result.
                    return 0;
                }

                var lCommand = _SeniorGolden.GetUpdateCommand(aConn, lWheres, new string[] { aValueColumn });
                _SeniorGolden.SetParameter(lCommand, aValueColumn, aValue);
                var rResult = _SeniorGolden.ExecuteNonQuery(lCommand);

                return rResult;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }


        /// <summary>
        /// Same steps as the list overload with exactly one UUID, so the where clause is always an
        /// equality and never a containment condition.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                var lWheres = new List<SqlWhere>();
                var lWhere = _SeniorGolden.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.UUID, aIndex);
                lWheres.Add(lWhere);

                var lCommand = _SeniorGolden.GetUpdateCommand(aConn, lWheres, new string[] { aValueColumn });
                _SeniorGolden.SetParameter(lCommand, aValueColumn, aValue);
                var rResult = _SeniorGolden.ExecuteNonQuery(lCommand);

                return rResult;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }


        #endregion


        #region Method Select

        /// <summary>
        /// Only the columns in aColumns are read into the model by ReaderToModel. The result is
        /// null both when no row matches and when an exception was logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorGolden GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                var lWheres = new List<SqlWhere>();
                var lWhere = _SeniorGolden.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.UUID, aUUID);
                lWheres.Add(lWhere);

                var rlist = new List<MSeniorGolden>();
                var lCommand = _SeniorGolden.GetSelectCommand(aConn, lWheres, null, null, aColumns);
                using (var sr = _SeniorGolden.ExecuteReader(lCommand))
                {
                    // A null reader is treated the same as a result with no rows.
                    if (sr != null)
                        while (sr.Read())
                        {
                            var model = new MSeniorGolden();
                            ReaderToModel(sr, model, aColumns);
                            rlist.Add(model);
                            // The break stops after the first row, so if several rows share the
                            // UUID, only the first one the reader returns is mapped.
                            break;
                        }
                }

                if (rlist.Count != 0)
                    return rlist[0];
                else
                    return null;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// The scalar result is converted with MyConvert.ToInt; a failure returns 0, which cannot
        /// be told apart from a genuine zero result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The select asks for a single column whose name is the string returned by this
                // call, not any column named by the caller.
                var lColumns = new SqlColumn[] { new SqlColumn { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(188402) } };

                var lCommand = _SeniorGolden.GetSelectCommand(aConn, aWheres, null, null, lColumns);
                var rResult = MyConvert.ToInt(_SeniorGolden.ExecuteScalar(lCommand));

                return rResult;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return 0;
            }
        }


        /// <summary>
        /// Every row of the select is mapped into a new model. An empty result gives an empty list
        /// while a logged exception gives null, so callers need both checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorGolden> GetList(DbConnection aConn, List<SqlWhere> aWheres,
            List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                var rlist = new List<MSeniorGolden>();
                var lCommand = _SeniorGolden.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (var sr = _SeniorGolden.ExecuteReader(lCommand))
                {
                    if (sr != null)
                        while (sr.Read())
                        {
                            var model = new MSeniorGolden();
                            ReaderToModel(sr, model, aColumns);
                            rlist.Add(model);
                        }
                }

                return rlist;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// ExecuteScalar's value for the built select is returned unchanged, with no conversion;
        /// null is also what a logged exception produces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres,
            List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                var lCommand = _SeniorGolden.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                return _SeniorGolden.ExecuteScalar(lCommand);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// The reader is passed to aCallback while still open and is disposed by the using block as
        /// soon as the callback returns. The callback must therefore read everything it needs
        /// before returning and must not keep the reader. Exceptions thrown inside the callback are
        /// also caught and logged, and the caller gets no signal of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres,
            List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                var lCommand = _SeniorGolden.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (var sr = _SeniorGolden.ExecuteReader(lCommand))
                {
                    if (sr != null)
                        aCallback(sr);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }


        /// <summary>
        /// Runs a command the caller built instead of one from _SeniorGolden; reader lifetime, null
        /// handling and error logging are otherwise the same as in the overload above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (var sr = _SeniorGolden.ExecuteReader(_Comm))
                {
                    if (sr != null)
                        aCallback(sr);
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
