/*
 * Wraps one shared data-access object for the short-guides table in static methods that build a
 * DbCommand from it, run it on the caller's connection and turn every exception into a logged
 * sentinel result. Insert, Replace and the model-list Update prepare one command and rebind its
 * parameters for each model, summing the affected rows. Reads either fill MShortGuides models
 * through ReaderToModel or hand the open reader to a callback. The caller supplies the connection,
 * and nothing here opens, closes or commits it. Failures return -1 for writes, null for model,
 * list and scalar reads, 0 for counts, and nothing for callback reads.
 */
using System;
using System.Collections.Generic;
using Pro.Common;



using System.Data.Common;
using App.Logging;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BShortGuides
    {
        /// <summary>
        /// Every method in this class uses this one instance. It is taken from the DAL factory when
        /// the class is first initialised.
        /// </summary>
        private static IShortGuides shortGuidesDal = Editor.BLL.Factory.DalFactory.EditorDB.ShortGuides;

        #region 通用接口

        public static int Insert(DbConnection aConn, List<MShortGuides> aList)
        {
            try
            {
                int nAffectedRows = 0;
                // One command is built before the loop and reused, and SetParameter rebinds its
                // values before each execution. For three models that each insert one row, the
                // result is 3. An empty list executes nothing and returns 0.
                DbCommand _Comm = shortGuidesDal.GetInsertCommand(aConn);
                foreach (MShortGuides vModel in aList)
                {
                    shortGuidesDal.SetParameter(_Comm, vModel);
                    int Result = shortGuidesDal.ExecuteNonQuery(_Comm);
                    nAffectedRows = nAffectedRows + Result;
                }

                return nAffectedRows;
            }
            catch (Exception ex)
            {
                // A failure partway through returns -1 instead of the running sum, so rows already
                // inserted by this call are not reported to the caller.
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        public static int Replace(DbConnection aConn, List<MShortGuides> aList)
        {
            try
            {
                int nAffectedRows = 0;
                // This is the same loop as Insert but uses the replace command. The total is the
                // sum of whatever the provider reports for each model.
                DbCommand _Comm = shortGuidesDal.GetReplaceCommand(aConn);
                foreach (MShortGuides vModel in aList)
                {
                    shortGuidesDal.SetParameter(_Comm, vModel);
                    int Result = shortGuidesDal.ExecuteNonQuery(_Comm);
                    nAffectedRows = nAffectedRows + Result;
                }

                return nAffectedRows;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The DAL turns the where list into the delete condition. The result is the
                // provider's affected-row count, or -1 after logging.
                DbCommand _Comm = shortGuidesDal.GetDeleteCommand(aConn, aWheres);
                return shortGuidesDal.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MShortGuides> aValueList, params string[] aValueColumns)
        {
            try
            {
                int nAffectedRows = 0;
                // The where clause and the column list are fixed once. Each model only supplies
                // values for aValueColumns, so every execution targets the rows matched by the
                // same aWheres.
                DbCommand _Comm = shortGuidesDal.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (MShortGuides vModel in aValueList)
                {
                    shortGuidesDal.SetParameter(_Comm, vModel, aValueColumns);
                    int Result = shortGuidesDal.ExecuteNonQuery(_Comm);
                    nAffectedRows = nAffectedRows + Result;
                }
                return nAffectedRows;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // The command names only aValueColumn, and SetParameter binds aValue to it by
                // column name.
                DbCommand _Comm = shortGuidesDal.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                shortGuidesDal.SetParameter(_Comm, aValueColumn, aValue);
                return shortGuidesDal.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// An empty or null index list updates no row.
        /// </summary>
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> vWheres = new List<SqlWhere>();
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // A single index uses an equality condition on NSortIndex. Several indexes,
                    // for example [5, 7, 9], use one contain condition over the whole list, so a
                    // single statement updates them all.
                    if (aIndexs.Count == 1)
                    {
                        SqlWhere vWhere = shortGuidesDal.GetWhereEqual(ESqlConnectionSign.And, BShortGuides.NSortIndex, aIndexs[0]);
                        vWheres.Add(vWhere);
                    }
                    else
                    {
                        SqlWhere vWhere = shortGuidesDal.GetWhereContain(ESqlConnectionSign.And, BShortGuides.NSortIndex, aIndexs);
                        vWheres.Add(vWhere);
                    }

                }
                else
                {
                    // This returns before any command is built, so no statement reaches the
                    // database.
                    return 0;
                }
                DbCommand _Comm = shortGuidesDal.GetUpdateCommand(aConn, vWheres, new string[] { aValueColumn });
                shortGuidesDal.SetParameter(_Comm, aValueColumn, aValue);
                return shortGuidesDal.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> vWheres = new List<SqlWhere>();

                // This works like the list overload with one index, but it has no empty check and
                // always builds and runs the command.
                SqlWhere vWhere = shortGuidesDal.GetWhereEqual(ESqlConnectionSign.And, BShortGuides.NSortIndex, aIndex);
                vWheres.Add(vWhere);

                DbCommand _Comm = shortGuidesDal.GetUpdateCommand(aConn, vWheres, new string[] { aValueColumn });
                shortGuidesDal.SetParameter(_Comm, aValueColumn, aValue);
                return shortGuidesDal.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        public static MShortGuides GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> vWheres = new List<SqlWhere>();
                // The row is matched on the NSortIndex column, with aUUID as the value.
                SqlWhere vWhere = shortGuidesDal.GetWhereEqual(ESqlConnectionSign.And, BShortGuides.NSortIndex, aUUID);
                vWheres.Add(vWhere);

                List<MShortGuides> vRsts = new List<MShortGuides>();
                // The sort and group lists are null. aColumns limits both the select and the
                // properties ReaderToModel fills, so properties that were not requested keep their
                // defaults.
                DbCommand _Comm = shortGuidesDal.GetSelectCommand(aConn, vWheres, null, null, aColumns);
                using (DbDataReader vReader = shortGuidesDal.ExecuteReader(_Comm))
                {
                    if (vReader != null)
                    {
                        while (vReader.Read())
                        {
                            MShortGuides vModel = new MShortGuides();
                            ReaderToModel(vReader, vModel, aColumns);
                            vRsts.Add(vModel);
                            // Only the first row is read, and any further rows matching the index
                            // are ignored.
                            break;
                        }
                    }
                }

                // No row gives null, which is the same result as a logged exception, so callers
                // cannot tell the two apart.
                if (vRsts.Count == 0)
                {
                    return null;
                }
                else
                {
                    return vRsts[0];
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// The select names only COUNT(*) and its scalar is converted to int; an
        /// exception returns 0, the same as an empty result.
        /// </summary>
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                DbCommand _Comm = shortGuidesDal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn() { ColumnName = "COUNT(*)" });

                return MyConvert.ToInt(shortGuidesDal.ExecuteScalar(_Comm));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return 0;
            }
        }

        public static List<MShortGuides> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MShortGuides> vRsts = new List<MShortGuides>();
                DbCommand _Comm = shortGuidesDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader vReader = shortGuidesDal.ExecuteReader(_Comm))
                {
                    if (vReader != null)
                    {
                        while (vReader.Read())
                        {

                            MShortGuides vModel = new MShortGuides();
                            ReaderToModel(vReader, vModel, aColumns);
                            vRsts.Add(vModel);
                        }
                    }
                }
                // A query with no match returns an empty list, and only an exception returns null,
                // so callers must check for null.
                return vRsts;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = shortGuidesDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The raw scalar from the DAL is returned unconverted, so the caller must cast it.
                // The result is null after a logged exception.
                return shortGuidesDal.ExecuteScalar(_Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = shortGuidesDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader vReader = shortGuidesDal.ExecuteReader(_Comm))
                {
                    if (vReader != null)
                    {
                        // The callback gets the open reader once and must finish with it before
                        // returning, because the using block disposes it right afterwards.
                        // Exceptions thrown inside the callback are also caught and logged here,
                        // so they never reach the caller.
                        aCallback(vReader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// This runs a command the caller has already built, skipping GetSelectCommand. Otherwise
        /// it behaves like the overload above, including disposing the reader after the callback.
        /// </summary>
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (DbDataReader vReader = shortGuidesDal.ExecuteReader(_Comm))
                {
                    if (vReader != null)
                    {
                        aCallback(vReader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
    }
}
