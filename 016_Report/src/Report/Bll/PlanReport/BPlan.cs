/*
 * Provides static read and write operations for plan records (MPlan) and the report rows (VPlan)
 * built from them. Each operation gets a connection for a DBKey through GetDbCon, asks the shared
 * idao object to build a command, executes it, and maps rows into models through ReaderToModel or
 * inline setters. Failures are logged and returned as -1 or null instead of being thrown, except
 * outside the reading loop of GetTop10CostPlan. For grid display, GridLoadData calls GetListData,
 * which picks the single-day or date-range query from the filter, and then reorders the rows to
 * follow the caller's ID list.
 */
using Pro.Common;
using Report.Bll.BCommons;
using Report.Bll.BLLManager;
using Report.Bll.Log;
using Report.DataInterface.ReportDB.Basic;
using Report.MainReport.Model;
using Report.Model;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Model.Config;
using Report.Model.ReportDB;
using Report.Model.ReportDB.TableColumn;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace Report.Bll.PlanReport
{
    /// <summary>
    /// ##业务逻辑操作处理##
    /// </summary>
    public class BPlan
    {
        #region 常规操作

        /// <summary>
        /// Shared data-access object used by every method here to build commands, add parameters,
        /// run commands and create filter conditions; it is created once per process and is never
        /// replaced.
        /// </summary>
        private static IPlan idao = BLLFactory.Plan;
        /// <summary>
        /// 功能简述：获取指定数据库连接
        /// </summary>
        /// <param name="aKey">数据库标识（启用多DB的情况下可使用）</param>
        /// <returns></returns>
        private static DbConnection GetDbCon(DBKey aKey)
        {
            // The connection is looked up per DBKey from the factory's DB manager, so callers that
            // pass different keys can work against different databases through the same static
            // methods.
            return BLLFactory.DBManager.DbCon.GetConn(aKey);
        }


        /// <summary>
        /// 功能简述：新增
        /// </summary>
        /// <param name="aKey">数据库标识（启用多DB的情况下可使用）</param>
        /// <param name="aList">数据列表</param>
        /// <returns></returns>
        public static int Insert(DBKey aKey, List<MPlan> aList)
        {
            try
            {
                // Running total of affected rows; with an empty list the loop never runs and 0 is
                // returned.
                int rInt = 0;
                DbConnection conn = GetDbCon(aKey);
                // One insert command is built once and reused, and its parameter values are
                // overwritten for each model before each execution.
                DbCommand command = idao.GetInsertCommand(conn);
                foreach (MPlan m in aList)
                {
                    // Parameters must be set before each execution, because the command still
                    // holds the previous model's values.
                    idao.SetParameter(command, m);
                    int r = idao.ExecuteNonQuery(command);
                    rInt += r;
                }

                // Sum of the per-row results, e.g. three models that each insert one row give 3.
                return rInt;
            }
            catch (Exception ex)
            {
                // Any failure, including one partway through the list, returns -1; rows executed
                // before the failure are not undone here.
                Bll.Log.BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }


        /// <summary>
        /// 功能简述：替换
        /// </summary>
        /// <param name="aKey">数据库标识（启用多DB的情况下可使用）</param>
        /// <param name="aList">数据列表</param>
        /// <returns></returns>
        public static int Replace(DBKey aKey, List<MPlan> aList)
        {
            try
            {
                int rInt = 0;
                DbConnection conn = GetDbCon(aKey);
                // Works like Insert, but uses the replace command built by idao, so each model is
                // written through that command instead of a plain insert.
                DbCommand command = idao.GetReplaceCommand(conn);
                foreach (MPlan m in aList)
                {
                    idao.SetParameter(command, m);
                    int r = idao.ExecuteNonQuery(command);
                    rInt += r;
                }

                return rInt;
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }


        /// <summary>
        /// 功能简述：删除
        /// </summary>
        /// <param name="aKey">数据库标识（启用多DB的情况下可使用）</param>
        /// <param name="aWheres">删除标识条件</param>
        /// <returns></returns>
        public static int Delete(DBKey aKey, List<SqlWhere> aWheres)
        {
            try
            {
                DbConnection conn = GetDbCon(aKey);
                // The conditions are built into the delete command, so an empty or null condition
                // list reaches idao unchanged and idao decides which rows are affected.
                DbCommand command = idao.GetDeleteCommand(conn, aWheres);
                return idao.ExecuteNonQuery(command);
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }


        /// <summary>
        /// 功能简述：更新
        /// </summary>
        /// <param name="aKey">数据库标识（启用多DB的情况下可使用）</param>
        /// <param name="aWheres">修改条件</param>
        /// <param name="aValueList">修改结果列表</param>
        /// <param name="aValueColumns">要修改的字段</param>
        /// <returns></returns>
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, List<MPlan> aValueList, params string[] aValueColumns)
        {
            try
            {
                int rInt = 0;
                DbConnection conn = GetDbCon(aKey);
                // The SET part holds only the named columns, and the same WHERE conditions apply
                // to every execution in the loop below.
                DbCommand command = idao.GetUpdateCommand(conn, aWheres, aValueColumns);
                foreach (MPlan m in aValueList)
                {
                    // Only the named columns are bound from each model, so the models need valid
                    // values just in those fields.
                    idao.SetParameter(command, m, aValueColumns);
                    int r = idao.ExecuteNonQuery(command);
                    rInt += r;
                }

                return rInt;
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }


        /// <summary>
        /// 功能简述：更新
        /// </summary>
        /// <param name="aKey">数据库标识（启用多DB的情况下可使用）</param>
        /// <param name="aWheres">修改条件</param>
        /// <param name="aValue">修改结果</param>
        /// <param name="aValueColumn">要修改的字段</param>
        /// <returns></returns>
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                DbConnection conn = GetDbCon(aKey);
                // Single-column form: the one value is bound once and the command runs once, so
                // every row that matches aWheres receives the same value.
                DbCommand command = idao.GetUpdateCommand(conn, aWheres, aValueColumn);
                idao.SetParameter(command, aValueColumn, aValue);
                return idao.ExecuteNonQuery(command);
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }


        /// <summary>
        /// 功能简述：获取
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aPlanID">获取参数 计划ID</param>
        /// <param name="aRDate">获取参数 日期</param>
        /// <param name="aRType">获取参数 日期范围</param>
        /// <param name="aColumns">要检索的字段</param>
        /// <returns></returns>
        public static MPlan GetByIndex(DbConnection aConn, long aPlanID, DateTime aRDate, short aRType, params SqlColumn[] aColumns)
        {
            try
            {
                // All three conditions are joined with And, so a row must match the plan ID, the
                // date and the range type together.
                List<SqlWhere> wheres = new List<SqlWhere>();
                var where = idao.GetWhereEqual(ESqlConnectionSign.And, EPlan.PlanID, aPlanID);
                wheres.Add(where);
                var where1 = idao.GetWhereEqual(ESqlConnectionSign.And, EPlan.RDate, aRDate);
                wheres.Add(where1);
                var where2 = idao.GetWhereEqual(ESqlConnectionSign.And, EPlan.RType, aRType);
                wheres.Add(where2);

                List<MPlan> list = new List<MPlan>();
                // Uses the caller's open connection instead of a DBKey, so this lookup can share a
                // connection the caller already holds.
                DbCommand command = idao.GetSelectCommand(aConn, wheres, null, null, aColumns);
                using (DbDataReader reader = idao.ExecuteReader(command))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MPlan m = new MPlan();
                            ReaderToModel(reader, m, aColumns);
                            list.Add(m);
                            // Only the first row is mapped; any further rows that match the same
                            // key are ignored.
                            break;
                        }
                    }
                }

                if (list.Count > 0)
                {
                    return list[0];
                }

                // Returns null both when no row matches and, through the catch, when the query
                // fails, so callers cannot tell these two cases apart.
                return null;
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// 功能简述：检索
        /// </summary>
        /// <param name="aKey">数据库标识（启用多DB的情况下可使用）</param>
        /// <param name="aWheres">检索条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">分组条件</param>
        /// <param name="aColumns">检索字段集合</param>
        /// <returns></returns>
        public static object GetScalar(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbConnection conn = GetDbCon(aKey);
                DbCommand command = idao.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);
                // Returns the first column of the first row of the result, as the provider gives
                // it; null is also returned after a logged failure.
                return idao.ExecuteScalar(command);
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// 功能简述：取得记录集
        /// </summary>
        /// <param name="aKey">数据库标识（启用多DB的情况下可使用）</param>
        /// <param name="aWheres">检索条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">分组条件</param>
        /// <param name="aCallback">处理回调</param>
        /// <param name="aColumns">检索字段集合</param>
        /// <returns></returns>
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbConnection conn = GetDbCon(aKey);
                DbCommand command = idao.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed as soon as the callback returns, so the callback must
                // finish reading all rows before it returns.
                using (DbDataReader reader = idao.ExecuteReader(command))
                {
                    if (reader != null)
                    {
                        aCallback(reader);
                    }
                }
            }
			catch (Exception ex)
			{
				Bll.Log.BllLog.Bll.Print.Error(ex);
			}
		}


        /// <summary>
        /// 功能简述：取得记录集
        /// </summary>
        /// <param name="_Comm">命令</param>
        /// <param name="aCallback">处理回调</param>
        /// <returns></returns>
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback
		)
		{
			try
			{
				// Runs a command the caller built, for example one from GridSelectIndexCommand; a
				// failure is logged and the callback is not called.
				using (DbDataReader reader = idao.ExecuteReader(_Comm))
				{
					if (reader != null)
					{
						aCallback(reader);
					}
				}
			}
			catch (Exception ex)
			{
				Bll.Log.BllLog.Bll.Print.Error(ex);
			}
		}


        /// <summary>
        /// 功能简述：Reader数据赋值给实体类
        /// </summary>
        /// <param name="aReader">源数据</param>
        /// <param name="aTargetModel">赋值目标</param>
        /// <param name="aColumns">检索字段集合</param>
        /// <returns></returns>
        public static void ReaderToModel(DbDataReader aReader, MPlan aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                // A null target is skipped without reading anything from the reader.
                if (aTargetModel == null)
                {
                    return;
                }

                // With no column list, all ten fields are read by name, so the current row must
                // contain every one of those columns or the read throws.
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SetID(aReader[EPlan.ID]);

                    aTargetModel.SetPlanID(aReader[EPlan.PlanID]);

                    aTargetModel.SetPlanName(aReader[EPlan.PlanName]);

                    aTargetModel.SetRDate(aReader[EPlan.RDate]);

                    aTargetModel.SetRType(aReader[EPlan.RType]);

                    aTargetModel.SetRCost(aReader[EPlan.RCost]);

                    aTargetModel.SetRImpression(aReader[EPlan.RImpression]);

                    aTargetModel.SetRClick(aReader[EPlan.RClick]);

                    aTargetModel.SetRCtr(aReader[EPlan.RCtr]);

                    aTargetModel.SetRCpc(aReader[EPlan.RCpc]);

                }
                else
                {
                    // Only the requested columns are copied; a column name that matches none of
                    // the cases is still read from the reader but is then ignored.
                    foreach (var column in aColumns)
                    {
                        object valObj = null;
                        // Reading by column name throws if the query did not return that column;
                        // the catch below logs it, and the fields set before the failure keep
                        // their values.
                        valObj = aReader[column.ColumnName];
                        switch (column.ColumnName)
                        {
                            case var value when value == EPlan.ID: aTargetModel.SetID(valObj); break;

                            case var value when value == EPlan.PlanID: aTargetModel.SetPlanID(valObj); break;

                            case var value when value == EPlan.PlanName: aTargetModel.SetPlanName(valObj); break;

                            case var value when value == EPlan.RDate: aTargetModel.SetRDate(valObj); break;

                            case var value when value == EPlan.RType: aTargetModel.SetRType(valObj); break;

                            case var value when value == EPlan.RCost: aTargetModel.SetRCost(valObj); break;

                            case var value when value == EPlan.RImpression: aTargetModel.SetRImpression(valObj); break;

                            case var value when value == EPlan.RClick: aTargetModel.SetRClick(valObj); break;

                            case var value when value == EPlan.RCtr: aTargetModel.SetRCtr(valObj); break;

                            case var value when value == EPlan.RCpc: aTargetModel.SetRCpc(valObj); break;

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
            }
        }


        /// <summary>
        /// 功能简述：新增默认操作(使用winform绑定时使用UIEditOperating的默认值)
        /// </summary>
        /// <param name="aKey">数据库标识（启用多DB的情况下可使用）</param>
        /// <param name="aSource">被设置对象</param>
        /// <returns></returns>
        public static void SetAddDefault(DBKey aKey, MPlan aSource)
        {
            try
            {
                if (aSource == null) { return; }
                // Every editable field is reset except ID and PlanID, so a new record keeps any
                // identifiers the caller set earlier.
                aSource.PlanName = string.Empty;
                aSource.RDate = DateTime.Now;
                aSource.RType = 0;
                aSource.RCost = 0;
                aSource.RImpression = 0;
                aSource.RClick = 0;
                aSource.RCtr = 0;
                aSource.RCpc = 0;

            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
            }
        }


        /// <summary>
        /// 功能简述：编辑方法
        /// </summary>
        /// <param name="aSource">被设置对象</param>
        /// <param name="aValue">编辑值载体</param>
        /// <param name="aValueColumns">要修改的字段</param>
        /// <returns></returns>
        public static void Edit(MPlan aSource, MPlan aValue, params string[] aValueColumns)
        {
            try
            {
                if (aSource == null) { return; }

                if (aValue == null) { return; }

                // Copies only the listed fields from aValue onto aSource; ID has no case here, so
                // this method never copies it.
                foreach (var column in aValueColumns)
                {
                    switch (column)
                    {
                        case var value when value == EPlan.PlanID: aSource.PlanID = aValue.PlanID; break;

                        case var value when value == EPlan.PlanName: aSource.PlanName = aValue.PlanName; break;

                        case var value when value == EPlan.RDate: aSource.RDate = aValue.RDate; break;

                        case var value when value == EPlan.RType: aSource.RType = aValue.RType; break;

                        case var value when value == EPlan.RCost: aSource.RCost = aValue.RCost; break;

                        case var value when value == EPlan.RImpression: aSource.RImpression = aValue.RImpression; break;

                        case var value when value == EPlan.RClick: aSource.RClick = aValue.RClick; break;

                        case var value when value == EPlan.RCtr: aSource.RCtr = aValue.RCtr; break;

                        case var value when value == EPlan.RCpc: aSource.RCpc = aValue.RCpc; break;

                    }
                }
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
            }
        }


        /// <summary>
        /// 功能简述：修改前备份
        /// </summary>
        /// <param name="aSource">被设置对象</param>
        /// <returns></returns>
        public static void UpdateBak(MPlan aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
            }
        }


        /// <summary>
        /// 功能简述：还原备份
        /// </summary>
        /// <param name="aSource">被设置对象</param>
        /// <returns></returns>
        public static void RestoreBak(MPlan aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 自定义方法
        /// </summary>
        /// <param name="aKey">数据库标识（启用多DB的情况下可使用）</param>
        /// <returns></returns>
        public static List<MPlan> GetTop10CostPlan(DBKey aKey, DateTime startDate, DateTime endDate)
        {
            // Picks one of three queries from today's date, comparing only the short date text, so
            // the time of day in startDate or endDate does not matter.
            string sql = string.Empty;



            //获取数据时 启止日期 必选当日截取至昨日
            //数据时间过滤 格式：datatime字段 yyyy/MM/dd  || datatime3日前时间


            if (startDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // Start date is today: only today's rows with RType 0 are taken, and endDate is
                // ignored.
                sql = "select * from eplan where ((datediff(RDate, '" + BCommon.getStartDatetimeToString(startDate) + "')) = 0 and RType = 0) order by RCost desc limit " + ReportConfig.Report_PlanTopNum.ToString();
            }
            else if (endDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // End date is today: today's RType 0 rows plus RType 1 rows from startDate through
                // yesterday. For example, a 1st-to-5th range with today as the 5th reads RType 1
                // from the 1st to the 4th and RType 0 for the 5th.
                sql = "select * from eplan where ((datediff(RDate, '" + BCommon.getEndDatetimeToString(endDate) + "')) = 0 and RType = 0) or " + "(( datediff(RDate, '" + BCommon.getStartDatetimeToString(startDate) + "'))>= 0 and (datediff(RDate, '" + BCommon.getEndDatetimeToString(endDate.AddDays(-1)) + "'))<=0 and RType = 1) order by RCost desc limit " + ReportConfig.Report_PlanTopNum.ToString();
            }
            else
            {
                // Both dates are in the past: RType 1 rows whose RDate lies from startDate to
                // endDate, both days included; datediff(RDate, d) >= 0 keeps rows on or after d.
                sql = "select * from eplan where  (datediff(RDate, '" + BCommon.getStartDatetimeToString(startDate) + "')) >= 0 and ( datediff(RDate, '" + BCommon.getEndDatetimeToString(endDate) + "'))<=0 and RType = 1 order by RCost desc limit " + ReportConfig.Report_PlanTopNum.ToString();
            }

            DbConnection conn = GetDbCon(aKey);
            // All three queries sort by RCost in descending order and keep at most
            // ReportConfig.Report_PlanTopNum rows.
            DbCommand command = idao.GetCustomCommand(conn, sql, null);
            List<MPlan> list = null;
            using (DbDataReader reader = idao.ExecuteReader(command))
            {
                if (reader != null)
                {
                    try
                    {
                        // The list is created only when a reader exists, so a null reader leads to
                        // a null return and not to an empty list.
                        list = new List<MPlan>();
                        while (reader.Read())
                        {
                            MPlan m = new MPlan();

                            // Only ID, PlanName, RType, RCost, RClick and RImpression are filled;
                            // PlanID, RDate, RCtr and RCpc keep the values a new MPlan starts
                            // with.
                            m.SetID(reader[EPlan.ID]);

                            m.SetPlanName(reader[EPlan.PlanName]);

                            m.SetRType(reader[EPlan.RType]);

                            m.SetRCost(reader[EPlan.RCost]);

                            m.SetRClick(reader[EPlan.RClick]);

                            m.SetRImpression(reader[EPlan.RImpression]);

                            list.Add(m);
                        }

                    }
                    catch (Exception)
                    {
                        // A failure while reading rows discards the rows read so far and returns
                        // null.
                        return null;
                    }
                }
            }

            // Errors while building or running the command are not caught in this method and reach
            // the caller.
            return list;
        }
        #endregion

        /// <summary>
        /// 功能简述：(dataGrid)获取集合  获取表格数据方法
        /// </summary>
        /// <param name="aKey">数据库标识（启用多DB的情况下可使用）</param>
        /// <param name="aUUIDs">UUID列表</param>
        /// <param name="aRecordReportFilter">报表记录过滤条件</param>
        /// <param name="aColumns">检索字段集合</param>
        /// <returns></returns>
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, BaseReportFileFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            List<object> list = new List<object>();
            try
            {
                // Maps each UUID to its position in aUUIDs; if the same UUID appears twice, its
                // later position is kept.
                var dicpost = new ConcurrentDictionary<long, int>();

                // 检查aUUIDs是否为null或者是否包含元素
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    // Without IDs nothing is queried and an empty list is returned.
                    return list; // 返回空列表
                }

                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    //添加到dictionary 
                    dicpost[aUUIDs[i]] = i;
                }
                // The loaded rows come back in database order and are reordered below to follow
                // aUUIDs.
                List<VPlan> vlist = new List<VPlan>();//待排序的列表
                vlist = GetListData(aKey, aRecordReportFilter, aUUIDs, aColumns);
                if (vlist != null && vlist.Count > 0)
                {
                    // 对列表按照dic的值进行排序
                    vlist.Sort(new Comparison<VPlan>((xm, ym) =>
                    {
                        // An ID that is missing from the map keeps priority -1 and sorts before
                        // all mapped rows; TryGetValue sets the out value to 0 on a miss, but
                        // xValue and yValue change only on a hit.
                        int xPriority = -1; // 初始化为-1
                        int yPriority = -1;

                        int xValue = xPriority;
                        int yValue = yPriority;

                        if (dicpost.TryGetValue(xm.ID, out xPriority))
                        {
                            xValue = xPriority;
                        }
                        if (dicpost.TryGetValue(ym.ID, out yPriority))
                        {
                            yValue = yPriority;
                        }

                        // Ascending order by position. For example, aUUIDs [30, 10, 20] gives
                        // positions 30→0, 10→1, 20→2, so rows with IDs 10, 20, 30 are returned as
                        // 30, 10, 20.
                        if (xValue > yValue)
                            return 1;
                        if (xValue < yValue)
                            return -1;
                        else
                            return 0;
                    }));

                    // The VPlan rows are returned as objects so the grid can take the list without
                    // knowing the row type.
                    foreach (VPlan m in vlist)
                    {
                        list.Add(m);
                    }
                }
            }
            catch (Exception ex)
            {
                // Grid methods log through the report model logger instead of the Bll logger, and
                // on failure return whatever was collected before the error.
                Report.Model.Log.MyLog.Log.Print.Error(ex);
            }

            return list;
        }


        /// <summary>
        /// 功能简述：(dataGrid)查询SQL语句，查询行号列，这是显示数据核心查询方法
        /// </summary>
        /// <param name="aKey">数据库标识（启用多DB的情况下可使用）</param>
        /// <param name="fileFilter">文件筛选</param>
        /// <param name="aWheres">检索条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aIndexColumn">索引字段</param>
        /// <returns></returns>
        public static DbCommand GridSelectIndexCommand(DBKey aKey, BaseReportFileFilter fileFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                DbConnection conn = GetDbCon(aKey);
                // Builds the command without running it, passing no ID list and no grouping, so
                // only the filter, conditions, sorting and index column shape the query.
                return idao.GetSelectSingleCommand(conn, fileFilter,null, aWheres, aSorts, null, aIndexColumn);
            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// 功能简述：检索
        /// </summary>
        /// <param name="aKey">数据库标识（启用多DB的情况下可使用）</param>
        /// <param name="aWheres">检索条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">分组条件</param>
        /// <param name="aColumns">检索字段集合</param>
        /// <returns></returns>
        public static List<MPlan> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // 返回数据
                List<MPlan> list = new List<MPlan>();
                // Returns an empty list when nothing matches and null when the query fails.
                DbConnection conn = GetDbCon(aKey);
                DbCommand command = idao.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = idao.ExecuteReader(command))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MPlan m = new MPlan();
                            ReaderToModel(reader, m, aColumns);
                            list.Add(m);
                        }
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 功能简述：检索
        /// </summary>
        /// <param name="aKey">数据库标识（启用多DB的情况下可使用）</param>
        /// <param name="aWheres">检索条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">分组条件</param>
        /// <param name="aColumns">检索字段集合</param>
        /// <returns></returns>
        public static List<VPlan> GetListAll(DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // 返回数据
                List<VPlan> list = new List<VPlan>();
                DbConnection conn = GetDbCon(aKey);
                // Uses the same single-select builder as GetListSingle; the two differ only in how
                // each row is turned into a VPlan.
                DbCommand command = idao.GetSelectSingleCommand(conn, fileFilter,IDs, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = idao.ExecuteReader(command))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            VPlan vm = new VPlan();
                            MPlan m = new MPlan();
                            // No column list is passed, so all ten plan fields must be in the
                            // result; a missing column is logged inside ReaderToModel and the row
                            // is still added with the fields read so far.
                            ReaderToModel(reader, m);
                            vm.CopyNew(m);
                            // Every row gets the account name from the filter, so fileFilter must
                            // not be null; a null filter ends in the catch and returns null.
                            vm.VAccountName = fileFilter.AccountName;
                            // The displayed range is the filter's start and end short dates joined
                            // by 至, e.g. start and end dates of the 1st and the 7th of a month
                            // give "1st至7th" in the current culture's short date format.
                            vm.VDataRange = fileFilter.StartDate.ToShortDateString() + "至" + fileFilter.EndDate.ToShortDateString();
                            list.Add(vm);
                        }
                    }
                }

                return list;
            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// 功能简述：参数化获取数据
        /// </summary>
        /// <param name="aKey">数据库标识（启用多DB的情况下可使用）</param>
        /// <param name="fileFilter">文件筛选条件</param>
        /// <param name="IDs">ID列表</param>
        /// <param name="aColumns">检索字段集合</param>
        public static List<VPlan> GetListData(DBKey aKey, BaseReportFileFilter fileFilter,List<long> IDs, params SqlColumn[] aColumns)
        {
            try
            {
                // Empty or null IDs return an empty list without touching the database, which
                // GridLoadData also checks.
                if (IDs == null || IDs.Count == 0)
                {
                    return new List<VPlan>();
                }
                // Single-day filters use GetListSingle, which re-reads the numeric fields and
                // shows each row's own date; other filters use GetListAll, which shows the whole
                // filter range.
                if (fileFilter.IsSingleDay)
                {
                    return GetListSingle(aKey, fileFilter, IDs, null, null, null, aColumns) ;
                }

                return GetListAll(aKey, fileFilter, IDs, null, null, null, aColumns);
            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// 功能简述：检索
        /// </summary>
        /// <param name="aKey">数据库标识（启用多DB的情况下可使用）</param>
        /// <param name="aWheres">检索条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">分组条件</param>
        /// <param name="aColumns">检索字段集合</param>
        /// <returns></returns>
        public static List<VPlan> GetListSingle(DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<VPlan> list = new List<VPlan>();
                DbConnection conn = GetDbCon(aKey);
                // Arguments are passed on unchanged to idao, which builds the query from the
                // filter, the ID list and the optional conditions, sorting and grouping.
                DbCommand command = idao.GetSelectSingleCommand(conn, fileFilter, IDs, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = idao.ExecuteReader(command))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            VPlan pm = new VPlan();

                            MPlan m = new MPlan();
                            // ReaderToModel fills every field first; the numeric fields are then
                            // read a second time below and overwrite those values when they are
                            // not DBNull.
                            ReaderToModel(reader, m);

                            object val = null;
                            val = reader[EPlan.RCtr];
                            // The (long) cast unboxes, so it works only when the provider returns
                            // a boxed Int64; any other type throws, and the catch returns null for
                            // the whole list.
                            if (val != DBNull.Value)
                                m.RCtr = (long)val;
                            val = reader[EPlan.RImpression];
                            if (val != DBNull.Value)
                                m.RImpression = (long)val;
                            val = reader[EPlan.RClick];
                            if (val != DBNull.Value)
                                m.RClick = (long)val;
                            val = reader[EPlan.RCpc];
                            if (val != DBNull.Value)
                                m.RCpc = MyConvert.ToDouble(val);
                            val = reader[EPlan.RCost];
                            if (val != DBNull.Value)
                                m.RCost = MyConvert.ToDouble(val);

                            pm.CopyNew(m);
                            pm.VAccountName = fileFilter.AccountName;
                            // When the copied RDate equals the date parsed from the "1901/01/01"
                            // literal, the row shows today's date instead of its stored date.
                            if (pm.RDate.Equals(MyConvert.ToDateTime("1901/01/01", "")))
                            {
                                pm.VDataRange = DateTime.Now.ToShortDateString();
                            }
                            else
                            {
                                // Otherwise the display range is the row's own date, so single-day
                                // rows show one date and not a start-to-end range.
                                pm.VDataRange = m.RDate.ToShortDateString();
                            }

                            list.Add(pm);
                        }
                    }
                }

                // An empty list means no rows matched, while null means the query or a cast failed
                // and was logged.
                return list;
            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error(ex);
                return null;
            }
        }

    }
}
