/*
 * Provides static data-access helpers for crown list report rows. Each helper builds a command
 * through the shared mDal object, runs it, and turns the outcome into models, counts or scalars.
 * Write methods prepare one command and rebind its parameters for each model. Read methods fill
 * models through ReaderToModel, so the column list passed to a query decides which model fields
 * get set. Model helpers reset a model to defaults or copy chosen columns between models using the
 * same column-name constants. Every method catches and logs its own exceptions, signalling failure
 * by -1 for write counts, 0 for GetCount, null for queries and nothing for void methods.
 */
using System;
using Pro.Common;
using static Pro.Custom.Log.MyLog;
using System.Data.Common;
using System.Collections.Generic;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public class BCrownListRpt
    {
        /// <summary>
        /// Single data-access object shared by every method here; it builds the SQL commands, binds
        /// their parameters and executes them.
        /// </summary>
        private static Editor.DalInterface.EditorDB.ICrownListRpt mDal = Editor.BLL.Factory.DalFactory.EditorDB.CrownListRpt;

        #region --- Plain SQL ---
        public static int Insert(DbConnection aConn, List<MCrownListRpt> aList)
        {
            try
            {
                int mCount = 0;
                // The command is created once and reused, and only its parameter values change per
                // model. A list of three models that each insert one row runs three executions and
                // returns 3, while an empty list executes nothing and returns 0.
                DbCommand mComm = mDal.GetInsertCommand(aConn);
                foreach (MCrownListRpt mModel in aList)
                {
                    mDal.SetParameter(mComm, mModel);
                    int mTmp = mDal.ExecuteNonQuery(mComm);
                    mCount += mTmp;
                }
                return mCount;
            }
            catch (Exception ex)
            {
                // Rows executed before the failing model are not undone here, and the caller sees
                // -1 rather than the partial count. Atomicity across the list has to come from a
                // transaction on aConn.
                Log.Print.Error(ex);
                return -1;
            }
        }

        public static int Replace(DbConnection aConn, List<MCrownListRpt> aList)
        {
            try
            {
                int mCount = 0;
                // Uses the same prepare-once, rebind-per-model loop as Insert, but with mDal's
                // replace statement. The result sums whatever affected-row counts mDal reports for
                // each execution.
                DbCommand mComm = mDal.GetReplaceCommand(aConn);
                foreach (MCrownListRpt mModel in aList)
                {
                    mDal.SetParameter(mComm, mModel);
                    int mTmp = mDal.ExecuteNonQuery(mComm);
                    mCount += mTmp;
                }
                return mCount;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return -1;
            }
        }

        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // All conditions in aWheres go into one statement, so a single execution deletes
                // every matching row, and the return is mDal's affected-row count.
                DbCommand mComm = mDal.GetDeleteCommand(aConn, aWheres);
                return mDal.ExecuteNonQuery(mComm);
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return -1;
            }
        }

        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MCrownListRpt> aValueList, params string[] aValueColumns)
        {
            try
            {
                int mCount = 0;
                // The WHERE conditions and the set of columns are fixed when the command is built.
                // Each model only rebinds the values of the columns named in aValueColumns, so
                // every execution targets the rows matched by the same aWheres.
                DbCommand mComm = mDal.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (MCrownListRpt mModel in aValueList)
                {
                    mDal.SetParameter(mComm, mModel, aValueColumns);
                    int mTmp = mDal.ExecuteNonQuery(mComm);
                    mCount += mTmp;
                }
                return mCount;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return -1;
            }
        }

        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // The command is built for exactly one column and the value is bound by that
                // column's name, so both calls must receive the same aValueColumn.
                DbCommand mComm = mDal.GetUpdateCommand(aConn, aWheres, aValueColumn);
                mDal.SetParameter(mComm, aValueColumn, aValue);
                return mDal.ExecuteNonQuery(mComm);
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return -1;
            }
        }

        public static MCrownListRpt GetByIndex(DbConnection aConn, Int64 aID, DateTime aReportDate, EDeviceType aDeviceType, params SqlColumn[] aColumns)
        {
            try
            {
                // Three equality conditions joined with And, on ID, report date and device type,
                // identify the row being looked up.
                List<SqlWhere> mWheres = new List<SqlWhere>();
                SqlWhere mWhere = mDal.GetWhereEqual(ESqlConnectionSign.And, MCrownListRpt.sID, aID);
                mWheres.Add(mWhere);
                mWhere = mDal.GetWhereEqual(ESqlConnectionSign.And, MCrownListRpt.sReportDate, aReportDate);
                mWheres.Add(mWhere);
                mWhere = mDal.GetWhereEqual(ESqlConnectionSign.And, MCrownListRpt.sDeviceType, aDeviceType);
                mWheres.Add(mWhere);

                List<MCrownListRpt> mList = new List<MCrownListRpt>();
                // Passing aColumns limits the selected columns, and the same array goes to
                // ReaderToModel, so only those fields are filled.
                DbCommand mComm = mDal.GetSelectCommand(aConn, mWheres, null, null, aColumns);
                using (DbDataReader mReader = mDal.ExecuteReader(mComm))
                {
                    if (mReader != null)
                    {
                        while (mReader.Read())
                        {
                            MCrownListRpt mRetModel = new MCrownListRpt();
                            ReaderToModel(mReader, mRetModel, aColumns);
                            mList.Add(mRetModel);
                            // Stops after the first row, so if several rows matched, only the
                            // first one read is returned.
                            break;
                        }
                     }
                }
                // Null means no row matched, the reader was null, or an exception was logged;
                // callers cannot tell these cases apart.
                if (mList.Count == 0) return null;
                return mList[0];
           }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return null;
            }
        }

        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The select list is replaced with the raw text Count(1), and MyConvert.ToInt
                // turns the scalar result into an int.
                DbCommand mComm = mDal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn[] { new SqlColumn() { ColumnName = "Count(1)" } });
                return MyConvert.ToInt(mDal.ExecuteScalar(mComm));
            }
            catch (Exception ex)
            {
                // A failure returns 0, the same value as a query that matched no rows.
                Log.Print.Error(ex);
                return 0;
            }
        }

        public static List<MCrownListRpt> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // Starts empty so a query with no matching rows returns an empty list; null comes
                // only from the catch block.
                List<MCrownListRpt> mList = new List<MCrownListRpt>();
                DbCommand mComm = mDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader mReader = mDal.ExecuteReader(mComm))
                {
                    if (mReader != null)
                    {
                        while (mReader.Read())
                        {
                            MCrownListRpt mRetModel = new MCrownListRpt();
                            ReaderToModel(mReader, mRetModel, aColumns);
                            mList.Add(mRetModel);
                        }
                    }
                }
                return mList;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return null;
            }
        }

        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand mComm = mDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // Returns the scalar exactly as mDal provides it, without conversion, so callers
                // cast it themselves; null also stands for a logged failure.
                return mDal.ExecuteScalar(mComm);
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                return null;
            }
        }

        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand mComm = mDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed when the using block ends, right after aCallback returns.
                // The callback must therefore finish reading before it returns and must not keep
                // the reader.
                using (DbDataReader mReader = mDal.ExecuteReader(mComm))
                {
                    if (mReader != null)
                    {
                        aCallback(mReader);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside aCallback are caught here too, logged and not rethrown,
                // so the caller gets no signal that reading failed.
                Log.Print.Error(ex);
            }
        }

        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // Runs a command the caller built elsewhere, skipping the where, sort and group
                // building of the other overload. The reader is disposed once the callback
                // returns, as in that overload.
                using (DbDataReader mReader = mDal.ExecuteReader(_Comm))
                {
                    if (mReader != null)
                    {
                        aCallback(mReader);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }

        public static void ReaderToModel(DbDataReader aReader, MCrownListRpt aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                // A null target returns without touching the reader, so the current row is left
                // unread.
                if (aTargetModel == null) return;
                // With no column list, the reader must expose all nine columns by name. A missing
                // one makes the indexer throw, which is logged and leaves the later fields unset.
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SqlSetID(aReader[MCrownListRpt.sID]);
                    aTargetModel.SqlSetClick(aReader[MCrownListRpt.sClick]);
                    aTargetModel.SqlSetCost(aReader[MCrownListRpt.sCost]);
                    aTargetModel.SqlSetImpression(aReader[MCrownListRpt.sImpression]);
                    aTargetModel.SqlSetCpc(aReader[MCrownListRpt.sCpc]);
                    aTargetModel.SqlSetCtr(aReader[MCrownListRpt.sCtr]);
                    aTargetModel.SqlSetReportDate(aReader[MCrownListRpt.sReportDate]);
                    aTargetModel.SqlSetDeviceType(aReader[MCrownListRpt.sDeviceType]);
                    aTargetModel.SqlSetLastUpdateTime(aReader[MCrownListRpt.sLastUpdateTime]);
                }
                else
                {
                    foreach (SqlColumn mColumn in aColumns)
                    {
                        object mValue = null;
                        // Each requested column is read from the reader before the switch. A name
                        // absent from the result set therefore throws, even if the switch would
                        // ignore it.
                        mValue = aReader[mColumn.ColumnName];
                        switch (mColumn.ColumnName)
                        {
                            case MCrownListRpt.sID:
                                aTargetModel.SqlSetID(mValue);
                                break;
                            case MCrownListRpt.sClick:
                                aTargetModel.SqlSetClick(mValue);
                                break;
                            case MCrownListRpt.sCost:
                                aTargetModel.SqlSetCost(mValue);
                                break;
                            case MCrownListRpt.sImpression:
                                aTargetModel.SqlSetImpression(mValue);
                                break;
                            case MCrownListRpt.sCpc:
                                aTargetModel.SqlSetCpc(mValue);
                                break;
                            case MCrownListRpt.sCtr:
                                aTargetModel.SqlSetCtr(mValue);
                                break;
                            case MCrownListRpt.sReportDate:
                                aTargetModel.SqlSetReportDate(mValue);
                                break;
                            case MCrownListRpt.sDeviceType:
                                aTargetModel.SqlSetDeviceType(mValue);
                                break;
                            case MCrownListRpt.sLastUpdateTime:
                                aTargetModel.SqlSetLastUpdateTime(mValue);
                                break;
                            // Names that are not model columns, such as an aggregate alias, are
                            // read but discarded. For columns {sID, sCost}, only ID and Cost are
                            // set, and the other fields keep whatever the model already held.
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }
        #endregion

        #region --- Manual SQL ---
        #endregion

        #region --- Model ---
        public static void SetAddDefaultBase(DBKey aKey, MCrownListRpt aSource)
        {
            try
            {
                // A null model is ignored without logging.
                if (aSource != null)
                {
                    // Every numeric field is set to zero and DeviceType to the enum value 0,
                    // whatever name that value has.
                    aSource.ID = 0L;
                    aSource.Click = 0L;
                    aSource.Cost = 0;
                    aSource.Impression = 0L;
                    aSource.Cpc = 0;
                    aSource.Ctr = 0;
                    // Both timestamps use local time from separate DateTime.Now calls, so
                    // ReportDate and LastUpdateTime may differ slightly.
                    aSource.ReportDate = DateTime.Now;
                    aSource.DeviceType = (EDeviceType)0;
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }

        public static void Edit(MCrownListRpt aSource, MCrownListRpt aValue, params string[] aValueColumns)
        {
            try
            {
                // Nothing is copied when either model is null. Otherwise only the fields named in
                // aValueColumns are copied from aValue onto aSource, using the same name constants
                // Update takes, so a model can be edited in memory with the column list later sent
                // to the database.
                if (aSource != null && aValue != null)
                {
                    foreach (string mColumn in aValueColumns)
                    {
                        // Unknown names fall through to default and are skipped. An explicit null
                        // aValueColumns makes the foreach throw, which is logged.
                        switch (mColumn)
                        {
                            case MCrownListRpt.sID:
                                aSource.ID = aValue.ID;
                                break;
                            case MCrownListRpt.sClick:
                                aSource.Click = aValue.Click;
                                break;
                            case MCrownListRpt.sCost:
                                aSource.Cost = aValue.Cost;
                                break;
                            case MCrownListRpt.sImpression:
                                aSource.Impression = aValue.Impression;
                                break;
                            case MCrownListRpt.sCpc:
                                aSource.Cpc = aValue.Cpc;
                                break;
                            case MCrownListRpt.sCtr:
                                aSource.Ctr = aValue.Ctr;
                                break;
                            case MCrownListRpt.sReportDate:
                                aSource.ReportDate = aValue.ReportDate;
                                break;
                            case MCrownListRpt.sDeviceType:
                                aSource.DeviceType = aValue.DeviceType;
                                break;
                            case MCrownListRpt.sLastUpdateTime:
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }

        public static void UpdateBak(MCrownListRpt aSource)
        {
            try
            {

            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }

        public static void RestoreBak(MCrownListRpt aSource)
        {
            try
            {

            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }
        #endregion
    }
}
