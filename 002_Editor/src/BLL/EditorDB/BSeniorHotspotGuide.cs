/*
 * Reads and writes senior hotspot guide rows through one shared data-layer object, which builds,
 * binds and runs every command. Write methods build one command, rebind it for each item and add
 * up the affected-row counts. Read methods build a select from where, sort, group and column lists
 * and turn each reader row into a model through ReaderToModel. Every method catches any exception,
 * logs it and returns a fixed value instead: -1 for writes, 0 for counts, and null for models,
 * lists and scalars.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHotspotGuide
    {
        /// <summary>
        /// Static, so it is fetched from the factory once, when the type is first used, and every
        /// call in this class shares it.
        /// </summary>
        static ISeniorHotspotGuide IDB = Editor.BLL.Factory.DalFactory.EditorDB.SeniorHotspotGuide;

        #region 数据库方法
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MSeniorHotspotGuide> aList)
        {
            try
            {
                int RowAffect = 0;
                // One command serves the whole list, and only its parameter values change per
                // item. An empty list returns 0 without running anything, while a null list throws
                // inside the try and yields -1.
                DbCommand comm = IDB.GetInsertCommand(aConn);
                foreach (MSeniorHotspotGuide Item in aList)
                {
                    // The cast turns the model into the data-layer row type that SetParameter
                    // binds to the command's placeholders.
                    IDB.SetParameter(comm, (JW_SeniorHotspotGuide)Item);
                    var rev = IDB.ExecuteNonQuery(comm);
                    // Three items that each affect one row give 3. If a later item throws, rows
                    // written by earlier items are not undone here, and the caller sees -1 rather
                    // than the partial count.
                    RowAffect += rev;
                }
                return RowAffect;
            }
            catch (Exception ex) { LogContext.GetLogger().Print.Error(ex); return -1; }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MSeniorHotspotGuide> aList)
        {
            try
            {
                int RowAffect = 0;
                // Same per-item loop as Insert, but with the command from GetReplaceCommand, so
                // the result is likewise the sum of each execution's count.
                DbCommand comm = IDB.GetReplaceCommand(aConn);
                foreach (MSeniorHotspotGuide Item in aList)
                {
                    IDB.SetParameter(comm, (JW_SeniorHotspotGuide)Item);
                    var rev = IDB.ExecuteNonQuery(comm);
                    RowAffect += rev;
                }
                return RowAffect;
            }
            catch (Exception ex) { LogContext.GetLogger().Print.Error(ex); return -1; }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The rows removed are exactly those matched by aWheres, and the result is that
                // row count, or -1 on any exception.
                DbCommand comm = IDB.GetDeleteCommand(aConn, aWheres);
                return IDB.ExecuteNonQuery(comm);
            }
            catch (Exception ex) { LogContext.GetLogger().Print.Error(ex); return -1; }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorHotspotGuide> aValueList, params string[] aValueColumns)
        {
            try
            {
                int RowAffect = 0;
                // The where clause and the column list are fixed once for the command. Each item
                // supplies only new values for aValueColumns, so every item updates the same
                // matched rows, and with several items the last item's values are what remain.
                DbCommand comm = IDB.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (MSeniorHotspotGuide Item in aValueList)
                {
                    IDB.SetParameter(comm, (JW_SeniorHotspotGuide)Item, aValueColumns);
                    var rev = IDB.ExecuteNonQuery(comm);
                    RowAffect += rev;
                }
                return RowAffect;
            }
            catch (Exception ex) { LogContext.GetLogger().Print.Error(ex); return -1; }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // The single column is wrapped in a one-element array so the same GetUpdateCommand
                // builds it. aValue is then bound directly by column name, with no model needed.
                DbCommand comm = IDB.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                IDB.SetParameter(comm, aValueColumn, aValue);
                return IDB.ExecuteNonQuery(comm);
            }
            catch (Exception ex) { LogContext.GetLogger().Print.Error(ex); return -1; }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                List<SqlWhere> wheres = new List<SqlWhere>();
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // One id gives an equality test on UUID, and several give one contain
                    // condition over the list. For example, [7] becomes UUID equal to 7, and [7,
                    // 9] becomes one condition that holds both ids.
                    if (aIndexs.Count == 1)
                    {
                        var equal = IDB.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, aIndexs[0]);
                        wheres.Add(equal);
                    }
                    else
                    {
                        var contain = IDB.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, aIndexs);
                        wheres.Add(contain);
                    }
                }
                else
                {
                    return 0;
                }
                DbCommand comm = IDB.GetUpdateCommand(aConn, wheres, new string[] { aValueColumn });
                IDB.SetParameter(comm, aValueColumn, aValue);
                return IDB.ExecuteNonQuery(comm);
            }
            catch (Exception ex) { LogContext.GetLogger().Print.Error(ex); return -1; }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> wheres = new List<SqlWhere>();
                // A single id always uses the equality test on UUID, and the result is the
                // affected-row count, or -1 on error.
                var equal = IDB.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, aIndex);
                wheres.Add(equal);
                DbCommand comm = IDB.GetUpdateCommand(aConn, wheres, new string[] { aValueColumn });
                IDB.SetParameter(comm, aValueColumn, aValue);
                return IDB.ExecuteNonQuery(comm);
            }
            catch (Exception ex) { LogContext.GetLogger().Print.Error(ex); return -1; }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorHotspotGuide GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> wheres = new List<SqlWhere>();
                var equal = IDB.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, aUUID);
                wheres.Add(equal);
                List<MSeniorHotspotGuide> list = new List<MSeniorHotspotGuide>();
                // Sorts and groups are null. The same aColumns go to both the select and
                // ReaderToModel, so the mapping follows the columns actually read.
                DbCommand comm = IDB.GetSelectCommand(aConn, wheres, null, null, aColumns);
                using (DbDataReader dataReader = IDB.ExecuteReader(comm))
                {
                    if (dataReader != null)
                    {
                        while (dataReader.Read())
                        {
                            MSeniorHotspotGuide item = new MSeniorHotspotGuide();
                            ReaderToModel(dataReader, item, aColumns);
                            list.Add(item);
                            // Only the first row is turned into a model, so if several rows share
                            // the UUID, the rest are ignored.
                            break;
                        }
                    }
                }
                // Null comes back both when no row matches and when an exception was logged, so a
                // caller cannot tell the two apart from the result.
                if (list.Count > 0) return list[0];
                return null;
            }
            catch (Exception ex) { LogContext.GetLogger().Print.Error(ex); return null; }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // Passing COUNT(*) as the column name makes the select return the count as a
                // scalar, which MyConvert.ToInt then converts. An error also returns 0, just like
                // a filter that matches nothing.
                DbCommand comm = IDB.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn() { ColumnName = "COUNT(*)" });
                return MyConvert.ToInt(IDB.ExecuteScalar(comm));
            }
            catch (Exception ex) { LogContext.GetLogger().Print.Error(ex); return 0; }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorHotspotGuide> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // Built before the query so that no matching rows, or a null reader, give an empty
                // list. Null comes back only from the catch.
                List<MSeniorHotspotGuide> list = new List<MSeniorHotspotGuide>();
                DbCommand comm = IDB.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader dataReader = IDB.ExecuteReader(comm))
                {
                    if (dataReader != null)
                    {
                        while (dataReader.Read())
                        {
                            MSeniorHotspotGuide item = new MSeniorHotspotGuide();
                            ReaderToModel(dataReader, item, aColumns);
                            list.Add(item);
                        }
                    }
                }
                return list;
            }
            catch (Exception ex) { LogContext.GetLogger().Print.Error(ex); return null; }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand comm = IDB.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // Returns whatever IDB.ExecuteScalar yields for the built select, with no
                // conversion, or null on error.
                return IDB.ExecuteScalar(comm);
            }
            catch (Exception ex) { LogContext.GetLogger().Print.Error(ex); return null; }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand comm = IDB.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed as soon as the callback returns, so the callback must
                // finish all reading inside the call and must not keep the reader. Exceptions
                // thrown by the callback are also caught and only logged.
                using (DbDataReader dataReader = IDB.ExecuteReader(comm))
                {
                    if (dataReader != null)
                        aCallback(dataReader);
                }
            }
            catch (Exception ex) { LogContext.GetLogger().Print.Error(ex); }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // Runs a command the caller has already built, with the same rule on the reader's
                // lifetime. The callback is skipped when ExecuteReader gives null.
                using (DbDataReader dataReader = IDB.ExecuteReader(_Comm))
                {
                    if (dataReader != null)
                        aCallback(dataReader);
                }
            }
            catch (Exception ex) { LogContext.GetLogger().Print.Error(ex); }
        }
        #endregion

    }
}
