/*
 * Static business-layer helpers read and write city report rows through one shared data-access
 * object. Each write method resolves a connection from a DBKey, builds a single command, binds
 * each MCityReport onto it and adds up the affected-row counts. Reads pass through ReaderToModel,
 * which copies reader columns onto an MCityReport, either the fifteen known columns or just the
 * requested ones. For grids, GridLoadData calls GetListData, which picks GetListSingle or
 * GetListAll by the filter's IsSingleDay flag; both wrap each row in a VCity labelled from the
 * filter, and GridLoadData then puts the rows back into the caller's ID order. Every public method
 * catches all exceptions, logs them and returns -1, null or nothing, so callers have to check the
 * result.
 */
using System;
using Report.Model.ReportDB.TableColumn;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Pro.Common;
using Report.Bll.BLLManager;
using Report.Bll.Log;
using Report.DataInterface.ReportDB.Basic;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Model.Log;
using Report.Model.ReportDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Console = System.Console ;

namespace Report.Bll.RegionReport
{
    /// <summary>
    /// Holds no per-call state: every method is static and works through the shared _DataSqlite
    /// object and the connection supplied by GetConn.
    /// </summary>
    public class BCityReport
    {
        #region 变量定义

        /// <summary>
        /// Set once, when the type is first initialised, and shared by every method and every
        /// caller. It builds all commands, binds parameters and executes them.
        /// </summary>
        static ICityReport _DataSqlite = BLLFactory.CityReport;

        #endregion

        #region 基本方法

        /// <summary>
        /// 获取连接
        /// </summary>
        /// <param name="aKey"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static DbConnection GetConn(DBKey aKey)
        {
            // Looks up the connection registered under aKey. Nothing in this class opens, closes
            // or disposes the returned connection.
            return BLLManager.BLLFactory.DBManager.DbCon.GetConn(aKey);
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DBKey aKey, List<MCityReport> aList)
        {
            // Example: a list of three rows that each affect one row returns 3. An empty list
            // returns 0 without running anything. A null list throws inside the loop and returns
            // -1. Rows run before a failure are not rolled back here, and the -1 hides how many
            // were written.
            try
            {
                var count = 0;
                var conn = GetConn(aKey);
                // The command is built once, before the loop, and reused for every item.
                var comm = _DataSqlite.GetInsertCommand(conn);
                foreach (var temp in aList)
                {
                    // Rebinding the same command overwrites the previous item's values, so the
                    // items run one after another as separate statements.
                    _DataSqlite.SetParameter(comm, temp);
                    var ret = _DataSqlite.ExecuteNonQuery(comm);
                    count += ret;
                }
                return count;
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
                return -1;
            }
        }

        /// <summary>
        /// 覆盖数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DBKey aKey, List<MCityReport> aList)
        {
            // Works the same way as Insert, including the summed count and the -1 on any failure,
            // but uses the replace command.
            try
            {
                var count = 0;
                var conn = GetConn(aKey);
                // Only the command kind differs from Insert. Binding and execution per item are
                // the same.
                var comm = _DataSqlite.GetReplaceCommand(conn);
                foreach (var temp in aList)
                {
                    _DataSqlite.SetParameter(comm, temp);
                    var ret = _DataSqlite.ExecuteNonQuery(comm);
                    count += ret;
                }
                return count;
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
                return -1;
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DBKey aKey, List<SqlWhere> aWheres)
        {
            // Runs a single statement built from aWheres and returns its affected-row count, or -1
            // if building or running it throws.
            try
            {
                var conn = GetConn(aKey);
                var comm = _DataSqlite.GetDeleteCommand(conn, aWheres);
                return _DataSqlite.ExecuteNonQuery(comm);
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
                return -1;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, List<MCityReport> aValueList, params string[] aValueColumns)
        {
            try
            {
                var count = 0;
                var conn = GetConn(aKey);
                // The where list and the set of columns to write are fixed when the command is
                // built. Every item in aValueList then runs against that same command.
                var comm = _DataSqlite.GetUpdateCommand(conn, aWheres, aValueColumns);
                foreach (var temp in aValueList)
                {
                    // Each item is bound with the same aValueColumns list that shaped the command,
                    // so the names must match the ones used in GetUpdateCommand.
                    _DataSqlite.SetParameter(comm, temp, aValueColumns);
                    var ret = _DataSqlite.ExecuteNonQuery(comm);
                    count += ret;
                }
                return count;
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
                return -1;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            // Single-value form of Update: one column, one value, one execution. Returns the
            // affected-row count or -1.
            try
            {
                var conn = GetConn(aKey);
                // The one column is wrapped in an array so the same multi-column update builder
                // can be reused.
                var comm = _DataSqlite.GetUpdateCommand(conn, aWheres, new string[] { aValueColumn });
                // This overload binds the raw value by column name instead of reading it from a
                // model.
                _DataSqlite.SetParameter(comm, aValueColumn, aValue);

                return _DataSqlite.ExecuteNonQuery(comm);
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
                return -1;
            }
        }

        /// <summary>
        /// 根据索引
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MCityReport GetByIndex(DbConnection aConn, long aCityID, long aPlanID, long aGroupID, DateTime aRDate, short aRType, params SqlColumn[] aColumns)
        {
            // Takes an open connection from the caller rather than a DBKey. Returns null both when
            // no row matches and when anything throws, so a caller cannot tell the two apart.
            try
            {
                // Five equality conditions joined with And on CityID, PlanID, GroupID, RDate and
                // RType. A row must match all five.
                var wheres = new List<SqlWhere>();

                var where = _DataSqlite.GetWhereEqual(ESqlConnectionSign.And, ECityReport.CityID, aCityID);
                wheres.Add(where);

                where = _DataSqlite.GetWhereEqual(ESqlConnectionSign.And, ECityReport.PlanID, aPlanID);
                wheres.Add(where);

                where = _DataSqlite.GetWhereEqual(ESqlConnectionSign.And, ECityReport.GroupID, aGroupID);
                wheres.Add(where);

                where = _DataSqlite.GetWhereEqual(ESqlConnectionSign.And, ECityReport.RDate, aRDate);
                wheres.Add(where);

                where = _DataSqlite.GetWhereEqual(ESqlConnectionSign.And, ECityReport.RType, aRType);
                wheres.Add(where);

                var temps = new List<MCityReport>();
                // No sort or grouping is passed, so if several rows match, the row returned is the
                // first one the database yields.
                var comm =_DataSqlite.GetSelectCommand(aConn, wheres, null, null, aColumns);
                using ( var reader = _DataSqlite.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        // The loop reads at most one row, because of the break below.
                        while (reader.Read())
                        {
                            var temp = new MCityReport();
                            // aColumns is passed through, so only the selected columns are copied.
                            // With no columns, all fifteen are read, and the select has to return
                            // every one of them.
                            ReaderToModel(reader, temp, aColumns);
                            temps.Add(temp);
                            //只需要一条记录就退出
                            break;
                        }
                    }
                }
                // An empty list means the reader was null or had no rows.
                return temps.Count == 0 ? null : temps[0];
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
                return null;
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Returns whatever the wrapper's ExecuteScalar yields, or null on any exception. A
            // null result therefore does not by itself tell failure apart from an empty result.
            try
            {
                var conn = GetConn(aKey);
                var comm = _DataSqlite.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);
                return _DataSqlite.ExecuteScalar(comm);
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
                return null;
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                var conn = GetConn(aKey);
                var comm = _DataSqlite.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed as soon as the callback returns. The callback has to
                // consume every row synchronously and must not keep the reader.
                using (DbDataReader reader = _DataSqlite.ExecuteReader(comm))
                {
                    // If the wrapper returns no reader, the callback is simply never invoked, and
                    // the caller gets no signal.
                    if (reader != null)
                    {
                        //回调返回
                        aCallback(reader);
                    }
                }
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
            }
        }

        /// <summary>
        /// Same callback contract as the other overload, but runs a command that was already built,
        /// such as the one returned by GridSelectIndexCommand.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // Exceptions thrown inside the callback are caught and logged here as well, so
                // they never reach the caller.
                using (DbDataReader reader = _DataSqlite.ExecuteReader(_Comm))
                {
                    if (reader != null)
                    {
                        //回调返回
                        aCallback(reader);
                    }
                }
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
            }
        }

        /// <summary>
        /// 读取转化为实体类
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MCityReport aTargetModel, params SqlColumn[] aColumns)
        {
            // Values are passed raw to the model's Set methods, including DBNull, and any
            // conversion happens inside those setters.
            try
            {
                // A null target returns quietly without touching the reader.
                if (aTargetModel == null)
                {
                    return;
                }
                // With null or empty aColumns, all fifteen columns are read by name. If one is
                // missing from the reader, the indexer throws, the error is logged, and the model
                // keeps the fields that were set before it.
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SetID(aReader[ECityReport.ID]);
                    aTargetModel.SetCityID(aReader[ECityReport.CityID]);
                    aTargetModel.SetCityName(aReader[ECityReport.CityName]);
                    aTargetModel.SetProvinceName(aReader[ECityReport.ProvinceName]);
                    aTargetModel.SetPlanID(aReader[ECityReport.PlanID]);
                    aTargetModel.SetPlanName(aReader[ECityReport.PlanName]);
                    aTargetModel.SetGroupID(aReader[ECityReport.GroupID]);
                    aTargetModel.SetGroupName(aReader[ECityReport.GroupName]);
                    aTargetModel.SetRDate(aReader[ECityReport.RDate]);
                    aTargetModel.SetRType(aReader[ECityReport.RType]);
                    aTargetModel.SetRCost(aReader[ECityReport.RCost]);
                    aTargetModel.SetRImpression(aReader[ECityReport.RImpression]);
                    aTargetModel.SetRClick(aReader[ECityReport.RClick]);
                    aTargetModel.SetRCtr(aReader[ECityReport.RCtr]);
                    aTargetModel.SetRCpc(aReader[ECityReport.RCpc]);
                }
                else
                {
                    //构造列名匹配
                    foreach (var temp in aColumns)
                    {
                        //获取值
                        object val = null;
                        // Every requested column is read from the reader first. A column whose
                        // name is not one of the cases below is read and then ignored.
                        val = aReader[temp.ColumnName];
                        switch (temp.ColumnName)
                        {
                            case ECityReport.ID:
                                aTargetModel.SetID(val);
                                break;
                            case ECityReport.CityID:
                                aTargetModel.SetCityID(val);
                                break;
                            case ECityReport.CityName:
                                aTargetModel.SetCityName(val);
                                break;
                            case ECityReport.ProvinceName:
                                aTargetModel.SetProvinceName(val);
                                break;
                            case ECityReport.PlanID:
                                aTargetModel.SetPlanID(val);
                                break;
                            case ECityReport.PlanName:
                                aTargetModel.SetPlanName(val);
                                break;
                            case ECityReport.GroupID:
                                aTargetModel.SetGroupID(val);
                                break;
                            case ECityReport.GroupName:
                                aTargetModel.SetGroupName(val);
                                break;
                            case ECityReport.RDate:
                                aTargetModel.SetRDate(val);
                                break;
                            case ECityReport.RType:
                                aTargetModel.SetRType(val);
                                break;
                            case ECityReport.RCost:
                                aTargetModel.SetRCost(val);
                                break;
                            case ECityReport.RImpression:
                                aTargetModel.SetRImpression(val);
                                break;
                            case ECityReport.RClick:
                                aTargetModel.SetRClick(val);
                                break;
                            case ECityReport.RCtr:
                                aTargetModel.SetRCtr(val);
                                break;
                            case ECityReport.RCpc:
                                aTargetModel.SetRCpc(val);
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
            }
        }

        /// <summary>
        /// 赋值默认值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MCityReport aSource)
        {
            try
            {
                // Resets the listed fields to zero or empty strings and RDate to the current local
                // time. ID, PlanID and GroupID are left unchanged. A null model is ignored.
                if (aSource != null)
                {
                    aSource.CityID = 0;
                    aSource.CityName = string.Empty;
                    aSource.ProvinceName = string.Empty;
                    aSource.PlanName = string.Empty;
                    aSource.GroupName = string.Empty;
                    aSource.RDate = DateTime.Now;
                    aSource.RType = 0;
                    aSource.RCost = 0;
                    aSource.RImpression = 0;
                    aSource.RClick = 0;
                    aSource.RCtr = 0;
                    aSource.RCpc = 0;
                }
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
            }
        }

        /// <summary>
        /// 编辑基础类
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MCityReport aSource, MCityReport aValue, params string[] aValueColumns)
        {
            try
            {
                // Copies from aValue to aSource only the columns named in aValueColumns. Names
                // without a case, ID among them, change nothing. An empty list leaves aSource as
                // it was. A null list throws in the loop and is logged.
                if (aSource != null && aValue != null)
                {
                    foreach (var tempCol in aValueColumns)
                    {
                        switch (tempCol)
                        {
                            case ECityReport.CityID:
                                aSource.CityID = aValue.CityID;
                                break;
                            case ECityReport.CityName:
                                aSource.CityName = aValue.CityName;
                                break;
                            case ECityReport.ProvinceName:
                                aSource.ProvinceName = aValue.ProvinceName;
                                break;
                            case ECityReport.PlanID:
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case ECityReport.PlanName:
                                aSource.PlanName = aValue.PlanName;
                                break;
                            case ECityReport.GroupID:
                                aSource.GroupID = aValue.GroupID;
                                break;
                            case ECityReport.GroupName:
                                aSource.GroupName = aValue.GroupName;
                                break;
                            case ECityReport.RDate:
                                aSource.RDate = aValue.RDate;
                                break;
                            case ECityReport.RType:
                                aSource.RType = aValue.RType;
                                break;
                            case ECityReport.RCost:
                                aSource.RCost = aValue.RCost;
                                break;
                            case ECityReport.RImpression:
                                aSource.RImpression = aValue.RImpression;
                                break;
                            case ECityReport.RClick:
                                aSource.RClick = aValue.RClick;
                                break;
                            case ECityReport.RCtr:
                                aSource.RCtr = aValue.RCtr;
                                break;
                            case ECityReport.RCpc:
                                aSource.RCpc = aValue.RCpc;
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
            }
        }

        /// <summary>
        /// 修改前设置修改备用字段
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MCityReport aSource)
        {
            try
            {

            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
            }
        }

        /// <summary>
        /// 撤回操作
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MCityReport aSource)
        {
            try
            {

            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
            }
        }

        #endregion

        #region 附加方法

        #region List根据IDs重新生成顺序集合


        /// <summary>
        /// 查询数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, BaseReportFileFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // Returns an empty list, never null, when there are no IDs or when loading fails.
            var result = new List<object>();

            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return result;
                }

                // Maps each ID to its position in aUUIDs. With duplicates, the later position
                // wins: for [7, 3, 7], 7 maps to 2 and 3 maps to 1.
                var dicpost = new ConcurrentDictionary<long, int>();
                for (var i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }
                var temps = new List<VCity>();
                // GetListData returns null on failure, which the next check handles by leaving the
                // result empty.
                temps = GetListData(aKey, aRecordReportFilter, aUUIDs, aColumns);
                if (temps != null && temps.Count > 0)
                {
                    // Orders rows by their ID's position in aUUIDs. Example: aUUIDs [30, 10, 20]
                    // and rows with IDs 10, 20, 30 give positions 1, 2 and 0, so the output order
                    // is 30, 10, 20.
                    temps.Sort((xm, ym) =>
                    {
                        int x = -1, y = -1;
                        var xValue = -1;
                        var yValue = -1;
                        // A row whose ID is not in the map keeps position -1 and sorts ahead of
                        // every listed row.
                        if (dicpost.TryGetValue(xm.ID, out x))
                        {
                            xValue = x;
                        }
                        if (dicpost.TryGetValue(ym.ID, out y))
                        {
                            yValue = y;
                        }

                        // List.Sort is not stable, so rows that share a position, such as several
                        // rows with the same ID, can come out in any order among themselves.
                        if (xValue > yValue)
                        {
                            return 1;
                        }
                        else if (xValue < yValue)
                        {
                            return -1;
                        }
                        return 0;
                    });
                    foreach (var temp in temps)
                    {
                        result.Add(temp);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here go to MyLog rather than BllLog, which the basic methods above use.
                MyLog.Log.Print.Error(ex);
            }

            return result;
        }

        #endregion

        #region 统计分页


        /// <summary>
        /// 获取统计分页数据SQL生成
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, BaseReportFileFilter fileFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts,
                                         SqlColumn aIndexColumn)
        {
            try
            {
                var conn = GetConn(aKey);
                // Builds, but does not run, a select of just the index column, passing no ID list
                // and no grouping. The caller runs it, for example through the DbCommand overload
                // of GetDataReader, and it returns null if building fails.
                var comm = _DataSqlite.GetSelectSingleCommand(conn, fileFilter, null, aWheres, aSorts, null,
                                                  new SqlColumn[] { aIndexColumn });
                return comm;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }
        #endregion

        #region 统计实例查询
        /// <summary>
        /// 查询数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MCityReport> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // Returns an empty list when the reader is null or has no rows, and null only when
                // an exception is caught. That lets a caller tell failure apart from an empty
                // result.
                var temps = new List<MCityReport>();
                var conn = GetConn(aKey);
                var comm = _DataSqlite.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);
                using (var reader = _DataSqlite.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            var temp = new MCityReport();
                            // aColumns shapes the select and also limits which model fields are
                            // filled.
                            ReaderToModel(reader, temp, aColumns);
                            temps.Add(temp);
                        }
                    }
                }
                return temps;
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
                return null;
            }
        }

        #endregion
        #region 统计实例查询
        /// <summary>
        /// 查询数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<VCity> GetListAll(DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                var temps = new List<VCity>();
                var conn = GetConn(aKey);
                // The filter and the ID list go to the same single-select builder that
                // GetListSingle uses. Which one runs is decided by GetListData.
                var comm = _DataSqlite.GetSelectSingleCommand(conn, fileFilter, IDs, aWheres, aSorts, aGroups, aColumns);
                using (var reader = _DataSqlite.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            var temp = new VCity();
                            var mtemp = new MCityReport();
                            // Always maps all fifteen columns, whatever aColumns is. A narrower
                            // select makes ReaderToModel log a missing column and leave the model
                            // partly filled.
                            ReaderToModel(reader, mtemp, null);
                            temp.CopyNew(mtemp);
                            // A null fileFilter throws here, and the method returns null.
                            temp.VAccountName = fileFilter.AccountName;
                            // Every row gets the same label: the filter's start and end dates in
                            // the current culture's short format, joined by a hyphen.
                            temp.VDateRange = fileFilter.StartDate.ToShortDateString() + "-" + fileFilter.EndDate.ToShortDateString();
                            temps.Add(temp);
                        }
                    }
                }
                return temps;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<VCity> GetListData(DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs, params SqlColumn[] aColumns)
        {
            try
            {
                // Empty or null IDs give an empty list before the filter is touched, so no query
                // runs.
                if (IDs == null || IDs.Count == 0)
                {
                    return new List<VCity>();
                }

                // Reading IsSingleDay on a null fileFilter throws, which is caught, and the method
                // returns null.
                if (fileFilter.IsSingleDay)
                {
                    // Both branches pass null wheres, sorts and groups, so only the filter, the
                    // IDs and the columns shape the query.
                    return GetListSingle(aKey,fileFilter, IDs, null, null, null, aColumns);
                }
                else
                {
                    return GetListAll(aKey, fileFilter, IDs, null, null, null, aColumns);
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<VCity> GetListSingle(DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                var temps = new List<VCity>();
                var conn = GetConn(aKey);
                var comm = _DataSqlite.GetSelectSingleCommand(conn, fileFilter, IDs, aWheres, aSorts, aGroups, aColumns);
                using (var reader = _DataSqlite.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            var temp = new VCity();
                            var mtemp = new MCityReport();
                            // After the full mapping, five metric columns are read again and
                            // assigned directly. A DBNull value is skipped, so that field keeps
                            // whatever ReaderToModel set.
                            ReaderToModel(reader, mtemp, null);
                            object val;
                            val = reader[ECityReport.RCtr];
                            if (val != DBNull.Value)
                            {
                                // Unboxing with (long) works only if the reader returns a boxed
                                // Int64. Any other type throws, the outer catch logs it, and the
                                // whole call returns null.
                                mtemp.RCtr = (long)val;
                            }
                            val = reader[ECityReport.RImpression];
                            if (val != DBNull.Value)
                            {
                                mtemp.RImpression = (long)val;
                            }
                            val = reader[ECityReport.RClick];
                            if (val != DBNull.Value)
                            {
                                mtemp.RClick = (long)val;
                            }
                            val = reader[ECityReport.RCpc];
                            if (val != DBNull.Value)
                            {
                                mtemp.RCpc = MyConvert.ToDouble(val);
                            }
                            val = reader[ECityReport.RCost];
                            if (val != DBNull.Value)
                            {
                                mtemp.RCost = MyConvert.ToDouble(val);
                            }
                            temp.CopyNew(mtemp);
                            temp.VAccountName = fileFilter.AccountName;
                            // Compares the copied VCity's RDate with the fixed date literal parsed
                            // by MyConvert.ToDateTime. On a match the label is today's short date;
                            // otherwise it is the row's own date.
                            if (temp.RDate == MyConvert.ToDateTime("1900/1/1", ""))
                            {
                                temp.VDateRange = DateTime.Now.ToShortDateString();
                            }
                            else
                            {
                                temp.VDateRange = mtemp.RDate.ToShortDateString();
                            }

                            temps.Add(temp);
                        }
                    }
                }
                // Like GetListAll, this returns an empty list when there are no rows and null on
                // any caught exception.
                return temps;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }



        #endregion
        #endregion
    }
}
