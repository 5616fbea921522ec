/*
 * Wraps a single data-access object in static methods that write and read MSeniorTagText rows on a
 * connection supplied by the caller. Each method asks that object for a command, binds values to
 * it, runs it and either returns the affected-row count or maps reader rows into models through
 * ReaderToModel. Exceptions are logged and never rethrown. Writes signal failure with -1,
 * GetByIndex, GetList and GetScalar with null, and GetCount with 0. The connection is neither
 * opened nor closed here, so its state is the caller's responsibility.
 */
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorTagText
    {
        /// <summary>
        /// Shared by every method in the class. It is taken from DalFactory once, when the type is
        /// initialised, so all commands, parameter binding and execution go through this one
        /// instance.
        /// </summary>
        private static Editor.DalInterface.EditorDB.ISeniorTagText seniorTagTextDal = Editor.BLL.Factory.DalFactory.EditorDB.SeniorTagText;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MSeniorTagText> aList)
        {
            try
            {
                // Running total of rows affected across all models. An empty list skips the loop
                // and returns 0.
                int retCount = 0;
                // One insert command is built up front and reused. Each pass of the loop only
                // rebinds its parameters, so the order matters: SetParameter must run before every
                // ExecuteNonQuery.
                var aCommand = seniorTagTextDal.GetInsertCommand(aConn);
                foreach (var aModel in aList)
                {
                    seniorTagTextDal.SetParameter(aCommand, aModel);
                    int tempCount = seniorTagTextDal.ExecuteNonQuery(aCommand);
                    retCount += tempCount;
                }
                return retCount;
            }
            catch (Exception ex)
            {
                // A failure on any model returns -1, which drops the count of rows already
                // executed in earlier passes. Those statements have already run on the connection,
                // and nothing here rolls them back.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MSeniorTagText> aList)
        {
            try
            {
                int retCount = 0;
                // Same shape as Insert: one command from GetReplaceCommand, rebound and executed
                // once per model, with the counts summed.
                var aCommand = seniorTagTextDal.GetReplaceCommand(aConn);

                foreach (var aModel in aList)
                {
                    seniorTagTextDal.SetParameter(aCommand, aModel);
                    int tempCount = seniorTagTextDal.ExecuteNonQuery(aCommand);

                    retCount += tempCount;
                }

                return retCount;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // Only the where list limits which rows are deleted. The command is built from
                // aWheres as passed, so the caller decides what an empty or null list means by
                // what it passes.
                var resultCommand = seniorTagTextDal.GetDeleteCommand(aConn, aWheres);
                return seniorTagTextDal.ExecuteNonQuery(resultCommand);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorTagText> aValueList, params string[] aValueColumns)
        {
            try
            {
                int retCount = 0;
                // The set clause is built only from aValueColumns, and the same names are passed
                // to SetParameter below. Each model therefore supplies values for those columns
                // alone, and every model is applied under the same where list.
                var aCommand = seniorTagTextDal.GetUpdateCommand(aConn, aWheres, aValueColumns);

                foreach (var aModel in aValueList)
                {
                    seniorTagTextDal.SetParameter(aCommand, aModel, aValueColumns);
                    int tempCount = seniorTagTextDal.ExecuteNonQuery(aCommand);

                    retCount += tempCount;
                }

                return retCount;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Like the other writes, -1 replaces any partial total once an exception is
                // thrown.
                return -1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // Updates one column to one value for every row matching aWheres, in a single
                // execution.
                var aCommand = seniorTagTextDal.GetUpdateCommand(aConn, aWheres, aValueColumn);
                seniorTagTextDal.SetParameter(aCommand, aValueColumn, aValue);

                return seniorTagTextDal.ExecuteNonQuery(aCommand);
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
                List<SqlWhere> aWheres = new List<SqlWhere>();
                // The where clause is chosen by list size. For example, [7] becomes an equality
                // test UUID = 7, while [7, 9] becomes one containment test on UUID over both
                // values.
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    if (aIndexs.Count == 1)
                    {
                        SqlWhere aWhere = seniorTagTextDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorTagText.UUID), aIndexs[0]);
                        aWheres.Add(aWhere);
                    }
                    else
                    {
                        SqlWhere aWhere = seniorTagTextDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorTagText.UUID), aIndexs);
                        aWheres.Add(aWhere);
                    }
                }
                else
                {
                    return 0;
                }
                // From here on the method is the same as the single-value overload that takes a
                // where list.
                var aCommand = seniorTagTextDal.GetUpdateCommand(aConn, aWheres, aValueColumn);
                seniorTagTextDal.SetParameter(aCommand, aValueColumn, aValue);

                return seniorTagTextDal.ExecuteNonQuery(aCommand);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> aWheres = new List<SqlWhere>();
                // Targets exactly one UUID with an equality test, so at most the rows carrying
                // that UUID are changed.
                SqlWhere aWhere = seniorTagTextDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorTagText.UUID), aIndex);
                aWheres.Add(aWhere);

                var aCommand = seniorTagTextDal.GetUpdateCommand(aConn, aWheres, aValueColumn);
                seniorTagTextDal.SetParameter(aCommand, aValueColumn, aValue);

                return seniorTagTextDal.ExecuteNonQuery(aCommand);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorTagText GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> aWheres = new List<SqlWhere>();
                // The filter is an equality test on UUID, so at most one matching row is expected.
                SqlWhere aWhere = seniorTagTextDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorTagText.UUID), aUUID);
                aWheres.Add(aWhere);

                List<MSeniorTagText> retList = new List<MSeniorTagText>();
                // Passing null for sorts and groups leaves both out. aColumns controls which
                // columns are selected and which fields ReaderToModel fills, so any field not
                // requested keeps its default value.
                var aCommand = seniorTagTextDal.GetSelectCommand(aConn, aWheres, null, null, aColumns);
                using (var aReader = seniorTagTextDal.ExecuteReader(aCommand))
                {
                    // A null reader is treated like an empty result, and the method returns null.
                    if (aReader != null)
                    {
                        while (aReader.Read())
                        {
                            MSeniorTagText aModel = new MSeniorTagText();
                            ReaderToModel(aReader, aModel, aColumns);

                            retList.Add(aModel);
                            // The loop stops after the first row, so if several rows match, only
                            // the first one the database returns is used.
                            break;
                        }
                    }
                }

                // Null means either no row matched or an exception was logged in the catch below,
                // and the caller cannot tell these apart.
                if (retList.Count == 0)
                {
                    return null;
                }

                return retList[0];
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // COUNT(*) is passed as a column name, so the select produces one value, which
                // ExecuteScalar returns.
                var aCommand = seniorTagTextDal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn() { ColumnName = "COUNT(*)" });
                var aValue = seniorTagTextDal.ExecuteScalar(aCommand);

                return MyConvert.ToInt(aValue);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // A failure also returns 0, the same as a real count of zero.
                return 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorTagText> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // No matching rows gives an empty list. Null is returned only from the catch, so
                // callers can tell "nothing found" apart from "query failed".
                List<MSeniorTagText> retModelList = new List<MSeniorTagText>();
                var aCommand = seniorTagTextDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (var aReader = seniorTagTextDal.ExecuteReader(aCommand))
                {
                    if (aReader != null)
                    {
                        while (aReader.Read())
                        {
                            MSeniorTagText aModel = new MSeniorTagText();
                            // Every row is mapped with the same aColumns, which keeps the models
                            // consistent with the columns that were selected.
                            ReaderToModel(aReader, aModel, aColumns);

                            retModelList.Add(aModel);
                        }
                    }
                }

                return retModelList;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                var aCommand = seniorTagTextDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The result is returned without conversion. Callers must cast it themselves, and
                // null may mean an exception was logged.
                var aValue = seniorTagTextDal.ExecuteScalar(aCommand);

                return aValue;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                // Lets the caller read the rows directly instead of having them mapped into
                // models.
                var aCommand = seniorTagTextDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (var aReader = seniorTagTextDal.ExecuteReader(aCommand))
                {
                    if (aReader != null)
                    {
                        // The callback runs inside the using block, so the reader is disposed as
                        // soon as the callback returns and must not be kept. Exceptions thrown by
                        // the callback are caught and logged below, never passed back to the
                        // caller.
                        aCallback(aReader);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Runs a command the caller has already built, skipping the where, sort and group builder,
        /// and then follows the same reader and callback rules as the overload above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (var aReader = seniorTagTextDal.ExecuteReader(_Comm))
                {
                    if (aReader != null)
                    {
                        // The callback is not invoked when ExecuteReader gives null, and the
                        // caller receives no signal of that case or of any exception.
                        aCallback(aReader);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
