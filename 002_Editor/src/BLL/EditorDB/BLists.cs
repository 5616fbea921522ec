/*
 * Static data-access front for the Lists table: it turns model lists, filter lists and ids into
 * commands from the shared listsDal object and runs them on the caller's connection. Writes build
 * one command, then fill its parameters and execute it once per item, summing the affected-row
 * counts. Reads build a select command and map each reader row into an MLists through
 * ReaderToModel. Every method catches any exception, logs it and returns a fallback value instead
 * of throwing: -1 for writes, null for single rows, lists and scalars, 0 for counts, and nothing
 * for the reader callbacks.
 */
using App.Logging;
using Pro.Common;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB;

public partial class BLists
{
    /// <summary>
    /// Resolved once from the factory when the class is first used and shared by every method, so
    /// all calls go through the same DAL instance.
    /// </summary>
    private static ILists listsDal = Editor.BLL.Factory.DalFactory.EditorDB.Lists;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int Insert(DbConnection aConn, List<MLists>? aList)
    {
        try
        {
            int vResult = 0;
            // The command is built once and reused: each pass overwrites its parameters with the
            // next item before executing, so the loop sends one statement per model. For example,
            // three models that each insert one row give 3. A null list throws inside the try and
            // yields -1. If a later item fails, this method does not undo rows already executed,
            // yet still returns -1.
            DbCommand command = listsDal.GetInsertCommand(aConn);
            foreach (JW_Lists item in aList)
            {

                listsDal.SetParameter(command, item);
                int i = listsDal.ExecuteNonQuery(command);
                vResult += i;
            }
            return vResult;
        }
        catch (Exception ex)
        {
            LogContext.GetLogger().Print.Error(ex);
            return -1;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int Replace(DbConnection aConn, List<MLists>? aList)
    {
        try
        {
            int vResult = 0;
            // Same per-item pattern as Insert, but with the replace statement; the result is the
            // sum of the counts the provider reports for each execution.
            DbCommand command = listsDal.GetReplaceCommand(aConn);
            foreach (JW_Lists item in aList)
            {

                listsDal.SetParameter(command, item);
                int i = listsDal.ExecuteNonQuery(command);
                vResult += i;
            }
            return vResult;
        }
        catch (Exception ex)
        {
            LogContext.GetLogger().Print.Error(ex);
            return -1;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int Delete(DbConnection aConn, List<SqlWhere>? aWheres)
    {
        try
        {
            // The whole filter list goes into a single statement, so the return is the total rows
            // deleted by that one execution, or -1 on any failure.
            DbCommand command = listsDal.GetDeleteCommand(aConn, aWheres);
            return listsDal.ExecuteNonQuery(command);
        }
        catch (Exception ex)
        {
            LogContext.GetLogger().Print.Error(ex);
            return -1;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int Update(DbConnection aConn, List<SqlWhere>? aWheres, List<MLists>? aValueList, params string[] aValueColumns)
    {
        try
        {
            int vResult = 0;
            // The command is built once from aWheres and aValueColumns. Each item then refills it
            // through SetParameter, restricted to aValueColumns, before its own execution, and the
            // counts are summed as in Insert.
            DbCommand command = listsDal.GetUpdateCommand(aConn, aWheres, aValueColumns);
            foreach (JW_Lists item in aValueList)
            {
                listsDal.SetParameter(command, item, aValueColumns);
                int i = listsDal.ExecuteNonQuery(command);
                vResult += i;
            }
            return vResult;
        }
        catch (Exception ex)
        {
            LogContext.GetLogger().Print.Error(ex);
            return -1;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int Update(DbConnection aConn, List<SqlWhere>? aWheres, object aValue, string aValueColumn)
    {
        try
        {
            // Single-value form: one column gets aValue for every row matching aWheres, in one
            // execution.
            DbCommand command = listsDal.GetUpdateCommand(aConn, aWheres, aValueColumn);
            listsDal.SetParameter(command, aValueColumn, aValue);
            return listsDal.ExecuteNonQuery(command);
        }
        catch (Exception ex)
        {
            LogContext.GetLogger().Print.Error(ex);
            return -1;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int Update(DbConnection aConn, List<long>? aIndexs, object aValue, string aValueColumn)
    {
        try
        {
            // A null or empty id list updates no rows.
            List<SqlWhere> vWheres = new();
            if (aIndexs != null && aIndexs.Count > 0)
            {
                //添加条件
                if (aIndexs.Count == 1)
                {
                    // One id uses an equality condition on UUID, e.g. [7] filters UUID equal to 7;
                    // two or more, e.g. [7, 9], use one containment condition over the whole list.
                    SqlWhere vWhere = listsDal.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLists.UUID, aIndexs[0]);
                    vWheres.Add(vWhere);
                }
                else
                {
                    SqlWhere vWhere = listsDal.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLists.UUID, aIndexs);
                    vWheres.Add(vWhere);
                }
            }
            else
            {
                return 0;
            }
            // Only reached with at least one condition, so this overload never runs an update
            // without a UUID filter.
            DbCommand command = listsDal.GetUpdateCommand(aConn, vWheres, aValueColumn);
            listsDal.SetParameter(command, aValueColumn, aValue);
            return listsDal.ExecuteNonQuery(command);
        }
        catch (Exception ex)
        {
            LogContext.GetLogger().Print.Error(ex);
            return -1;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
    {
        try
        {
            // Shortcut for one id: a single equality condition on UUID, followed by the same
            // single-column update as the list overload.
            List<SqlWhere> vWheres = new()
            {
                listsDal.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLists.UUID, aIndex)
            };

            DbCommand command = listsDal.GetUpdateCommand(aConn, vWheres, aValueColumn);
            listsDal.SetParameter(command, aValueColumn, aValue);
            return listsDal.ExecuteNonQuery(command);
        }
        catch (Exception ex)
        {
            LogContext.GetLogger().Print.Error(ex);
            return -1;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static MLists? GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[]? aColumns)
    {
        try
        {
            List<SqlWhere> vWheres = new()
            {
                listsDal.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLists.UUID, aUUID)
            };

            List<MLists> vList = new();
            // Null sorts and groups give a select with no ordering or grouping; aColumns limits
            // the selected columns and is passed on to ReaderToModel for mapping.
            DbCommand command = listsDal.GetSelectCommand(aConn, vWheres, null, null, aColumns);
            using DbDataReader? myReader = listsDal.ExecuteReader(command);
            if (myReader != null)
            {

                // The loop stops after the first row, so if several rows share the UUID only the
                // first one the database returns is used. No row, a null reader or an error all
                // give null.
                while (myReader.Read())
                {
                    MLists model = new();

                    ReaderToModel(myReader, model, aColumns);
                    vList.Add(model);
                    break;
                }
            }
            return vList.Count > 0 ? vList[0] : null;
        }
        catch (Exception ex)
        {
            LogContext.GetLogger().Print.Error(ex);
            return null;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetCount(DbConnection aConn, List<SqlWhere>? aWheres)
    {
        try
        {
            // Count(*) is passed as the column name, so the select yields a single value, which
            // MyConvert.ToInt converts to int. A failure also returns 0, so the caller cannot tell
            // an error from no matching rows.
            DbCommand command = listsDal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn() { ColumnName = "Count(*)" });
            return Pro.Common.MyConvert.ToInt(listsDal.ExecuteScalar(command));
        }
        catch (Exception ex)
        {
            LogContext.GetLogger().Print.Error(ex);
            return 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static List<MLists> GetList(DbConnection aConn, List<SqlWhere>? aWheres, List<SqlSort>? aSorts, List<SqlGroup>? aGroups, params SqlColumn[]? aColumns)
    {
        try
        {
            // An empty list means no rows matched, while null means the query threw; callers need
            // to check for both.
            List<MLists> vList = new();
            DbCommand command = listsDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
            using DbDataReader? myReader = listsDal.ExecuteReader(command);
            if (myReader != null)
            {
                while (myReader.Read())
                {
                    MLists model = new();

                    ReaderToModel(myReader, model, aColumns);
                    vList.Add(model);
                }
            }
            return vList;
        }
        catch (Exception ex)
        {
            LogContext.GetLogger().Print.Error(ex);
            return null;
        }
    }

    /// <summary>
    /// 返回一个对象，由调用方强制转换成想要的值
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static object? GetScalar(DbConnection aConn, List<SqlWhere>? aWheres, List<SqlSort>? aSorts, List<SqlGroup>? aGroups, params SqlColumn[]? aColumns)
    {
        try
        {
            DbCommand command = listsDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
            // Null comes back both on failure and when ExecuteScalar itself returns null.
            return listsDal.ExecuteScalar(command);
        }
        catch (Exception ex)
        {
            LogContext.GetLogger().Print.Error(ex);
            return null;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetDataReader(DbConnection aConn, List<SqlWhere>? aWheres, List<SqlSort>? aSorts, List<SqlGroup>? aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[]? aColumns)
    {
        try
        {
            DbCommand command = listsDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
            using DbDataReader? myReader = listsDal.ExecuteReader(command);
            if (myReader != null)
            {
                // The using disposes the reader when this method returns, so the callback must
                // read everything it needs during Invoke and must not keep the reader. Exceptions
                // thrown by the callback are also caught and logged here rather than reaching the
                // caller.
                aCallback.Invoke(myReader);
            }
        }
        catch (Exception ex)
        {
            LogContext.GetLogger().Print.Error(ex);
            return;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
    {
        try
        {
            // The caller's command runs as given, with no where, sort or column handling from this
            // class; the same reader lifetime rule as the other overload applies.
            DbCommand command = _Comm;
            using DbDataReader? myReader = listsDal.ExecuteReader(command);
            if (myReader != null)
            {
                aCallback.Invoke(myReader);
            }
        }
        catch (Exception ex)
        {
            LogContext.GetLogger().Print.Error(ex);
            return;
        }
    }
}
