/*
 * Static data access for ShortGuidesRpt rows, each holding an ID, Click, Cost, Impression, Cpc,
 * Ctr, ReportDate, DeviceType and LastUpdateTime. Each operation asks the shared dal object for a
 * DbCommand on the caller's connection, binds model values as parameters, executes it, and turns
 * returned rows into models through ReaderToModel. The column-name constants imported from
 * CShortGuidesRpt are the link between the select column list, the reader lookups and the switch
 * blocks in ReaderToModel and Edit. Every public method catches any exception, logs it, and then
 * returns a sentinel (-1, 0 or null) or simply returns.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Pro.Common;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.DalSQLite.EditorDB;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using static Editor.Domain.EditorDB.TableColumn.CShortGuidesRpt;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// BShortGuidesRpt(BLL:主/外 DB格)：业务逻辑类 （查询不需要校验）
    /// </summary>
    public partial class BShortGuidesRpt
    {
        /// <summary>
        /// One DAL instance, taken from the factory when the type is first initialised and shared
        /// by every method here. All command building, parameter binding and execution passes
        /// through it.
        /// </summary>
        private static Editor.DalInterface.EditorDB.IShortGuidesRpt dal = DalFactory.EditorDB.ShortGuidesRpt;

        #region 公共方法

        /**
	     * 函数功能说明 
	     * @Title: Insert 
	     * @Package Editor.BLL.EditorDB
	     * @Description: 数据添加（基础接口，无业务逻辑）
	     * @param aConn：数据库连接（事务连接）
	     * @param aList：对象列表
	     * @return int    返回影响行数
	    **/
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MShortGuidesRpt> aList)
        {
            // Any failure, including one part-way through the list, makes the method return -1.
            // That hides how many rows earlier iterations already affected, and whether those rows
            // persist depends on the caller's transaction.
            try
            {
                int lRes = 0;
                // The command is built once and reused for every model, with only its parameter
                // values rebound on each pass.
                DbCommand _Comm = dal.GetInsertCommand(aConn);
                // An empty list runs nothing and returns 0. A null list throws inside the try
                // block and yields -1.
                foreach (MShortGuidesRpt nModel in aList)
                {
                    dal.SetParameter(_Comm, nModel);
                    int index = dal.ExecuteNonQuery(_Comm);
                    // The per-row results are summed. For example, three models that each affect
                    // one row give 3.
                    lRes += index;
                }
                return lRes;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /**
	     * 函数功能说明 
	     * @Title: Replace 
	     * @Package Editor.BLL.EditorDB
	     * @Description: 数据替换（基础接口，无业务逻辑）
	     * @param aConn：数据库连接（事务连接）
	     * @param aList：对象列表
	     * @return int    返回影响行数
	    **/
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MShortGuidesRpt> aList)
        {
            // This follows the same pattern as Insert, but the statement comes from
            // GetReplaceCommand, so its effect on rows with existing keys is defined by the DAL.
            try
            {
                int lRes = 0;
                // One replace command is reused across the whole list. SetParameter overwrites the
                // previous model's values before each execution.
                DbCommand _Comm = dal.GetReplaceCommand(aConn);
                foreach (MShortGuidesRpt nModel in aList)
                {
                    dal.SetParameter(_Comm, nModel);
                    int index = dal.ExecuteNonQuery(_Comm);
                    // The per-row counts are accumulated the same way as in Insert, so a partial
                    // failure also collapses to -1 here.
                    lRes += index;
                }
                return lRes;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /**
         * 函数功能说明 
         * @Title: Delete 
         * @Package Editor.BLL.EditorDB
         * @Description: 数据删除（通用版，无业务逻辑）
         * @param conn：数据库连接（事务连接）
         * @param aWheres：查询条件列表
         * @return int    返回影响行数
        **/
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The aWheres list alone decides which rows are removed. The effect of an empty or
                // null condition list is up to GetDeleteCommand.
                DbCommand _Comm = dal.GetDeleteCommand(aConn, aWheres);
                // Returns the DAL's affected-row count directly, or -1 if building or executing
                // the command throws.
                return dal.ExecuteNonQuery(_Comm);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return -1;
            }
        }

        /**
         * 函数功能说明 
         * @Title: Update 
         * @Package Editor.BLL.EditorDB
         * @Description: 数据更新  aValue不能做非空判断，否则无法保存null值到数据库！（通用版，无业务逻辑）
         * @param conn:数据库连接（事务连接）
         * @param aWheres:查询条件列表
         * @param aValueList:保存到数据库的对象列表
         * @param aValueColumns:需要保存到数据库的列
         * @return int    返回影响行数
        **/
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MShortGuidesRpt> aValueList, params string[] aValueColumns)
        {
            try
            {
                int lRes = 0;
                // The same aValueColumns array both shapes the SET clause and limits which
                // properties SetParameter binds, so the two always stay in step.
                DbCommand _Comm = dal.GetUpdateCommand(aConn, aWheres, aValueColumns);
                // Every model in the list is applied against the same aWheres. When several models
                // match the same rows, the last one executed is what remains.
                foreach (MShortGuidesRpt nValue in aValueList)
                {
                    // Binding only the listed columns lets a null property be written as a
                    // database null. Columns that are not listed stay untouched.
                    dal.SetParameter(_Comm, nValue, aValueColumns);
                    int index = dal.ExecuteNonQuery(_Comm);
                    lRes += index;
                }
                // An empty aValueList executes nothing and returns 0, even if the where conditions
                // would match rows.
                return lRes;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return -1;
            }
        }

        /**
         * 函数功能说明 
         * @Title: Update 
         * @Package Editor.BLL.EditorDB
         * @Description: 数据更新  aValue不能做非空判断，否则无法保存null值到数据库！（通用版，无业务逻辑）
         * @param conn:数据库连接（事务连接）
         * @param aWheres:查询条件列表
         * @param aValue:保存到数据库的值
         * @param aValueColumn:需要更新的列
         * @return int    返回影响行数
        **/
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // The single column is wrapped in a one-element array so the same GetUpdateCommand
                // overload serves both Update forms.
                DbCommand _Comm = dal.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                // This overload binds a raw value by column name rather than reading it from a
                // model. A null aValue is passed through as-is.
                dal.SetParameter(_Comm, aValueColumn, aValue);
                return dal.ExecuteNonQuery(_Comm);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return -1;
            }
        }

        /**
         * 函数功能说明 
         * @Title: GetByIndex 
         * @Package Editor.BLL.EditorDB
         * @Description: 数据查询  根据索引值获取对象（基础接口，无业务逻辑）
         * @param conn：数据库连接（事务连接）
         * @param aID：ID
         * @param aReportDate：ReportDate
         * @param aDeviceType：DeviceType
         * @param aColumns：设置需要返回的列
         * @return MShortGuidesRpt  Model类型对象
        **/
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MShortGuidesRpt GetByIndex(DbConnection aConn, Int64 aID, DateTime aReportDate, EDeviceType aDeviceType, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> nSqlWheres = new List<SqlWhere>();
                // The first condition uses ESqlConnectionSign.None because nothing precedes it.
                // The next two are joined with And, so a row must match ID, ReportDate and
                // DeviceType together.
                SqlWhere nEq1 = dal.GetWhereEqual(ESqlConnectionSign.None, ID, aID);
                nSqlWheres.Add(nEq1);
                SqlWhere nEq2 = dal.GetWhereEqual(ESqlConnectionSign.And, ReportDate, aReportDate);
                nSqlWheres.Add(nEq2);
                SqlWhere nEq3 = dal.GetWhereEqual(ESqlConnectionSign.And, DeviceType, aDeviceType);
                nSqlWheres.Add(nEq3);
                List<MShortGuidesRpt> nList = new List<MShortGuidesRpt>();
                // Passing aColumns here and to ReaderToModel below keeps the selected columns and
                // the mapped properties identical. When it is empty, every column is mapped.
                DbCommand _Comm = dal.GetSelectCommand(aConn, nSqlWheres, null, null, aColumns);
                using (DbDataReader Reader = dal.ExecuteReader(_Comm))
                {
                    if (Reader != null)
                    {
                        // The break makes the loop read at most one row, so if the key matches
                        // several rows, the first one the reader returns is taken.
                        while (Reader.Read())
                        {
                            MShortGuidesRpt nModel = new MShortGuidesRpt();
                            ReaderToModel(Reader, nModel, aColumns);
                            nList.Add(nModel);
                            break;
                        }
                    }
                }
                // Returns null both when no row matches and when the query fails, so callers
                // cannot tell these two cases apart.
                if (nList.Count > 0)
                {
                    return nList[0];
                }
                return null;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        /**
        * 函数功能说明 
        * @Title: GetCount 
        * @Package Editor.BLL.EditorDB
        * @Description: 查询数据（通用版，无业务逻辑）
        * @param conn：数据库连接（事务连接）
        * @param aWheres：查询条件列表
        * @return int    集合总个数
        **/
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The select list is replaced by COUNT(*) via a SqlColumn, so the command returns
                // a single count under the given conditions and no sorting or grouping.
                DbCommand _Comm = dal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn() { ColumnName = "COUNT(*)" });
                // The scalar is converted with MyConvert.ToInt. On any exception the method
                // returns 0, the same value as an empty result.
                return Pro.Common.MyConvert.ToInt(dal.ExecuteScalar(_Comm));
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return 0;
            }
        }

        /**
         * 函数功能说明 
         * @Title: GetList 
         * @Package Editor.BLL.EditorDB
         * @Description: 查询数据（通用版，无业务逻辑）
         * @param conn：数据库连接（事务连接）
         * @param aWheres：查询条件列表
         * @param aSorts：排序条件
         * @param aGroups：分组条件
         * @param aColumns：设置需要返回的列
        **/
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MShortGuidesRpt> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MShortGuidesRpt> nList = new List<MShortGuidesRpt>();
                // Null sorts or groups are passed straight to the DAL, which decides whether to
                // omit those clauses.
                DbCommand _Comm = dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader Reader = dal.ExecuteReader(_Comm))
                {
                    if (Reader != null)
                    {
                        while (Reader.Read())
                        {
                            MShortGuidesRpt nModel = new MShortGuidesRpt();
                            ReaderToModel(Reader, nModel, aColumns);
                            nList.Add(nModel);
                        }
                    }
                }
                // No matching rows gives an empty list, while a failure gives null, so callers
                // must check for null before iterating.
                return nList;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        /**
         * 函数功能说明 
         * @Title: GetScalar 
         * @Package Editor.BLL.EditorDB
         * @Description: 查询数据（通用版，无业务逻辑）
         * @param conn：数据库连接（事务连接）
         * @param aWheres：查询条件列表
         * @param aSorts：排序条件
         * @param aGroups：分组条件
         * @param aColumns：设置需要返回的列
         * @return object  查询结果object
        **/
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // Returns whatever ExecuteScalar yields, normally the first column of the first
                // row, or null when the query throws.
                return dal.ExecuteScalar(_Comm);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        /**
        * 函数功能说明 
        * @Title: GetDataReader 
        * @Package Editor.BLL.EditorDB
        * @Description: 查询数据（通用版，无业务逻辑，用来生成报表）
        * @param conn：数据库连接（事务连接）
        * @param aWheres：查询条件列表
        * @param aSorts：排序条件
        * @param aGroups：分组条件
        * @param aColumns：设置需要返回的列
        **/
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed as soon as the callback returns, so the callback must
                // read everything it needs before returning and must not keep the reader.
                using (DbDataReader Reader = dal.ExecuteReader(_Comm))
                {
                    if (Reader != null)
                    {
                        // The callback is responsible for advancing the reader. Exceptions it
                        // throws are caught below and only logged.
                        aCallback(Reader);
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        
        /**
		 * 函数功能说明 
		 * @Title: GetDataReader 
		 * @Package Editor.BLL.EditorDB
		 * @Description: 查询数据（通用版，无业务逻辑，用来生成报表）
		 * @param _Comm：DbCommand
		**/
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // Here the caller supplies a ready-made command, which skips GetSelectCommand. The
                // reader is still disposed once the callback finishes.
                using (DbDataReader Reader = dal.ExecuteReader(_Comm))
                {
                    if (Reader != null)
                    {
                        aCallback(Reader);
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        
        /**
         * 函数功能说明 
         * @Title: ReaderToModel 
         * @Package Editor.BLL.EditorDB
         * @Description: 把DataReader直接转换成Model（根据约定的列名对应属性名！）  
         * @param aReader:查询用DataReader
         * @param aTargetModel:Model类型对象
         * @param aColumns:设置需要返回的列
        **/
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MShortGuidesRpt aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                // A null target is ignored silently, so callers get no sign that nothing was
                // mapped.
                if (aTargetModel == null)
                {
                    return;
                }

                // With no column list, all nine columns are read by name. The query must then have
                // selected all of them, or the reader lookup fails and is only logged.
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SqlSetID(aReader[ID]);
                    aTargetModel.SqlSetClick(aReader[Click]);
                    aTargetModel.SqlSetCost(aReader[Cost]);
                    aTargetModel.SqlSetImpression(aReader[Impression]);
                    aTargetModel.SqlSetCpc(aReader[Cpc]);
                    aTargetModel.SqlSetCtr(aReader[Ctr]);
                    aTargetModel.SqlSetReportDate(aReader[ReportDate]);
                    aTargetModel.SqlSetDeviceType(aReader[DeviceType]);
                    aTargetModel.SqlSetLastUpdateTime(aReader[LastUpdateTime]);
                }
                else
                {
                    foreach (SqlColumn nColumn in aColumns)
                    {
                        object lValue = null;
                        // The value is read before the switch, so a listed name that is missing
                        // from the result throws here. Properties set from earlier columns in the
                        // list keep their values.
                        lValue = aReader[nColumn.ColumnName];
                        // Names that match none of the nine constants are read from the reader but
                        // ignored, which lets callers include computed columns without breaking
                        // the mapping.
                        switch (nColumn.ColumnName)
                        {
                            case ID:
                                aTargetModel.SqlSetID(lValue);
                                break;
                            case Click:
                                aTargetModel.SqlSetClick(lValue);
                                break;
                            case Cost:
                                aTargetModel.SqlSetCost(lValue);
                                break;
                            case Impression:
                                aTargetModel.SqlSetImpression(lValue);
                                break;
                            case Cpc:
                                aTargetModel.SqlSetCpc(lValue);
                                break;
                            case Ctr:
                                aTargetModel.SqlSetCtr(lValue);
                                break;
                            case ReportDate:
                                aTargetModel.SqlSetReportDate(lValue);
                                break;
                            case DeviceType:
                                aTargetModel.SqlSetDeviceType(lValue);
                                break;
                            case LastUpdateTime:
                                aTargetModel.SqlSetLastUpdateTime(lValue);
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /**
         * 函数功能说明 
         * @Title: SetAddDefaultBase 
         * @Package Editor.BLL.EditorDB
         * @Description: 设置默认初始化值（无业务逻辑）
         * @param aKey:外部数据库连接对象
         * @param aSource:MShortGuidesRpt
        **/
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MShortGuidesRpt aSource)
        {
            try
            {
                // A null source is ignored. Otherwise every property is reset, so any values
                // already on the object are overwritten.
                if (aSource != null)
                {
                    aSource.ID = 0;
                    aSource.Click = 0;
                    aSource.Cost = 0;
                    aSource.Impression = 0;
                    aSource.Cpc = 0;
                    aSource.Ctr = 0;
                    // Both dates take the local DateTime.Now, read separately, so ReportDate and
                    // LastUpdateTime can differ by a few ticks.
                    aSource.ReportDate = DateTime.Now;
                    // The numeric fields start at zero and the device type starts at
                    // EDeviceType.PC.
                    aSource.DeviceType = EDeviceType.PC;
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }


        /**
         * 函数功能说明 
         * @Title: Edit
         * @Package Editor.BLL.EditorDB
         * @Description: 把aValue中指定列的值复制到aSource
         * @param aSource:Model类型对象
         * @param aValue:Model类型对象
         * @param aValueColumns:需要复制的列
        **/
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MShortGuidesRpt aSource, MShortGuidesRpt aValue, params string[] aValueColumns)
        {
            try
            {
                // If either model is null, nothing is copied. A null aValueColumns array throws in
                // the foreach and is only logged.
                if (aSource != null && aValue != null)
                {
                    // Only the listed properties are copied, in the order given. Duplicate or
                    // unknown names do no harm: a duplicate copies the same value again and an
                    // unknown name hits no case.
                    foreach (string nColumn in aValueColumns)
                    {
                        switch (nColumn)
                        {
                            case ID:
                                aSource.ID = aValue.ID;
                                break;
                            case Click:
                                aSource.Click = aValue.Click;
                                break;
                            case Cost:
                                aSource.Cost = aValue.Cost;
                                break;
                            case Impression:
                                aSource.Impression = aValue.Impression;
                                break;
                            case Cpc:
                                aSource.Cpc = aValue.Cpc;
                                break;
                            case Ctr:
                                aSource.Ctr = aValue.Ctr;
                                break;
                            case ReportDate:
                                aSource.ReportDate = aValue.ReportDate;
                                break;
                            case DeviceType:
                                aSource.DeviceType = aValue.DeviceType;
                                break;
                            case LastUpdateTime:
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }
        #endregion  公共方法

        #region 表独有方法
        /**
         * 函数功能说明 
         * @Title: UpdateBak 
         * @Package Editor.BLL.EditorDB
         * @Description: 数据更新后备份（预留接口，当前无操作）
		 * @param aSource:Model类型对象
        **/
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MShortGuidesRpt aSource)
        {
            try
            {

            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /**
         * 函数功能说明 
         * @Title: RestoreBak 
         * @Package Editor.BLL.EditorDB
         * @Description: 恢复备份（预留接口，当前无操作）
		 * @param aSource:Model类型对象
        **/
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MShortGuidesRpt aSource)
        {
            try
            {

            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        #endregion 表独有方法

        #region 表独有扩展

        /**
       * 函数功能说明 
       * @Title: GetList 
       * @Package Editor.BLL.EditorDB
       * @Description: 查询数据（通用版，可以指定库名）
       * @param aKey：数据库连接（通过库名调整）
       * @param aStartData：开始日期
       * @param aEndDate：结束日期
       * @param aWheres：查询条件列表
       * @param aSorts：排序条件
       * @param aGroups：分组条件
       * @param aColumns：设置需要返回的列
      **/
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MShortGuidesRpt> GetList(DBKey aKey, DateTime aStartData, DateTime aEndDate, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MShortGuidesRpt> nList = new List<MShortGuidesRpt>();
                // The connection is opened from aKey through DBHelper rather than passed in by the
                // caller, which lets the query target a chosen database.
                DBHelper nHelper = new DBHelper(aKey);
                // GetSelectFullCommand receives the start and end dates together with the usual
                // conditions. How the date range shapes the query is defined by the DAL.
                DbCommand _Comm = dal.GetSelectFullCommand(nHelper.Conn, aStartData, aEndDate, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader Reader = dal.ExecuteReader(_Comm))
                {
                    if (Reader != null)
                    {
                        while (Reader.Read())
                        {
                            MShortGuidesRpt nModel = new MShortGuidesRpt();
                            object tempObjStatID = null;
                            // Only the ID column is read from each row. The model's other
                            // properties keep the values MShortGuidesRpt's constructor gives them,
                            // whatever aColumns requests.
                            tempObjStatID = Reader[ID];
                            // A database null leaves ID at its initial value. Otherwise the value
                            // is converted with MyConvert.ToLong.
                            if (tempObjStatID != System.DBNull.Value)
                            {
                                nModel.ID = Pro.Common.MyConvert.ToLong(tempObjStatID);
                            }

                            nList.Add(nModel);
                        }
                    }
                }
                // As with the connection-based GetList, an empty result gives an empty list and a
                // failure gives null.
                return nList;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        #endregion 表独有扩展
    }
}
