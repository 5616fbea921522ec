/*
 * Wraps the SeniorSubChain data layer, held in mData, with static insert, replace, delete, update
 * and select methods that each take an open DbConnection from the caller. Each method asks mData
 * to build a command, binds model values or a single value to it, runs it, and returns the
 * affected-row count or the read results. Writes over a list build one command and rebind its
 * parameters for each model, so the returned number is the sum of the per-row counts. Every method
 * catches all exceptions, logs them, and reports failure through a sentinel value (-1, 0 or null)
 * instead of throwing, so callers must check that value.
 */
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorSubChain
    {
    
        /// <summary>
        /// Every method in the class shares this one static data-access object, which is taken from
        /// the factory when the class is first used.
        /// </summary>
        private static ISeniorSubChain mData = Editor.BLL.Factory.DalFactory.EditorDB.SeniorSubChain;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MSeniorSubChain> aList)
        {
            try
            {
                // Holds the running total of affected rows. An empty list leaves it at 0 and runs
                // nothing, while a null list throws inside the try and returns -1.
                var __Result = 0;
                // The insert command is built once and reused, and SetParameter overwrites its
                // parameters for each model before it runs.
                var __Comm = mData.GetInsertCommand(aConn);
                foreach (var __Model in aList)
                {
                    mData.SetParameter(__Comm, __Model);
                    var __Val = mData.ExecuteNonQuery(__Comm);
                    // For example, three models that each insert one row give 1 + 1 + 1 = 3.
                    __Result += __Val;
                }
                return __Result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // -1 keeps a failure apart from a valid count of 0. This method does nothing to
                // undo rows that were written before the failing model.
                return -1;
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MSeniorSubChain> aList)
        {
            try
            {
                var __Result = 0;
                // Works like Insert but uses the replace command, so the result is again the sum
                // of the per-model counts.
                var __Comm = mData.GetReplaceCommand(aConn);
                foreach (var __Model in aList)
                {
                    mData.SetParameter(__Comm, __Model);
                    var __Val = mData.ExecuteNonQuery(__Comm);
                    __Result += __Val;
                }
                return __Result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {

            try
            {
                // All rows that match aWheres are removed by a single command, so the result is
                // that command's affected-row count.
                var __Comm = mData.GetDeleteCommand(aConn, aWheres);
                return mData.ExecuteNonQuery(__Comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorSubChain> aValueList, params string[] aValueColumns)
        {
            try
            {
                var __Result = 0;
                // The WHERE part comes from aWheres and the SET part only from aValueColumns. Both
                // are fixed once for the whole loop.
                var __Comm = mData.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (var __Model in aValueList)
                {
                    // Only the columns named in aValueColumns are bound from each model, so its
                    // other properties have no effect on the update.
                    mData.SetParameter(__Comm, __Model, aValueColumns);
                    var __Val = mData.ExecuteNonQuery(__Comm);
                    __Result += __Val;
                }
                return __Result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // Wraps the single column name in an array so it can reuse the same update-command
                // builder as the list overload.
                var __Comm = mData.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                // The column name serves as the key that ties aValue to the SET parameter of the
                // command built above.
                mData.SetParameter(__Comm, aValueColumn, aValue);
                return mData.ExecuteNonQuery(__Comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                // One ID uses an equality test, and two or more use a single contain test.
                var __Wheres = new List<SqlWhere>();
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    if (aIndexs.Count == 1)
                    {
                        var aWhere = mData.GetWhereEqual(ESqlConnectionSign.And, "UUID", aIndexs[0]);
                        __Wheres.Add(aWhere);
                    }
                    else
                    {
                        var aWhere = mData.GetWhereContain(ESqlConnectionSign.And, "UUID", aIndexs);
                        __Wheres.Add(aWhere);
                    }
                }
                else
                {
                    return 0;
                }

                // Runs only when at least one ID produced a where, so this never issues an update
                // without a UUID filter.
                var __Comm = mData.GetUpdateCommand(aConn, __Wheres, new string[] { aValueColumn });
                mData.SetParameter(__Comm, aValueColumn, aValue);
                return mData.ExecuteNonQuery(__Comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                var __Wheres = new List<SqlWhere>();
                // Matches exactly one UUID. The result is 0 when no row has that ID and -1 when
                // the call fails.
                var aWhere = mData.GetWhereEqual(ESqlConnectionSign.And, "UUID", aIndex);
                __Wheres.Add(aWhere);
                var __Comm = mData.GetUpdateCommand(aConn, __Wheres, new string[] { aValueColumn });
                mData.SetParameter(__Comm, aValueColumn, aValue);
                return mData.ExecuteNonQuery(__Comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }



        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorSubChain GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                var __Wheres = new List<SqlWhere>();
                // Builds an equality test on UUID, the same one the ID-based Update overloads use.
                var aWhere = mData.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUID);
                __Wheres.Add(aWhere);

                var Result = new List<MSeniorSubChain>();
                // Passes null for sorts and groups. aColumns limits the selected columns, and
                // ReaderToModel receives those same columns.
                var Comm = mData.GetSelectCommand(aConn, __Wheres, null, null, aColumns);
                using (var reader = mData.ExecuteReader(Comm))
                {
                    // A null reader is skipped, so the method returns null as if no row matched.
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            var __Model = new MSeniorSubChain();
                            ReaderToModel(reader, __Model, aColumns);
                            Result.Add(__Model);
                            // Stops after the first row, so any further matches are ignored.
                            break;
                        }
                    }
                }

                if (Result.Count > 0)
                {
                    return Result[0];
                }
                // Null means either that no row matched or, from the catch below, that the read
                // failed. Callers cannot tell these apart.
                return null;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // Count(*) is passed as the only selected column, so the command returns a single
                // count value.
                var Comm = mData.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn() { ColumnName = "Count(*)" });
                // The scalar is converted to int through MyConvert.ToInt rather than cast
                // directly.
                return Pro.Common.MyConvert.ToInt(mData.ExecuteScalar(Comm));
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Returns 0 on failure, which looks the same as a table with no matching rows.
                return 0;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorSubChain> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                var Result = new List<MSeniorSubChain>();
                var Comm = mData.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed when the loop ends, after every row has been copied into
                // a new model.
                using (var reader = mData.ExecuteReader(Comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            var __Model = new MSeniorSubChain();
                            ReaderToModel(reader, __Model, aColumns);
                            Result.Add(__Model);
                        }
                    }
                }
                // Returns an empty list when nothing matched. Null is returned only from the catch
                // below, so callers can tell a failure from no data.
                return Result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                var Comm = mData.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // Gives back whatever mData.ExecuteScalar returns for the select. Null can mean
                // either no value or a logged failure.
                return mData.ExecuteScalar(Comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                var Comm = mData.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (var reader = mData.ExecuteReader(Comm))
                {
                    if (reader != null)
                    {
                        // The callback gets the live reader and must finish with it before
                        // returning, because the using block disposes it right after.
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors thrown by the callback are also caught and logged here. The method
                // returns nothing, so a caller cannot tell that a failure happened.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // Runs a command the caller has already built. Only the reader is disposed here,
                // so the command stays the caller's to manage.
                using (var reader = mData.ExecuteReader(_Comm))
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

    }
}
