/*
 * Provides static insert, replace, delete, update and query operations for MMobileShortSublinksRpt
 * rows, plus helpers that copy reader rows and chosen fields into that model. Most database
 * methods ask the shared IDal object for a DbCommand, fill its parameters, run it, and turn the
 * result into a row count, a model, a list or a scalar. Row mapping goes through ReaderToModel,
 * which GetByIndex and the connection-based GetList share. Each public method catches its own
 * exceptions, logs them, and returns a sentinel such as -1, 0 or null, or nothing, instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Pro.Common;

using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.DalSQLite.EditorDB;

using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.DalInterface.Basic;
using System.Runtime.CompilerServices;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinksRpt
    {
        /// <summary>
        /// Data-access object shared by every static method of the class. It is set once by the
        /// static constructor and never reassigned afterwards.
        /// </summary>
        static IMobileShortSublinksRpt IDal;

        static BMobileShortSublinksRpt()
        {
            // Runs once, before the first use of the type. If the factory throws here, later calls
            // fail with a TypeInitializationException rather than reaching the try blocks below.
            IDal = DalFactory.EditorDB.MobileShortSublinksRpt;
        }

        #region 添加数据库数据

        /// <summary>
        /// 添加数据 - delphi: 188
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aList">数据List</param>
        /// <returns>返回值大于0代表OK, 其余值失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MMobileShortSublinksRpt> aList)
        {
            try
            {
                int result = 0;

                // The insert command is built once and reused for every item. Only its parameter
                // values change between executions.
                DbCommand comm = IDal.GetInsertCommand(aConn);

                foreach (MMobileShortSublinksRpt item in aList)
                {
                    // Parameters must be set before each execution. Otherwise the command would
                    // run again with the previous item's values.
                    IDal.SetParameter(comm, item);
                    int ret = IDal.ExecuteNonQuery(comm);
                    // Row counts are summed across items. For example, three items that each
                    // insert one row return 3. An empty list returns 0, which the documented
                    // contract counts as failure.
                    result += ret;
                }

                return result;
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error(E);
                // If a later item fails, -1 is returned even though earlier items may already have
                // been written. This method starts no transaction of its own.
                return -1;
            }
        }

        #endregion

        #region 替换数据库数据

        /// <summary>
        /// 替换数据 - delphi: 1930
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aList">数据List</param>
        /// <returns>返回值大于0代表OK, 其余值失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MMobileShortSublinksRpt> aList)
        {
            try
            {
                int result = 0;

                // Same reuse pattern as Insert, except the command comes from GetReplaceCommand.
                // Per-item counts are summed the same way.
                DbCommand comm = IDal.GetReplaceCommand(aConn);

                foreach (MMobileShortSublinksRpt item in aList)
                {
                    IDal.SetParameter(comm, item);
                    int ret = IDal.ExecuteNonQuery(comm);
                    result += ret;
                }

                // Total rows affected across all items. An empty list gives 0.
                return result;
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error(E);
                return -1;
            }
        }

        #endregion

        #region 删除数据库中的数据

        /// <summary>
        /// 删除 - delphi: 3637
        /// </summary>
        /// <param name="aConn">数据源</param>
        /// <param name="aWheres">Where条件</param>
        /// <returns>大于0为OK, 其余失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // All conditions go into one command, so a single execution removes every matching
                // row.
                DbCommand comm = IDal.GetDeleteCommand(aConn, aWheres);
                // Returns the number of rows affected. A filter that matches nothing gives 0,
                // which the documented contract treats as not OK.
                return IDal.ExecuteNonQuery(comm);
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error(E);
                return -1;
            }
        }

        #endregion

        #region 更新数据库数据

        /// <summary>
        /// 更新 - delphi无
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aWheres">Where条件信息</param>
        /// <param name="aValueList">值信息</param>
        /// <param name="aValueColumns">需要更新的列</param>
        /// <returns>返回值大于0代表OK, 其余值失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MMobileShortSublinksRpt> aValueList, params string[] aValueColumns)
        {
            try
            {
                int result = 0;

                // The conditions and the column list are fixed when the command is built. Every
                // item is applied against that same command.
                DbCommand comm = IDal.GetUpdateCommand(aConn, aWheres, aValueColumns);

                foreach (MMobileShortSublinksRpt item in aValueList)
                {
                    // The same column list is passed on so that only those columns' values are
                    // bound for this item.
                    IDal.SetParameter(comm, item, aValueColumns);
                    int ret = IDal.ExecuteNonQuery(comm);
                    // Counts are summed. For example, two items that each update one row give 2.
                    result += ret;
                }

                return result;
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error(E);
                return -1;
            }
        }

        /// <summary>
        /// 更新 - delphi无
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aWheres">Where条件信息</param>
        /// <param name="aValue">值信息</param>
        /// <param name="aValueColumn">需要更新的列</param>
        /// <returns>返回值大于0代表OK, 其余值失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // Wraps the single column in a one-element array so the same update-command
                // builder serves both overloads.
                DbCommand comm = IDal.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                IDal.SetParameter(comm, aValueColumn, aValue);
                // Returns the number of rows changed, or -1 from the catch below if an exception
                // occurs.
                return IDal.ExecuteNonQuery(comm);
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error(E);
                return -1;
            }
        }

        #endregion

        #region 从数据库获取数据

        /// <summary>
        /// 获取指定索引的数据 - delphi: 4297
        /// </summary>
        /// <param name="aConn">数据源</param>
        /// <param name="aID">ID</param>
        /// <param name="aReportDate">报告日期</param>
        /// <param name="aDeviceType">设备类型</param>
        /// <param name="aColumns">需要查询的列,如果不传,就是所有列</param>
        /// <returns>MMobileShortSublinksRpt</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MMobileShortSublinksRpt GetByIndex(DbConnection aConn, long aID, DateTime aReportDate, Editor.Domain.CommEnum.EDeviceType aDeviceType, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> wheresel = new List<SqlWhere>();
                SqlWhere temp;
                // The three equality conditions on ID, report date and device type are all joined
                // with And. Only a row matching all three is selected.
                temp = IDal.GetWhereEqual(ESqlConnectionSign.And, aFIELD_SESS_ID, aID);
                wheresel.Add(temp);
                temp = IDal.GetWhereEqual(ESqlConnectionSign.And, aFIELD_SESS_REPORTDATE, aReportDate);
                wheresel.Add(temp);
                temp = IDal.GetWhereEqual(ESqlConnectionSign.And, aFIELD_SESS_DEVICETYPE, aDeviceType);
                wheresel.Add(temp);

                List<MMobileShortSublinksRpt> list = new List<MMobileShortSublinksRpt>();
                // Null sorts and groups mean the query has no ordering or grouping. An empty
                // aColumns array asks for all columns, matching ReaderToModel's all-columns
                // branch.
                DbCommand comm = IDal.GetSelectCommand(aConn, wheresel, null, null, aColumns);
                using (DbDataReader reader = IDal.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MMobileShortSublinksRpt tempRes = new MMobileShortSublinksRpt();
                            ReaderToModel(reader, tempRes, aColumns);
                            list.Add(tempRes);
                            // Stops after the first row, so at most one model is built even if
                            // several rows match.
                            break;
                        }
                    }
                }

                // Returns null both when nothing matched and when an exception was logged, so
                // callers cannot tell these two cases apart.
                if (list.Count > 0)
                    return list[0];

                return null;
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error(E);
                return null;
            }
        }

        /// <summary>
        /// 获取满足Where指定条件的个数 - delphi: 5443
        /// </summary>
        /// <param name="aConn">数据源</param>
        /// <param name="aWheres">Where条件</param>
        /// <returns>个数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // Selects a single column named by aFIELD_COUNT. ExecuteScalar reads the first
                // column of the first row.
                SqlColumn sqlColumn = new SqlColumn(){ ColumnName = aFIELD_COUNT };
                DbCommand comm = IDal.GetSelectCommand(aConn, aWheres, null, null, sqlColumn);
                // MyConvert.ToInt turns the scalar object into an int.
                return Pro.Common.MyConvert.ToInt(IDal.ExecuteScalar(comm));
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error(E);
                // Returns 0 on error, which looks the same as a filter that matched no rows.
                return 0;
            }
        }

        /// <summary>
        /// 获取满足Where指定条件的列表
        /// </summary>
        /// <param name="aConn">数据源</param>
        /// <param name="aWheres">Where条件</param>
        /// <param name="aSorts">排序信息</param>
        /// <param name="aGroups">分组信息</param>
        /// <param name="aColumns">需要查询的列,如果不传,就是所有列</param>
        /// <returns>MMobileShortSublinksRpt列表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MMobileShortSublinksRpt> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MMobileShortSublinksRpt> list = new List<MMobileShortSublinksRpt>();
                // Sorting, grouping and column choice are all passed straight through to the
                // command builder.
                DbCommand comm = IDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = IDal.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MMobileShortSublinksRpt tempRes = new MMobileShortSublinksRpt();
                            // Each row gets a new model. Only the columns named in aColumns are
                            // copied, or all nine when none are named.
                            ReaderToModel(reader, tempRes, aColumns);
                            list.Add(tempRes);
                        }
                    }
                }

                // Returns an empty list when no rows matched. Null is returned only from the
                // catch, so callers can tell "none" apart from "failed".
                return list;
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error(E);
                return null;
            }
        }

        /// <summary>
        /// 执行Scalar命令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件集合</param>
        /// <param name="aSorts">排序集合</param>
        /// <param name="aGroups">分组集合</param>
        /// <param name="aColumns">列范围</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand comm = IDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // Returns the raw scalar object without conversion. Null is also returned from the
                // catch below.
                return IDal.ExecuteScalar(comm);
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error(E);
                return null;
            }
        }

        /// <summary>
        /// 获取满足Where指定条件的列表 - delphi不对应
        /// </summary>
        /// <param name="aConn">数据源</param>
        /// <param name="aWheres">Where条件</param>
        /// <param name="aSorts">排序信息</param>
        /// <param name="aGroups">分组信息</param>
        /// <param name="aCallback">DataReader回调方法</param>
        /// <param name="aColumns">需要查询的列,如果不传,就是所有列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand comm = IDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = IDal.ExecuteReader(comm))
                {
                    if (reader != null)
                        aCallback(reader);
                }
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error(E);
            }
        }

        /// <summary>
        /// 获取满足Where指定条件的列表 - delphi不对应
        /// </summary>
        /// <param name="_Comm">Comm</param>
        /// <param name="aCallback">DataReader回调方法</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // Runs a command the caller has already built, bypassing the builders on IDal. The
                // reader is handed to the callback under the same lifetime rule as the overload
                // above.
                using (DbDataReader reader = IDal.ExecuteReader(_Comm))
                {
                    if (reader != null)
                        aCallback(reader);
                }
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error(E);
            }
        }

        #endregion

        #region 从Reader读到Model

        /// <summary>
        /// 从Reader读到Model
        /// </summary>
        /// <param name="aReader">读取器</param>
        /// <param name="aTargetModel">目标Model</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MMobileShortSublinksRpt aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                // A null target is skipped silently. No error is logged for it.
                if (aTargetModel == null)
                    return;

                // With no columns requested, all nine fields are read by name. The reader
                // therefore needs every one of these columns, or the indexer throws.
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SqlSetID(aReader[aFIELD_SESS_ID]);
                    aTargetModel.SqlSetClick(aReader[aFIELD_SESS_CLICK]);
                    aTargetModel.SqlSetCost(aReader[aFIELD_SESS_COST]);
                    aTargetModel.SqlSetImpression(aReader[aFIELD_SESS_IMPRESSION]);
                    aTargetModel.SqlSetCMobile(aReader[aFIELD_SESS_CMOBILE]);
                    aTargetModel.SqlSetCtr(aReader[aFIELD_SESS_CTR]);
                    aTargetModel.SqlSetReportDate(aReader[aFIELD_SESS_REPORTDATE]);
                    aTargetModel.SqlSetDeviceType(aReader[aFIELD_SESS_DEVICETYPE]);
                    aTargetModel.SqlSetLastUpdateTime(aReader[aFIELD_SESS_LASTUPDATETIME]);
                }
                else
                {
                    foreach (SqlColumn item in aColumns)
                    {
                        object value = null;
                        // The value is read before the switch. A requested column that the reader
                        // lacks throws here; the catch logs it, and the model keeps only the
                        // fields set so far.
                        value = aReader[item.ColumnName];
                        // Case labels must be constant strings, so every aFIELD_SESS_* name is a
                        // compile-time constant. A column name that matches no case is read but
                        // ignored.
                        switch (item.ColumnName)
                        {
                            case aFIELD_SESS_ID:
                                aTargetModel.SqlSetID(value);
                                break;
                            case aFIELD_SESS_CLICK:
                                aTargetModel.SqlSetClick(value);
                                break;
                            case aFIELD_SESS_COST:
                                aTargetModel.SqlSetCost(value);
                                break;
                            case aFIELD_SESS_IMPRESSION:
                                aTargetModel.SqlSetImpression(value);
                                break;
                            case aFIELD_SESS_CMOBILE:
                                aTargetModel.SqlSetCMobile(value);
                                break;
                            case aFIELD_SESS_CTR:
                                aTargetModel.SqlSetCtr(value);
                                break;
                            case aFIELD_SESS_REPORTDATE:
                                aTargetModel.SqlSetReportDate(value);
                                break;
                            case aFIELD_SESS_DEVICETYPE:
                                aTargetModel.SqlSetDeviceType(value);
                                break;
                            case aFIELD_SESS_LASTUPDATETIME:
                                aTargetModel.SqlSetLastUpdateTime(value);
                                break;
                        }
                    }
                }
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error(E);
            }
        }

        #endregion

        #region 编辑函数

        /// <summary>
        /// 设置基础默认值 - delphi: 32
        /// </summary>
        /// <param name="aKey">数据库信息</param>
        /// <param name="aSource">源实例</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(Editor.Domain.Common.DBKey aKey, MMobileShortSublinksRpt aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // Resets every field to a blank state, with numbers at zero and the device
                    // type at All.
                    aSource.ID = 0;
                    aSource.Click = 0;
                    aSource.Cost = 0;
                    aSource.Impression = 0;
                    aSource.CMobile = 0;
                    aSource.Ctr = 0;
                    // ReportDate and LastUpdateTime each read the clock separately, so the two
                    // values can differ by a few ticks.
                    aSource.ReportDate = DateTime.Now;
                    aSource.DeviceType = EDeviceType.All;
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error(E);
            }
        }

        /// <summary>
        /// 编辑 - delphi: 70
        /// </summary>
        /// <param name="aSource">源实例</param>
        /// <param name="aValue">指定的实例</param>
        /// <param name="aValueColumns">需要更新的列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MMobileShortSublinksRpt aSource, MMobileShortSublinksRpt aValue, params string[] aValueColumns)
        {
            try
            {
                // Nothing is copied unless both models exist.
                if (aSource != null && aValue != null)
                {
                    // Only the fields named in aValueColumns are copied. Calling with no names
                    // copies nothing, and names that match no case are ignored. A null array
                    // throws inside foreach and is logged by the catch.
                    foreach (var item in aValueColumns)
                    {
                        switch (item)
                        {
                            case aFIELD_SESS_ID:
                                // The ID is copied as well, if it is named, so Edit can change a
                                // model's identity.
                                aSource.ID = aValue.ID;
                                break;
                            case aFIELD_SESS_CLICK:
                                aSource.Click = aValue.Click;
                                break;
                            case aFIELD_SESS_COST:
                                aSource.Cost = aValue.Cost;
                                break;
                            case aFIELD_SESS_IMPRESSION:
                                aSource.Impression = aValue.Impression;
                                break;
                            case aFIELD_SESS_CMOBILE:
                                aSource.CMobile = aValue.CMobile;
                                break;
                            case aFIELD_SESS_CTR:
                                aSource.Ctr = aValue.Ctr;
                                break;
                            case aFIELD_SESS_REPORTDATE:
                                aSource.ReportDate = aValue.ReportDate;
                                break;
                            case aFIELD_SESS_DEVICETYPE:
                                aSource.DeviceType = aValue.DeviceType;
                                break;
                            case aFIELD_SESS_LASTUPDATETIME:
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                        }
                    }
                }
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error(E);
            }
        }

        /// <summary>
        /// 修改操作前备份数据
        /// </summary>
        /// <param name="aSource">源实例</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MMobileShortSublinksRpt aSource)
        {
            try
            {
                // 因为初定可以更新全部数据,无需先备份
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error(E);
            }
        }

        /// <summary>
        /// 修改操作时回滚数据
        /// </summary>
        /// <param name="aSource">源实例</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MMobileShortSublinksRpt aSource)
        {
            try
            {
                // 因为初定可以更新全部数据,无需先备份
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error(E);
            }
        }

        #endregion

        #region delphi 兼容接口

        /// <summary>
        /// 获取满足Where指定条件的列表 - delphi: ppr_TableMobileShortSublinksRpt_s
        /// </summary>
        /// <param name="aKey">数据库信息</param>
        /// <param name="aStartData">开始时间</param>
        /// <param name="aEndDate">结束时间</param>
        /// <param name="aWheres">Where条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">查询列</param>
        /// <returns>MMobileShortSublinksRpt列表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MMobileShortSublinksRpt> GetList(DBKey aKey, DateTime aStartData, DateTime aEndDate, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MMobileShortSublinksRpt> list = new List<MMobileShortSublinksRpt>();

                // Builds the connection from the database key instead of taking one from the
                // caller.
                DBHelper fDBHelper = new DBHelper(aKey);

                // GetSelectFullCommand also takes the start and end dates, in addition to the
                // conditions, sorts, groups and columns used by the other overload.
                DbCommand comm = IDal.GetSelectFullCommand(fDBHelper.Conn, aStartData, aEndDate, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = IDal.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MMobileShortSublinksRpt tempRes = new MMobileShortSublinksRpt();
                            object tempValue;

                            // Only the ID column is read, whatever aColumns holds, so all other
                            // fields keep their defaults from the constructor. If the result set
                            // has no ID column, the indexer throws and the method returns null.
                            tempValue = reader[aFIELD_SESS_ID];
                            // A database null leaves ID at its default value instead of being
                            // converted.
                            if (tempValue != DBNull.Value)
                                tempRes.ID = MyConvert.ToLong(tempValue);

                            list.Add(tempRes);
                        }
                    }
                }

                // Empty when nothing matched. Null is returned only after an exception has been
                // logged.
                return list;
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error(E);
                return null;
            }
        }

        #endregion
    }
}
