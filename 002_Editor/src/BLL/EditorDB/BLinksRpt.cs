/*
 * Provides static data-access operations for MLinksRpt rows by building commands through one
 * shared ILinksRpt instance and running them on a DbConnection the caller supplies. The write
 * methods prepare a single command per call, rebind its parameters for each model and add up the
 * affected-row counts. The read methods turn reader rows into models through ReaderToModel, which
 * fills either every known field or only the requested columns. Every public method catches
 * exceptions, logs them and returns a sentinel (-1, 0, null or nothing) instead of throwing, so
 * callers must check what comes back. The date-range GetList takes its connection from a DBHelper
 * built from a DBKey, not from the caller.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using App.Logging;
using Pro.Common;
using Editor.DalInterface.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.CommEnum;

namespace Editor.BLL.EditorDB
{
    public class BLinksRpt
    {
        #region Base

        /// <summary>
        /// Set once when the class is first used and shared by every call. Each command build,
        /// parameter binding, where-condition and execution in this class goes through this
        /// instance, so which data layer runs depends on what DalFactory.EditorDB.LinksRpt returns.
        /// </summary>
        private static ILinksRpt _ILinksRpt = DalFactory.EditorDB.LinksRpt;

        #region 基础

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aList"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MLinksRpt> aList)
        {
            // The insert command is built once, and each model then overwrites its parameters
            // before it runs. The result is the total number of affected rows: three models that
            // each insert one row give 3, and an empty list gives 0 without running anything. This
            // method opens no transaction, so rows written before an exception stay written unless
            // the caller's own transaction undoes them.
            try
            {
                int vResult = 0;
                DbCommand vComm = _ILinksRpt.GetInsertCommand(aConn);
                foreach (MLinksRpt vModel in aList)
                {
                    // Reusing the command depends on SetParameter replacing the values bound for
                    // the previous model before the next execution.
                    _ILinksRpt.SetParameter(vComm, vModel);
                    int vRet = _ILinksRpt.ExecuteNonQuery(vComm);
                    vResult += vRet;
                }
                return vResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // -1 separates failure from a successful call that affected 0 rows. A null aList
                // also lands here, because the foreach throws.
                return -1;
            }
        }

        /// <summary>
        /// 替换
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aList"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MLinksRpt> aList)
        {
            // Works the same way as Insert but with the replace command: one command, parameters
            // rebound per model, and the affected counts summed, with -1 on any exception.
            try
            {
                int vResult = 0;
                DbCommand vComm = _ILinksRpt.GetReplaceCommand(aConn);
                foreach (MLinksRpt vModel in aList)
                {
                    _ILinksRpt.SetParameter(vComm, vModel);
                    int vRet = _ILinksRpt.ExecuteNonQuery(vComm);
                    vResult += vRet;
                }
                return vResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            // All conditions in aWheres go into one delete command that runs once. The result is
            // the row count the execution reports, or -1 on error.
            try
            {
                DbCommand vComm = _ILinksRpt.GetDeleteCommand(aConn, aWheres);
                return _ILinksRpt.ExecuteNonQuery(vComm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <param name="aValueList"></param>
        /// <param name="aValueColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MLinksRpt> aValueList, params string[] aValueColumns)
        {
            // The where-conditions are fixed when the command is built, and each model is bound
            // through SetParameter limited to aValueColumns. The per-model counts are added, so
            // two models that each hit 4 rows return 8. As in Insert, rows updated before a
            // failure are not undone here, and the result becomes -1.
            try
            {
                int vResult = 0;
                DbCommand vComm = _ILinksRpt.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (MLinksRpt vModel in aValueList)
                {
                    _ILinksRpt.SetParameter(vComm, vModel, aValueColumns);
                    int vRet = _ILinksRpt.ExecuteNonQuery(vComm);
                    vResult += vRet;
                }
                return vResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumn"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // The single column name is wrapped in an array so the multi-column update builder
                // can be reused. The value is then bound by column name, so no MLinksRpt instance
                // is needed.
                DbCommand vComm = _ILinksRpt.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                _ILinksRpt.SetParameter(vComm, aValueColumn, aValue);
                return _ILinksRpt.ExecuteNonQuery(vComm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 获取单条数据
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aID"></param>
        /// <param name="aReportDate"></param>
        /// <param name="aDeviceType"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MLinksRpt GetByIndex(DbConnection aConn, long aID, DateTime aReportDate, EDeviceType aDeviceType, params SqlColumn[] aColumns)
        {
            // Finds one row by ID, ReportDate and DeviceType. It returns null both when no row
            // matches and when an error is logged, so the result alone cannot tell the two cases
            // apart.
            try
            {
                List<SqlWhere> vWheres = new List<SqlWhere>();

                //添加默认的过滤条件
                SqlWhere vWhere = null;
                // Each equality is joined with And, so a row must match all three values.
                vWhere = _ILinksRpt.GetWhereEqual(ESqlConnectionSign.And, JW_LinksRpt.CSTR_ID, aID);
                vWheres.Add(vWhere);
                vWhere = _ILinksRpt.GetWhereEqual(ESqlConnectionSign.And, JW_LinksRpt.CSTR_ReportDate, aReportDate);
                vWheres.Add(vWhere);
                vWhere = _ILinksRpt.GetWhereEqual(ESqlConnectionSign.And, JW_LinksRpt.CSTR_DeviceType, aDeviceType);
                vWheres.Add(vWhere);

                List<MLinksRpt> vResult = new List<MLinksRpt>();
                // No sorting or grouping is applied. aColumns limits the selected columns and is
                // passed on to ReaderToModel, so only those fields are filled.
                DbCommand vComm = _ILinksRpt.GetSelectCommand(aConn, vWheres, null, null, aColumns);
                using (DbDataReader vReader = _ILinksRpt.ExecuteReader(vComm))
                {
                    // A null reader is treated as no rows. The break after the first model means
                    // only the first matching row is used, even if the key matches several.
                    if (vReader != null)
                        while (vReader.Read())
                        {
                            MLinksRpt vModel = new MLinksRpt();
                            ReaderToModel(vReader, vModel, aColumns);
                            vResult.Add(vModel);
                            break;
                        }
                }
                return vResult.Count == 0 ? null : vResult[0];
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取数据条数
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            // Selects the literal expression count(1) as the only column under the given filters
            // and converts the scalar with MyConvert.ToInt. An error returns 0, which looks the
            // same as a filter that matches nothing.
            try
            {
                DbCommand vComm = _ILinksRpt.GetSelectCommand(aConn, aWheres, null, null,
                    new SqlColumn[] { new SqlColumn { ColumnName = "count(1)" } });
                return MyConvert.ToInt(_ILinksRpt.ExecuteScalar(vComm));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return 0;
            }
        }



        /// <summary>
        /// 获取数据列表
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MLinksRpt> GetList(DbConnection aConn, List<SqlWhere> aWheres,
                        List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Each row read becomes a new model. No match gives an empty list, while an error
            // gives null, so callers must check for null before they iterate.
            try
            {
                List<MLinksRpt> vResult = new List<MLinksRpt>();
                DbCommand vComm = _ILinksRpt.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader Reader = _ILinksRpt.ExecuteReader(vComm))
                {
                    if (Reader != null)
                        while (Reader.Read())
                        {
                            MLinksRpt vModel = new MLinksRpt();
                            // aColumns is passed on unchanged, so the models are only as complete
                            // as the column list asked for; with no columns, ReaderToModel reads
                            // every known field.
                            ReaderToModel(Reader, vModel, aColumns);
                            vResult.Add(vModel);
                        }
                }
                return vResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取单个值
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres,
                        List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // Returns whatever ExecuteScalar gives for the built select, or null after a
                // logged error. A null result can therefore mean either no value or a failure.
                DbCommand vComm = _ILinksRpt.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                return _ILinksRpt.ExecuteScalar(vComm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取数据阅读器
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aCallback"></param>
        /// <param name="aColumns"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres,
                        List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback,
                        params SqlColumn[] aColumns)
        {
            try
            {
                // The reader goes to aCallback and is disposed by the using block as soon as
                // Invoke returns. The callback must read every row it needs inside that call and
                // must not keep the reader. Exceptions thrown inside the callback are caught and
                // logged here, not passed on.
                DbCommand vComm = _ILinksRpt.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader vReader = _ILinksRpt.ExecuteReader(vComm))
                {
                    if (vReader != null)
                    {
                        aCallback.Invoke(vReader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// Works like the overload above but runs a command the caller has already built. This
        /// skips GetSelectCommand, with the same reader disposal and error logging.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (DbDataReader vReader = _ILinksRpt.ExecuteReader(_Comm))
                {
                    if (vReader != null)
                    {
                        aCallback.Invoke(vReader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }



        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MLinksRpt aTargetModel, params SqlColumn[] aColumns)
        {
            // Copies values from the reader's current row into aTargetModel. A null model is
            // ignored. An exception is logged and ends the copy early, so fields assigned before
            // it keep their new values and the rest stay as they were.
            try
            {
                if (aTargetModel == null)
                    return;

                // With no column list, all nine known columns are read by name, so the result set
                // must contain each of them. A missing one makes the lookup throw partway through,
                // leaving the model partly filled.
                if (aColumns == null || aColumns.Length == 0)
                {

                    // Raw reader values, DBNull included, are handed to the SqlSet methods
                    // unchanged, so any conversion or null handling happens inside those setters.
                    aTargetModel.SqlSetID(aReader[JW_LinksRpt.CSTR_ID]);

                    aTargetModel.SqlSetClick(aReader[JW_LinksRpt.CSTR_Click]);

                    aTargetModel.SqlSetCost(aReader[JW_LinksRpt.CSTR_Cost]);

                    aTargetModel.SqlSetImpression(aReader[JW_LinksRpt.CSTR_Impression]);

                    aTargetModel.SqlSetCpc(aReader[JW_LinksRpt.CSTR_Cpc]);

                    aTargetModel.SqlSetCtr(aReader[JW_LinksRpt.CSTR_Ctr]);

                    aTargetModel.SqlSetReportDate(aReader[JW_LinksRpt.CSTR_ReportDate]);

                    aTargetModel.SqlSetDeviceType(aReader[JW_LinksRpt.CSTR_DeviceType]);

                    aTargetModel.SqlSetLastUpdateTime(aReader[JW_LinksRpt.CSTR_LastUpdateTime]);
                    return;
                }

                object vColVal = null;
                // With a column list, each requested column is routed to its setter by matching
                // ColumnName against the same constants used to build the SQL. Names that match
                // none of the nine cases fall to default and change nothing.
                foreach (SqlColumn vColumn in aColumns)
                {
                    // The value is read before the switch, so a requested column that is missing
                    // from the result throws even when its name would fall to default.
                    vColVal = aReader[vColumn.ColumnName];
                    switch (vColumn.ColumnName)
                    {
                        case JW_LinksRpt.CSTR_ID:
                            aTargetModel.SqlSetID(vColVal);
                            break;
                        case JW_LinksRpt.CSTR_Click:
                            aTargetModel.SqlSetClick(vColVal);
                            break;
                        case JW_LinksRpt.CSTR_Cost:
                            aTargetModel.SqlSetCost(vColVal);
                            break;
                        case JW_LinksRpt.CSTR_Impression:
                            aTargetModel.SqlSetImpression(vColVal);
                            break;
                        case JW_LinksRpt.CSTR_Cpc:
                            aTargetModel.SqlSetCpc(vColVal);
                            break;
                        case JW_LinksRpt.CSTR_Ctr:
                            aTargetModel.SqlSetCtr(vColVal);
                            break;
                        case JW_LinksRpt.CSTR_ReportDate:
                            aTargetModel.SqlSetReportDate(vColVal);
                            break;
                        case JW_LinksRpt.CSTR_DeviceType:
                            aTargetModel.SqlSetDeviceType(vColVal);
                            break;
                        case JW_LinksRpt.CSTR_LastUpdateTime:
                            aTargetModel.SqlSetLastUpdateTime(vColVal);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSource"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MLinksRpt aSource)
        {
            // Prepares a model for a new record: the numeric fields become 0, both dates become
            // the current local time and DeviceType becomes the enum's zero value. A null model is
            // ignored.
            try
            {
                if (aSource == null)
                    return;

                aSource.ID = 0;

                aSource.Click = 0;

                aSource.Cost = 0;

                aSource.Impression = 0;

                aSource.Cpc = 0;

                aSource.Ctr = 0;

                // ReportDate and LastUpdateTime each read DateTime.Now separately, so the two
                // values can differ slightly.
                aSource.ReportDate = DateTime.Now;

                aSource.DeviceType = default(EDeviceType);

                aSource.LastUpdateTime = DateTime.Now;

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumns"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Edit(MLinksRpt aSource, MLinksRpt aValue, params string[] aValueColumns)
        {
            // Copies only the fields named in aValueColumns from aValue onto aSource, matching by
            // the same column-name constants the SQL methods use. For example, passing Click and
            // Cost copies those two fields and leaves the other seven untouched. An empty list
            // copies nothing, unknown names are skipped, and an explicit null array makes the
            // foreach throw, which is logged.
            try
            {
                if (aSource == null || aValue == null)
                    return;

                foreach (string vColumn in aValueColumns)
                {
                    switch (vColumn)
                    {
                        case JW_LinksRpt.CSTR_ID:
                            aSource.ID = aValue.ID;
                            break;
                        case JW_LinksRpt.CSTR_Click:
                            aSource.Click = aValue.Click;
                            break;
                        case JW_LinksRpt.CSTR_Cost:
                            aSource.Cost = aValue.Cost;
                            break;
                        case JW_LinksRpt.CSTR_Impression:
                            aSource.Impression = aValue.Impression;
                            break;
                        case JW_LinksRpt.CSTR_Cpc:
                            aSource.Cpc = aValue.Cpc;
                            break;
                        case JW_LinksRpt.CSTR_Ctr:
                            aSource.Ctr = aValue.Ctr;
                            break;
                        case JW_LinksRpt.CSTR_ReportDate:
                            aSource.ReportDate = aValue.ReportDate;
                            break;
                        case JW_LinksRpt.CSTR_DeviceType:
                            aSource.DeviceType = aValue.DeviceType;
                            break;
                        case JW_LinksRpt.CSTR_LastUpdateTime:
                            aSource.LastUpdateTime = aValue.LastUpdateTime;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateBak(MLinksRpt aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RestoreBak(MLinksRpt aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region 扩展

        /// <summary>
        /// 获取数据列表
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aStartData"></param>
        /// <param name="aEndDate"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MLinksRpt> GetList(DBKey aKey, DateTime aStartData, DateTime aEndDate, List<SqlWhere> aWheres,
                        List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Builds its select with GetSelectFullCommand over the range aStartData to aEndDate,
            // plus the given filters, sorts, groups and columns. The connection comes from a
            // DBHelper constructed from aKey instead of a connection passed in. Returns an empty
            // list when nothing matches and null after a logged error.
            try
            {
                List<MLinksRpt> vResult = new List<MLinksRpt>();
                DBHelper vHelper = new DBHelper(aKey);
                DbCommand vComm = _ILinksRpt.GetSelectFullCommand(vHelper.Conn, aStartData, aEndDate, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader vReader = _ILinksRpt.ExecuteReader(vComm))
                {
                    if (vReader != null)
                    {
                        while (vReader.Read())
                        {
                            // Only ID is copied from each row, whatever aColumns asks for. Every
                            // other field keeps the value a new MLinksRpt starts with.
                            MLinksRpt vModel = new MLinksRpt();

                            object vValue = null;
                            vValue = vReader[JW_LinksRpt.CSTR_ID];
                            // A DBNull ID is skipped, so that row's model keeps its initial ID,
                            // and only non-null values reach MyConvert.ToLong.
                            if (vValue != DBNull.Value)
                                vModel.ID = MyConvert.ToLong(vValue);

                            vResult.Add(vModel);
                        }
                    }
                }
                return vResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        #endregion

        #endregion
    }


}
