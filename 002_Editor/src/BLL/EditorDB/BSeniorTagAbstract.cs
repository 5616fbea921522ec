/*
 * Static business-layer wrappers that read and write MSeniorTagAbstract records through the shared
 * iDal data-access object, always on a connection the caller supplies. Each method asks iDal to
 * build a command for that connection, fills its parameters, runs it, and for reads turns each row
 * into a model with ReaderToModel. No method opens, closes or commits the connection. Every
 * exception is logged and turned into a sentinel instead of being rethrown: -1 from writes, null
 * from GetByIndex, GetList and GetScalar, and 0 from GetCount. Callers must therefore check return
 * values rather than rely on catching errors.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorTagAbstract
    {

        /// <summary>
        /// Created once from the factory and shared by every method of the class, so all calls
        /// build and run commands through the same data-access object.
        /// </summary>
        private static ISeniorTagAbstract iDal = Editor.BLL.Factory.DalFactory.EditorDB.SeniorTagAbstract;


        public static int Insert(DbConnection aConn, List<MSeniorTagAbstract> aList)
        {
            try
            {
                int affectRows = 0;
                // The command is built once, and SetParameter overwrites its parameters for each
                // item before it runs. The method returns the sum of the rows each execution
                // reports: for example, three items that each report one row give 3. An empty list
                // gives 0.
                var cmd = iDal.GetInsertCommand(aConn);
                foreach (var item in aList)
                {
                    iDal.SetParameter(cmd, item);

                    var rows = iDal.ExecuteNonQuery(cmd);
                    affectRows += rows;
                }

                return affectRows;
            }

            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // No transaction is started here, so nothing in this method undoes rows written
                // before the item that threw. A result of -1 can therefore follow partial writes.
                return -1;
            }
        }




        public static int Replace(DbConnection aConn, List<MSeniorTagAbstract> aList)
        {
            try
            {
                int affectRows = 0;
                // Follows the same per-item reuse of one command as Insert, but builds it with
                // GetReplaceCommand.
                var cmd = iDal.GetReplaceCommand(aConn);

                foreach (var item in aList)
                {
                    iDal.SetParameter(cmd, item);

                    var rows = iDal.ExecuteNonQuery(cmd);
                    affectRows += rows;
                }

                return affectRows;
            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }




        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                var cmd = iDal.GetDeleteCommand(aConn, aWheres);
                // The whole delete is a single command, so the result is the row count iDal
                // reports, or -1 on failure.
                return iDal.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }



        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorTagAbstract> aValueList, params string[] aValueColumns)
        {
            try
            {
                int affectRows = 0;
                // The command, including the aWheres conditions, is built once before the loop.
                // Inside the loop only SetParameter runs for each item, limited to the columns
                // named in aValueColumns.
                var cmd = iDal.GetUpdateCommand(aConn, aWheres, aValueColumns);

                foreach (var item in aValueList)
                {
                    iDal.SetParameter(cmd, item, aValueColumns);

                    var rows = iDal.ExecuteNonQuery(cmd);
                    affectRows += rows;
                }

                return affectRows;
            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }



        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                var cmd = iDal.GetUpdateCommand(aConn, aWheres, aValueColumn);
                // Writes the single value aValue into aValueColumn with one command. aWheres alone
                // decides which rows it touches.
                iDal.SetParameter(cmd, aValueColumn, aValue);
                return iDal.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        public static int Update(DbConnection aConn, List<Int64> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                var WhereList = new List<SqlWhere>();
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // For one id, the filter is an equality on UUID: [7] gives UUID equal to 7.
                    // For two or more ids, the whole list goes to GetWhereContain: [7, 9] gives
                    // one contain-condition over both values.
                    if (aIndexs.Count == 1)
                    {
                        var where = iDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorTagAbstract.UUID), aIndexs[0]);
                        WhereList.Add(where);
                    }
                    else
                    {
                        var where = iDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorTagAbstract.UUID), aIndexs);
                        WhereList.Add(where);
                    }
                }
                else
                {
                    // Returns 0 here, not -1, so a caller can tell "nothing to update" apart from
                    // a failure.
                    return 0;
                }
                var cmd = iDal.GetUpdateCommand(aConn, WhereList, aValueColumn);
                iDal.SetParameter(cmd, aValueColumn, aValue);
                return iDal.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        public static int Update(DbConnection aConn, Int64 aIndex, object aValue, string aValueColumn)
        {
            try
            {
                var WhereList = new List<SqlWhere>();
                // Same as the list overload, but always filters on a single UUID equality and
                // never skips the update.
                var where = iDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorTagAbstract.UUID), aIndex);
                WhereList.Add(where);
                var cmd = iDal.GetUpdateCommand(aConn, WhereList, aValueColumn);
                iDal.SetParameter(cmd, aValueColumn, aValue);
                return iDal.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        public static MSeniorTagAbstract GetByIndex(DbConnection aConn, Int64 aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                var wheres = new List<SqlWhere>();
                var where = iDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorTagAbstract.UUID), aUUID);
                wheres.Add(where);
                List<MSeniorTagAbstract> List = new List<MSeniorTagAbstract>();
                var cmd = iDal.GetSelectCommand(aConn, wheres, null, null, aColumns);
                using (DbDataReader sdr = iDal.ExecuteReader(cmd))
                {
                    if (sdr != null)
                    {
                        while (sdr.Read())
                        {
                            MSeniorTagAbstract model = new MSeniorTagAbstract();
                            ReaderToModel(sdr, model, aColumns);
                            List.Add(model);
                            // The break stops after the first row, so at most one model is built
                            // even if several rows share the UUID.
                            break;
                        }
                    }
                }
                if (List.Count == 0)
                {
                    // Null covers both "no matching row" and "an exception was logged", so callers
                    // cannot tell these apart from the result alone.
                    return null;
                }
                else
                {
                    return List[0];
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The count goes in as a raw column expression, so the select returns COUNT(*)
                // over the rows matching aWheres, and ExecuteScalar reads that single value.
                var cmd = iDal.GetSelectCommand(aConn, aWheres, null, null,
                    new SqlColumn
                    {
                        ColumnName = "COUNT(*)"
                    });
                return Pro.Common.MyConvert.ToInt(iDal.ExecuteScalar(cmd));


            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Returning 0 on failure makes an error look the same as an empty match.
                return 0;
            }
        }


        public static List<MSeniorTagAbstract> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorTagAbstract> List = new List<MSeniorTagAbstract>();

                var cmd = iDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader sdr = iDal.ExecuteReader(cmd))
                {
                    if (sdr != null)
                    {
                        while (sdr.Read())
                        {
                            MSeniorTagAbstract model = new MSeniorTagAbstract();
                            // aColumns is passed to ReaderToModel so it fills the model only from
                            // the columns that were selected.
                            ReaderToModel(sdr, model, aColumns);
                            List.Add(model);
                        }
                    }
                }
                // When no rows match, this is an empty list. Null is returned only on failure.
                return List;
            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                var cmd = iDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The result is whatever ExecuteScalar yields for the first cell. Null is also
                // what a failure returns, so a null result is ambiguous.
                return iDal.ExecuteScalar(cmd);
            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                var cmd = iDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (var sdr = iDal.ExecuteReader(cmd))
                {
                    if(sdr!=null)
                    {
                        // The callback runs while the reader is open, and the using block disposes
                        // the reader right after it returns. The callback must read everything it
                        // needs before returning and must not keep the reader. Exceptions thrown
                        // inside the callback are caught and logged below, like any other error.
                        aCallback(sdr);
                    }
                }
            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Runs a command the caller built, which skips GetSelectCommand. The same rules hold: the
        /// reader lasts only during the callback, and errors are logged without any signal to the
        /// caller.
        /// </summary>
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (var sdr = iDal.ExecuteReader(_Comm))
                {
                    if (sdr != null)
                    {
                        aCallback(sdr);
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
