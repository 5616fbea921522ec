/*
 * Gives static database operations for MGuidesRpt rows, between callers and the IGuidesRpt data
 * layer obtained from DalFactory. Most operations ask that layer to build a DbCommand on the
 * caller's connection, or on a DBHelper connection for the date-range query. They then fill its
 * parameters, execute it, and map reader rows onto models through ReaderToModel. Each public
 * method catches its own exceptions and logs them. Failure comes back as a sentinel instead of an
 * exception: -1 for writes, null for lookups and lists, 0 for counts. Edit and SetAddDefaultBase
 * work only on in-memory models and never touch the database.
 */
using System;
using System.Collections.Generic;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using System.Data.Common;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Pro.Common;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 指南报告
    /// </summary>
    public class BGuidesRpt
    {
        /// <summary>
        /// The data-layer instance is fetched once when the class is first used and shared by every
        /// static method, so all calls go through the same IGuidesRpt object.
        /// </summary>
        private static IGuidesRpt IDal = DalFactory.EditorDB.GuidesRpt;

        #region Base
        #region Normal
        /// <summary>
        /// 批量插入数据
        /// </summary>
        /// <param name="aList">要插入的数据</param>
        /// <returns>影响行数</returns>
        public static int Insert(DbConnection aConn, List<MGuidesRpt> aList)
        {
            // One insert command is built and reused for the whole list, and each model rebinds
            // its parameters before it runs, so rows execute one at a time in list order. The
            // result is the sum of per-row affected counts; three models affecting 1 row each give
            // 3. If any row fails, the method returns -1, and rows executed before it are not
            // undone here.
            try
            {
                int EffectRow = 0;
                DbCommand cmd = IDal.GetInsertCommand(aConn);
                foreach (MGuidesRpt model in aList)
                {
                    // SetParameter must run before every execution because the command object is
                    // shared and still holds the previous model's values.
                    IDal.SetParameter(cmd, model);
                    int EffectRowTemp = IDal.ExecuteNonQuery(cmd);
                    EffectRow += EffectRowTemp;
                }
                return EffectRow;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 批量替换数据
        /// </summary>
        /// <param name="aList">要插入的数据</param>
        /// <returns>影响行数</returns>
        public static int Replace(DbConnection aConn, List<MGuidesRpt> aList)
        {
            // Works exactly like Insert but with the command from GetReplaceCommand; the per-row
            // summing and the -1 on any failure are the same.
            try
            {
                int EffectRow = 0;
                DbCommand cmd = IDal.GetReplaceCommand(aConn);
                foreach (MGuidesRpt model in aList)
                {
                    IDal.SetParameter(cmd, model);
                    int EffectRowTemp = IDal.ExecuteNonQuery(cmd);
                    EffectRow += EffectRowTemp;
                }
                return EffectRow;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 删除表中的记录
        /// </summary>
        /// <param name="aWheres">SQL语句条件</param>
        /// <returns>影响行数</returns>        
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The delete condition comes entirely from aWheres, and the command runs once, so
                // the result is the data layer's affected-row count for that single statement.
                DbCommand cmd = IDal.GetDeleteCommand(aConn, aWheres);
                return IDal.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="aWheres">更新条件</param>
        /// <param name="aValueList">要更新的值</param>
        /// <param name="aValueColumns">要更新的列名</param>
        /// <returns>影响行数</returns>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MGuidesRpt> aValueList, params string[] aValueColumns)
        {
            // The update command is built once from aWheres and aValueColumns. Each model in
            // aValueList then binds only those columns' parameters and runs separately, and the
            // affected counts are summed. An empty aValueList executes nothing and returns 0.
            try
            {
                int EffectRow = 0;
                DbCommand cmd = IDal.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (MGuidesRpt model in aValueList)
                {
                    IDal.SetParameter(cmd, model, aValueColumns);
                    int EffectRowTemp = IDal.ExecuteNonQuery(cmd);
                    EffectRow += EffectRowTemp;
                }
                return EffectRow;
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
        /// <param name="aWheres">更新条件</param>
        /// <param name="aValue">更新值</param>
        /// <param name="aValueColumn">更新字段</param>
        /// <returns>影响行数</returns>        
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // Single-column form: one value for one column, bound by column name rather than
                // taken from a model, and executed once.
                DbCommand cmd = IDal.GetUpdateCommand(aConn, aWheres, aValueColumn);
                IDal.SetParameter(cmd, aValueColumn, aValue);
                return IDal.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 获取一条记录
        /// </summary>
        /// <param name="aConn">连接源</param>
        /// <param name="aID">ID</param>
        /// <param name="aReportDate">报表日期</param>
        /// <param name="aDeviceType">设备类型</param>
        /// <param name="aColumns">要获取的列,为空取所有列</param>
        /// <returns>报表</returns>
        public static MGuidesRpt GetByIndex(DbConnection aConn, Int64 aID, DateTime aReportDate, Domain.CommEnum.EDeviceType aDeviceType, params SqlColumn[] aColumns)
        {
            try
            {
                // The lookup key is ID, report date and device type, each added as an equality
                // condition joined with And, so all three must match.
                List<SqlWhere> Wheres = new List<SqlWhere>();
                SqlWhere L1Where = IDal.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, MGuidesRpt.SqlFieldID, aID);
                Wheres.Add(L1Where);
                Wheres.Add(IDal.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, MGuidesRpt.SqlFieldReportDate, aReportDate));
                Wheres.Add(IDal.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, MGuidesRpt.SqlFieldDeviceType, aDeviceType));
                List<MGuidesRpt> Models = new List<MGuidesRpt>();
                // No sorts or groups are passed, so when several rows match, which one the reader
                // returns first is left to the database.
                DbCommand cmd = IDal.GetSelectCommand(aConn, Wheres, null, null, aColumns);
                using (DbDataReader reader = IDal.ExecuteReader(cmd))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MGuidesRpt model = new MGuidesRpt();
                            ReaderToModel(reader, model, aColumns);
                            Models.Add(model);
                            // Leaving the loop after the first row means only that row is mapped;
                            // later matches are never read.
                            break;
                        }
                    }
                }
                // null here means no match, but the catch below also returns null, so a caller
                // cannot tell a missing row from a failed query.
                if (Models.Count > 0)
                {
                    return Models[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取数据量
        /// </summary>
        /// <param name="aConn">连接源</param>
        /// <param name="aWheres">Where列表.如果传入空对象则返回全表的数量</param>
        /// <returns>数据量</returns>
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {                
                // 查询的列信息
                SqlColumn[] Columns = new SqlColumn[] { new SqlColumn() { ColumnName = SqlText.Count1 } };
                // The select list holds only the SqlText.Count1 column. ExecuteScalar yields that
                // single value, and MyConvert.ToInt turns it into the count.
                DbCommand cmd = IDal.GetSelectCommand(aConn, aWheres, null, null, Columns);
                return MyConvert.ToInt(IDal.ExecuteScalar(cmd));
            }
            catch (Exception ex)
            {
                // Returning 0 on error makes a failed query look the same as a query that matched
                // no rows.
                LogContext.GetLogger().Print.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// 获取列表数据
        /// </summary>
        /// <param name="aConn">连接源</param>
        /// <param name="aWheres">Where列表</param>
        /// <param name="aSorts">排序方式</param>
        /// <param name="aGroups">分组方式</param>
        /// <param name="aColumns">要获取的列,为空取所有列</param>
        /// <returns>报表列表</returns>
        public static List<MGuidesRpt> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // Each row becomes a new model mapped through ReaderToModel with the same aColumns
                // used in the select, so the mapper reads exactly the columns the query asked for.
                // No matching rows gives an empty list; null is returned only from the catch.
                List<MGuidesRpt> Models = new List<MGuidesRpt>();
                DbCommand cmd = IDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = IDal.ExecuteReader(cmd))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MGuidesRpt model = new MGuidesRpt();
                            ReaderToModel(reader, model, aColumns);
                            Models.Add(model);
                        }
                    }
                }
                return Models;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取单个标量
        /// </summary>
        /// <param name="aConn">连接源</param>
        /// <param name="aWheres">Where列表</param>
        /// <param name="aSorts">排序方式</param>
        /// <param name="aGroups">分组方式</param>
        /// <param name="aColumns">要获取的列,为空取所有列</param>
        /// <returns>返回单个标量</returns>
        public static Object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // The result is whatever the data layer's ExecuteScalar gives for the built
                // select; an exception is logged and turned into null.
                DbCommand cmd = IDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                return IDal.ExecuteScalar(cmd);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取DbDataReader
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aWheres">Where列表</param>
        /// <param name="aSorts">排序方式</param>
        /// <param name="aGroups">分组方式</param>
        /// <param name="aCallback">回调函数</param>
        /// <param name="aColumns">要获取的列,为空取所有列</param>
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                // The callback gets the open reader and must finish reading before it returns,
                // because the using block disposes the reader right after. An exception thrown
                // inside the callback is caught and logged here as well, so the caller gets no
                // signal that reading stopped.
                DbCommand cmd = IDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = IDal.ExecuteReader(cmd))
                {
                    if (reader != null)
                    {
                        aCallback(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取DbDataReader
        /// </summary>
        /// <param name="_Comm">SQL对象</param>
        /// <param name="aCallback">回调函数</param>
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // Same flow with a command the caller built. The callback is not invoked when
                // ExecuteReader hands back null.
                using (DbDataReader reader = IDal.ExecuteReader(_Comm))
                {
                    if (reader != null)
                    {
                        aCallback(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }


        /// <summary>
        /// 读取器输出到实体
        /// </summary>
        /// <param name="aReader">读取器</param>
        /// <param name="aTargetModel">要映射的实体</param>
        /// <param name="aColumns">要映射的列,为空取所有列</param>
        public static void ReaderToModel(DbDataReader aReader, MGuidesRpt aTargetModel, params SqlColumn[] aColumns)
        {
            // A null target makes the call do nothing. Without columns, all nine fields are read
            // by name, so the reader must contain every one of them. With columns, each name is
            // read from the reader first and then sent to the matching SqlSet method. A name
            // outside the nine is read but ignored.
            try
            {
                if (aTargetModel == null)
                {
                    return;
                }
                // 如果没有列,输出模型中的所有字段
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SqlSetID(aReader[MGuidesRpt.SqlFieldID]);
                    aTargetModel.SqlSetClick(aReader[MGuidesRpt.SqlFieldClick]);
                    aTargetModel.SqlSetCost(aReader[MGuidesRpt.SqlFieldCost]);
                    aTargetModel.SqlSetImpression(aReader[MGuidesRpt.SqlFieldImpression]);
                    aTargetModel.SqlSetCpc(aReader[MGuidesRpt.SqlFieldCpc]);
                    aTargetModel.SqlSetCtr(aReader[MGuidesRpt.SqlFieldCtr]);
                    aTargetModel.SqlSetReportDate(aReader[MGuidesRpt.SqlFieldReportDate]);
                    aTargetModel.SqlSetDeviceType(aReader[MGuidesRpt.SqlFieldDeviceType]);
                    aTargetModel.SqlSetLastUpdateTime(aReader[MGuidesRpt.SqlFieldLastUpdateTime]);
                }
                else
                {
                    foreach (SqlColumn Column in aColumns)
                    {
                        Object Value = null;
                        // Indexing by name happens before the switch, so a requested column absent
                        // from the reader throws here. The model then keeps only the fields set
                        // for earlier columns.
                        Value = aReader[Column.ColumnName];
                        // A string switch compares exactly, including case, so a column name must
                        // equal the MGuidesRpt constant to be mapped.
                        switch (Column.ColumnName)
                        {
                            case MGuidesRpt.SqlFieldID: aTargetModel.SqlSetID(Value); break;
                            case MGuidesRpt.SqlFieldClick: aTargetModel.SqlSetClick(Value); break;
                            case MGuidesRpt.SqlFieldCost: aTargetModel.SqlSetCost(Value); break;
                            case MGuidesRpt.SqlFieldImpression: aTargetModel.SqlSetImpression(Value); break;
                            case MGuidesRpt.SqlFieldCpc: aTargetModel.SqlSetCpc(Value); break;
                            case MGuidesRpt.SqlFieldCtr: aTargetModel.SqlSetCtr(Value); break;
                            case MGuidesRpt.SqlFieldReportDate: aTargetModel.SqlSetReportDate(Value); break;
                            case MGuidesRpt.SqlFieldDeviceType: aTargetModel.SqlSetDeviceType(Value); break;
                            case MGuidesRpt.SqlFieldLastUpdateTime: aTargetModel.SqlSetLastUpdateTime(Value); break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Mapping errors are logged, not rethrown. GetList and GetByIndex therefore still
                // add the partly filled model to their results.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 添加时设置默认值
        /// </summary>   
        /// <param name="aKey">数据库连接Key</param>     
        /// <param name="aSource">初始化时取其中包的项</param>
        public static void SetAddDefaultBase(DBKey aKey, MGuidesRpt aSource)
        {
            try
            {
                // Numeric fields are reset to zero and both dates are stamped with the local
                // current time; a null source is left alone.
                if (aSource != null)
                {
                    aSource.ID = 0;
                    aSource.Click = 0;
                    aSource.Cost = 0;
                    aSource.Impression = 0;
                    aSource.Cpc = 0;
                    aSource.Ctr = 0;
                    aSource.ReportDate = DateTime.Now;
                    // New rows start with device type PC until a real type is assigned.
                    aSource.DeviceType = Domain.CommEnum.EDeviceType.PC;
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 更新对象数据
        /// </summary>
        /// <param name="aSource">要修改的对象</param>
        /// <param name="aValue">修改后的值</param>
        /// <param name="aValueColumns">要修改的列</param>
        public static void Edit(MGuidesRpt aSource, MGuidesRpt aValue, params String[] aValueColumns)
        {
            try
            {
                // Copies from aValue into aSource only the fields whose names appear in
                // aValueColumns, in that order, and skips names that match no field. With no
                // column names, or with either model null, nothing changes.
                if (aSource != null && aValue != null)
                {
                    foreach (String ColumnName in aValueColumns)
                    {
                        switch (ColumnName)
                        {
                            case MGuidesRpt.SqlFieldID: aSource.ID = aValue.ID; break;
                            case MGuidesRpt.SqlFieldClick: aSource.Click = aValue.Click; break;
                            case MGuidesRpt.SqlFieldCost: aSource.Cost = aValue.Cost; break;
                            case MGuidesRpt.SqlFieldImpression: aSource.Impression = aValue.Impression; break;
                            case MGuidesRpt.SqlFieldCpc: aSource.Cpc = aValue.Cpc; break;
                            case MGuidesRpt.SqlFieldCtr: aSource.Ctr = aValue.Ctr; break;
                            case MGuidesRpt.SqlFieldReportDate: aSource.ReportDate = aValue.ReportDate; break;
                            case MGuidesRpt.SqlFieldDeviceType: aSource.DeviceType = aValue.DeviceType; break;
                            case MGuidesRpt.SqlFieldLastUpdateTime: aSource.LastUpdateTime = aValue.LastUpdateTime; break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="aSource">要修改的对象</param>
        public static void UpdateBak(MGuidesRpt aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 还原备份数据
        /// </summary>
        /// <param name="aSource">要还原的对象</param>
        public static void RestoreBak(MGuidesRpt aSource)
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

        #region Query   
        /// <summary>
        /// 多表获取列表数据
        /// </summary>
        /// <param name="aKey">数据库连接Key</param>
        /// <param name="aStartData">起始</param>
        /// <param name="aEndDate">结束</param>
        /// <param name="aWheres">Where列表</param>
        /// <param name="aSorts">排序方式</param>
        /// <param name="aGroups">分组方式</param>
        /// <param name="aColumns">要获取的列,为空取所有</param>
        ///<returns>报表列表</returns>       
        public static List<MGuidesRpt> GetList(DBKey aKey, DateTime aStartData, DateTime aEndDate, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // The connection comes from a DBHelper built from aKey. The command is the data
            // layer's full select, built from the start and end dates plus the usual where, sort
            // and group lists.
            try
            {
                List<MGuidesRpt> Models = new List<MGuidesRpt>();

                DBHelper helper = new DBHelper(aKey);
                DbCommand cmd = IDal.GetSelectFullCommand(helper.Conn, aStartData, aEndDate, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = IDal.ExecuteReader(cmd))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MGuidesRpt model = new MGuidesRpt();

                            // Only the ID column is mapped into each model, and the other fields
                            // keep their defaults. A DBNull ID is skipped rather than converted,
                            // so that model's ID stays at its default.
                            Object Value = null;
                            Value = reader[MGuidesRpt.SqlFieldID];
                            if (Value != DBNull.Value)
                            {
                                model.ID = MyConvert.ToLong(Value);
                            }                            

                            Models.Add(model);
                        }
                    }
                }
                return Models;
            }
            catch (Exception ex)
            {
                // null marks a failure; a query that matched nothing returns the empty list above
                // instead.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }  
        #endregion
        #endregion   
    }
}
