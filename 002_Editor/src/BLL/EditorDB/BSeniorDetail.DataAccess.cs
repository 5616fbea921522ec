/*
 * Static data-access helpers for SeniorDetail rows keyed by a UUID column. Each method asks
 * iSeniorDetail to build a command from SqlWhere, SqlSort, SqlGroup and SqlColumn lists, runs it,
 * and maps rows to MSeniorDetail through ReaderToModel. Every method catches exceptions, logs them
 * through LogContext and returns a sentinel value (-1, 0 or null) instead of throwing. Callers
 * supply the DbConnection that each command is built on.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using log4net;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorDetail
    {
        /// <summary>
        /// Sets one column to aValue on every row whose UUID is in aIndexs. Returns the
        /// affected-row count, or -1 if any step throws.
        /// </summary>
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                List<SqlWhere> aWheres = new List<SqlWhere>();
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // A single id uses an equality condition and two or more ids use a contain
                    // condition over the whole list. For example, [7] gives UUID equal to 7, while
                    // [7, 9] gives one condition that covers both ids.
                    if (aIndexs.Count == 1)
                    {
                        SqlWhere aWhere = iSeniorDetail.GetWhereEqual(ESqlConnectionSign.None, "UUID", aIndexs[0]);//加入Where条件
                        aWheres.Add(aWhere);
                    }
                    else
                    {
                        SqlWhere aWhere = iSeniorDetail.GetWhereContain(ESqlConnectionSign.None, "UUID", aIndexs);//加入Where条件
                        aWheres.Add(aWhere);
                    }
                }
                else
                {
                    return 0;
                }
                // The update command lists only aValueColumn, and SetParameter binds aValue under
                // that same column name, so both calls must receive the same string.
                DbCommand aComm = iSeniorDetail.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                iSeniorDetail.SetParameter(aComm, aValueColumn, aValue);
                return iSeniorDetail.ExecuteNonQuery(aComm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error((object)ex);
                return -1;
            }
        }
        /// <summary>
        /// Single-id form of Update with the same contract of returning -1 on error. It has no
        /// empty-input guard, so every call builds and executes an update.
        /// </summary>
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> aWheres = new List<SqlWhere>();
                SqlWhere aWhere = iSeniorDetail.GetWhereEqual(ESqlConnectionSign.None, "UUID", aIndex);//加入Where条件
                aWheres.Add(aWhere);

                DbCommand aComm = iSeniorDetail.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                iSeniorDetail.SetParameter(aComm, aValueColumn, aValue);
                return iSeniorDetail.ExecuteNonQuery(aComm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error((object)ex);
                return -1;
            }
        }
        /// <summary>
        /// Returns the row whose UUID equals aUUID, filled only with aColumns through
        /// ReaderToModel. It returns null when no row matches, when the reader is null, or after a
        /// logged exception.
        /// </summary>
        public static MSeniorDetail GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> aWheres = new List<SqlWhere>();

                SqlWhere aWhere = iSeniorDetail.GetWhereEqual(ESqlConnectionSign.None, "UUID", aUUID);
                aWheres.Add(aWhere);

                List<MSeniorDetail> aModels = new List<MSeniorDetail>();
                DbCommand aComm = iSeniorDetail.GetSelectCommand(aConn, aWheres, null, null, aColumns);
                using (DbDataReader aReader = iSeniorDetail.ExecuteReader(aComm))
                {
                    if (aReader != null)
                    {
                        while (aReader.Read())
                        {
                            MSeniorDetail aModel = new MSeniorDetail();
                            ReaderToModel(aReader, aModel, aColumns);
                            aModels.Add(aModel);
                            // Only the first row read is kept, so the loop runs at most once.
                            break;
                        }
                    }
                }
                if (aModels.Count == 0)
                {
                    return null;
                }
                return aModels[0];
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error((object)ex);
                return null;
            }
        }

        /// <summary>
        /// Counts rows matching aWheres by selecting COUNT(*) as the only column and converting the
        /// scalar with MyConvert.ToInt. An exception is logged and also yields 0, the same value as
        /// a count with no matches.
        /// </summary>
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                DbCommand aComm = iSeniorDetail.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn() { ColumnName = "COUNT(*)" });
                object aFalg = iSeniorDetail.ExecuteScalar(aComm);
                return MyConvert.ToInt(aFalg);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error((object)ex);
                return 0;
            }
        }
        /// <summary>
        /// Returns every matching row mapped through ReaderToModel. No match or a null reader gives
        /// an empty list, while an exception gives null, so callers can tell the two cases apart.
        /// </summary>
        public static List<MSeniorDetail> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorDetail> aModels = new List<MSeniorDetail>();

                DbCommand aComm = iSeniorDetail.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader aReader = iSeniorDetail.ExecuteReader(aComm))
                {
                    if (aReader != null)
                    {
                        while (aReader.Read())
                        {
                            MSeniorDetail aModel = new MSeniorDetail();
                            ReaderToModel(aReader, aModel, aColumns);
                            aModels.Add(aModel);
                        }
                    }
                }

                return aModels;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error((object)ex);
                return null;
            }
        }
        /// <summary>
        /// Returns the scalar result of the built select as an untyped object, or null after a
        /// logged exception.
        /// </summary>
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand aComm = iSeniorDetail.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                return iSeniorDetail.ExecuteScalar(aComm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error((object)ex);
                return null;
            }
        }
        /// <summary>
        /// Hands the open reader to aCallback. The reader is disposed as soon as Invoke returns, so
        /// the callback must read everything it needs before returning. Exceptions thrown inside
        /// the callback are also caught and logged here, not rethrown.
        /// </summary>
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand aComm = iSeniorDetail.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader aReader = iSeniorDetail.ExecuteReader(aComm))
                {
                    if (aReader != null)
                    {
                        aCallback.Invoke(aReader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error((object)ex);
            }
        }
        /// <summary>
        /// Works like the other overload, but it runs a command the caller has already built
        /// instead of building one from conditions.
        /// </summary>
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (DbDataReader aReader = iSeniorDetail.ExecuteReader(_Comm))
                {
                    if (aReader != null)
                    {
                        aCallback.Invoke(aReader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error((object)ex);
            }
        }
    }
}
