/*
 * Static data-access helper for MSublinkRpt records that sends every operation through one shared
 * ISublinkRpt object. Write methods build one command per call and reuse it for each list item:
 * they rebind the parameters, execute, and add up the affected rows. Read methods build a select
 * command, open a reader and map its rows with ReaderToModel. In most methods the caller supplies
 * the DbConnection; the date-range GetList in the TAILED region builds its own from a DBKey. Every
 * method catches and logs exceptions instead of throwing, and those with results return -1, 0 or
 * null on failure.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 无论做任何修改都不要修改它,请把修改体现在本文件的继承类TAILED中。
    /// BLL中的增删改查代码,统一采用自动生成,以确保安全性。
    /// </summary>
    public class BSublinkRpt
    {
        /// <summary>
        /// Shared by every method in the class and set once when the type is initialised, so all
        /// operations go through the same object returned by DalFactory.EditorDB.SublinkRpt.
        /// </summary>
        private static ISublinkRpt S = DalFactory.EditorDB.SublinkRpt;

        /// <summary>
        /// 功能:增加一个对象实体到数据库.
        ///备注:没有指定列,会增加整个实体
        /// </summary>
        public static int Insert(DbConnection aConn, List<MSublinkRpt> aList)
        {
            try
            {
            	// Running total of affected rows. For example, three items that each insert one
            	// row give 3, and an empty list returns 0 without executing anything.
            	int r = 0;
            	// The command is built once and reused. SetParameter overwrites its parameter
            	// values for each item before it runs, so the items run one after another and
            	// never together.
            	DbCommand _Comm = S.GetInsertCommand(aConn);
            	foreach (MSublinkRpt item in aList)
            	{
            	    S.SetParameter(_Comm, item);
            	    int _r = S.ExecuteNonQuery(_Comm);
            	    r += _r;
            	}
            	return r;
            }
            catch (Exception ex)
            {
                // Any exception, including one partway through the list, ends the loop. No
                // rollback happens here for rows written by earlier items.
                LogContext.GetLogger().Print.Error(ex);
                // -1 marks failure, so it can be told apart from a successful call that affected 0
                // rows.
                return -1;
            }
        }
        
        /// <summary>
        /// 功能:替换一个对象实体到数据库.
        ///备注:没有指定列,会增加整个实体
        /// </summary>
        public static int Replace(DbConnection aConn, List<MSublinkRpt> aList)
        {
            try
            {
            	// Same accumulate-per-item pattern as Insert; only the command comes from
            	// GetReplaceCommand.
            	int r = 0;
            	// One replace command is reused across the list, with each item's values bound
            	// into it before execution.
            	DbCommand _Comm = S.GetReplaceCommand(aConn);
            	foreach (MSublinkRpt item in aList)
            	{
            	    S.SetParameter(_Comm, item);
            	    int _r = S.ExecuteNonQuery(_Comm);
            	    r += _r;
            	}
            	return r;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        
        /// <summary>
        /// 功能: 删除.
        /// 备注：在条件满足的情况下没有记录执行删除会认为是执行失败的.
        /// aWheres为空或Count==0,或者拼值后没找到数据占位符,操作将不被支持完成
        /// aWheres示例:DbWheres.E(JW_AccountRpt.字段名)  +  DbWheres.And  +  DbWheres.EE(JW_AccountRpt.字段,SqlFactory.Param(JW_AccountRpt.字段,字段值))
        /// </summary>
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The DELETE's conditions come entirely from aWheres; no key is added here.
                DbCommand _Comm = S.GetDeleteCommand(aConn, aWheres);
                // Returns the affected-row count, so 0 means the conditions matched nothing.
                return S.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        
        /// <summary>
        /// 功能: 修改.
        /// aWheres为空或Count==0,或者拼值后没找到数据占位符,操作将不被支持完成
        /// aWheres示例:DbWheres.E(JW_AccountRpt.字段名)  +  DbWheres.And  +  DbWheres.EE(JW_AccountRpt.字段,SqlFactory.Param(JW_AccountRpt.字段,字段值))
        /// </summary>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSublinkRpt> aValueList, params string[] aValueColumns)
        {
            try
            {
                int r = 0;
            	// aValueColumns is passed both when the command is built and when each item is
            	// bound. This keeps the SET clause and the bound values covering the same columns.
            	DbCommand _Comm = S.GetUpdateCommand(aConn, aWheres, aValueColumns);
            	foreach (MSublinkRpt item in aValueList)
            	{
            	    // Each item rebinds only the named columns before the shared command runs
            	    // again.
            	    S.SetParameter(_Comm, item, aValueColumns);
            	    int _r = S.ExecuteNonQuery(_Comm);
            	    r += _r;
            	}
            	// Sum of rows affected over all items in aValueList; an empty list gives 0.
            	return r;            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        
        /// <summary>
        /// 功能: 修改.
        /// aWheres为空或Count==0,或者拼值后没找到数据占位符,操作将不被支持完成
        /// aWheres示例:DbWheres.E(JW_AccountRpt.字段名)  +  DbWheres.And  +  DbWheres.EE(JW_AccountRpt.字段,SqlFactory.Param(JW_AccountRpt.字段,字段值))
        /// </summary>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // Single-value variant: the command sets exactly one column, and the raw object is
                // bound by that column's name.
                DbCommand _Comm = S.GetUpdateCommand(aConn, aWheres, aValueColumn);
                S.SetParameter(_Comm, aValueColumn, aValue);
                return S.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        
        /// <summary>
        /// 功能：按主键,得到实体对象.
        /// </summary>
        public static MSublinkRpt GetByIndex(DbConnection aConn, Int64 aID, DateTime aReportDate, EDeviceType aDeviceType, params SqlColumn[] aColumns)
        {
            try
            {
                // The ID, ReportDate and DeviceType conditions are joined with And, so a row must
                // match all three parts of the composite key.
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                {
                    SqlWhere _Where = S.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SublinkRpt.ID), aID);
                    _Wheres.Add(_Where);
                    _Wheres.Add(S.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SublinkRpt.ReportDate), aReportDate));
                    _Wheres.Add(S.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SublinkRpt.DeviceType), aDeviceType));
                }

                List<MSublinkRpt> _List = new List<MSublinkRpt>();
                // No sorting or grouping is applied. aColumns limits the selected columns, and the
                // same array is later used to decide which fields get mapped.
                DbCommand _Comm = S.GetSelectCommand(aConn, _Wheres, null, null, aColumns);
                // The reader is disposed by the using block. A null reader is skipped and leads to
                // the null result below.
                using (DbDataReader _Reader = S.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            MSublinkRpt _Model = new MSublinkRpt();
                            ReaderToModel(_Reader, _Model, aColumns);
                            _List.Add(_Model);
                            // Stops after the first row, so at most one model is mapped even if
                            // several rows match.
                            break;
                        }
                    }
                }
                // Returns null when no row matched. An exception also returns null, so callers
                // cannot tell those two cases apart.
                if (_List.Count > 0) { return _List[0]; } else { return null; }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        
        /// <summary>
        /// 功能：按条件查询总行数.
        /// </summary>
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // Selects only the COUNT_ALL column, so the scalar result is the row count for
                // aWheres.
                DbCommand _Comm = S.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn { ColumnName = JW_SublinkRpt.COUNT_ALL });
                // MyConvert.ToInt turns the scalar object into an int.
                return MyConvert.ToInt(S.ExecuteScalar(_Comm));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // A failure also returns 0, which looks the same as a query that matched no rows.
                return 0;
            }
        }
        
        /// <summary>
        /// 功能：按条件查询一个结果列表.
        /// </summary>
        public static List<MSublinkRpt> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSublinkRpt> _List = new List<MSublinkRpt>();
                // Sorts, groups and columns all go straight into the select. When aColumns is
                // given, only those columns are read back into each model.
                DbCommand _Comm = S.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader _Reader = S.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            MSublinkRpt _Model = new MSublinkRpt();
                            ReaderToModel(_Reader, _Model, aColumns);
                            // One new model is added per row, in the order the reader returns
                            // them.
                            _List.Add(_Model);
                        }
                    }
                }
                // An empty list means either no rows or a null reader.
                return _List;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Null is returned only on an exception, so callers can separate failure (null)
                // from no matches (empty list).
                return null;
            }
        }
        
        /// <summary>
        /// 功能：按条件查询一个结果.
        /// </summary>
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = S.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // Returns whatever S.ExecuteScalar gives for the built select, without converting
                // it.
                return S.ExecuteScalar(_Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        
        /// <summary>
        /// 功能：按条件查询一个DataReader.(请把DataReader当作只读不可以再写的DataTable,必需传入一个回调函数,传入的方式还支持委托和具名或匿名函数)
        /// </summary>
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = S.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader _Reader = S.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        // The callback gets the reader while it is still open. The using block
                        // disposes it right after the callback returns, so the callback must read
                        // everything it needs before returning and must not keep the reader.
                        aCallback(_Reader);
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside the callback are caught and logged here too, so the
                // caller gets no signal that anything failed.
                LogContext.GetLogger().Print.Error(ex);
                return;
            }
        }
        
        /// <summary>
        /// 功能：按条件查询一个DataReader.(请把DataReader当作只读不可以再写的DataTable,必需传入一个回调函数,传入的方式还支持委托和具名或匿名函数)
        /// </summary>
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // Same as the overload above, except the caller builds the command, so no where,
                // sort or column handling happens here.
                using (DbDataReader _Reader = S.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        aCallback(_Reader);
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return;
            }
        }
        
        /// <summary>
        /// 功能： 把Reader值读取到Model中.
        /// aColumns如果为空或Length==0则读取全部,否则按aColumns读取.
        /// </summary>
        public static void ReaderToModel(DbDataReader aReader, MSublinkRpt aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                // A null target returns quietly and nothing is read.
                if (aTargetModel == null) { return; }
                // With no column list, all nine fields are read by name, so the reader must
                // contain every one of them. A missing column throws; the exception is caught
                // below, and the fields set before it stay filled.
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SqlSetID(aReader[nameof(JW_SublinkRpt.ID)]);
                    aTargetModel.SqlSetClick(aReader[nameof(JW_SublinkRpt.Click)]);
                    aTargetModel.SqlSetCost(aReader[nameof(JW_SublinkRpt.Cost)]);
                    aTargetModel.SqlSetImpression(aReader[nameof(JW_SublinkRpt.Impression)]);
                    aTargetModel.SqlSetCpc(aReader[nameof(JW_SublinkRpt.Cpc)]);
                    aTargetModel.SqlSetCtr(aReader[nameof(JW_SublinkRpt.Ctr)]);
                    aTargetModel.SqlSetReportDate(aReader[nameof(JW_SublinkRpt.ReportDate)]);
                    aTargetModel.SqlSetDeviceType(aReader[nameof(JW_SublinkRpt.DeviceType)]);
                    aTargetModel.SqlSetLastUpdateTime(aReader[nameof(JW_SublinkRpt.LastUpdateTime)]);
                }
                else
                {
                    foreach (SqlColumn _column in aColumns)
                    {
                        object _x = null;
                        // The reader is indexed before the switch, so a listed column missing from
                        // the reader throws, even one the switch would ignore. Names matching no
                        // case are read and then discarded.
                        _x = aReader[_column.ColumnName];
                        switch (_column.ColumnName)
                        {
                            case nameof(JW_SublinkRpt.ID): aTargetModel.SqlSetID(_x); break;
                            case nameof(JW_SublinkRpt.Click): aTargetModel.SqlSetClick(_x); break;
                            case nameof(JW_SublinkRpt.Cost): aTargetModel.SqlSetCost(_x); break;
                            case nameof(JW_SublinkRpt.Impression): aTargetModel.SqlSetImpression(_x); break;
                            case nameof(JW_SublinkRpt.Cpc): aTargetModel.SqlSetCpc(_x); break;
                            case nameof(JW_SublinkRpt.Ctr): aTargetModel.SqlSetCtr(_x); break;
                            case nameof(JW_SublinkRpt.ReportDate): aTargetModel.SqlSetReportDate(_x); break;
                            case nameof(JW_SublinkRpt.DeviceType): aTargetModel.SqlSetDeviceType(_x); break;
                            case nameof(JW_SublinkRpt.LastUpdateTime): aTargetModel.SqlSetLastUpdateTime(_x); break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, so the caller receives a model that may be partly
                // filled.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        
        /// <summary>
        /// 功能: 设置新增的对象默认初始值.
        /// aSource 返回参数
        /// </summary>
        public static void SetAddDefaultBase(DBKey aKey, MSublinkRpt aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // All numeric fields start at 0, and both dates below use the current local
                    // time from DateTime.Now.
                    aSource.ID = 0;
                    aSource.Click = 0;
                    aSource.Cost = 0;
                    aSource.Impression = 0;
                    aSource.Cpc = 0;
                    aSource.Ctr = 0;
                    // ReportDate and LastUpdateTime are read from DateTime.Now separately, so they
                    // can differ slightly.
                    aSource.ReportDate = DateTime.Now;
                    aSource.DeviceType = 0;
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        
        /// <summary>
        /// 功能：改变一个数据库实体的值.
        /// 只改变aValueColumns指定的列.
        /// </summary>
        public static void Edit(MSublinkRpt aSource, MSublinkRpt aValue, params string[] aValueColumns)
        {
            try
            {
                // If either model is null, nothing is copied and no error is logged.
                if (aSource != null && aValue != null)
                {
                    // Copies only the named fields. For example, Edit(a, b, "Click", "Cost") sets
                    // a.Click and a.Cost from b and leaves everything else alone; unknown names
                    // are skipped.
                    foreach (string _wColumn in aValueColumns)
                    {
                        switch (_wColumn) 
                        {
                            case nameof(JW_SublinkRpt.ID): aSource.ID = aValue.ID; break;
                            case nameof(JW_SublinkRpt.Click): aSource.Click = aValue.Click; break;
                            case nameof(JW_SublinkRpt.Cost): aSource.Cost = aValue.Cost; break;
                            case nameof(JW_SublinkRpt.Impression): aSource.Impression = aValue.Impression; break;
                            case nameof(JW_SublinkRpt.Cpc): aSource.Cpc = aValue.Cpc; break;
                            case nameof(JW_SublinkRpt.Ctr): aSource.Ctr = aValue.Ctr; break;
                            case nameof(JW_SublinkRpt.ReportDate): aSource.ReportDate = aValue.ReportDate; break;
                            case nameof(JW_SublinkRpt.DeviceType): aSource.DeviceType = aValue.DeviceType; break;
                            case nameof(JW_SublinkRpt.LastUpdateTime): aSource.LastUpdateTime = aValue.LastUpdateTime; break;
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        public static void UpdateBak(MSublinkRpt aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        
        public static void RestoreBak(MSublinkRpt aSource)
        {
            try
            {
                
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }





        #region TAILED

        /// <summary>
        /// 获取日期区间里,Where筛选
        /// </summary>
        public static List<MSublinkRpt> GetList(DBKey aKey, DateTime aStartData, DateTime aEndDate, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSublinkRpt> _List = new List<MSublinkRpt>();
                // Unlike the other methods, this one builds its own DBHelper from aKey and uses
                // that helper's connection.
                Editor.BLL.Factory.DBHelper _DB = new DBHelper(aKey);
                // GetSelectFullCommand also receives the start and end dates, on top of the usual
                // where, sort, group and column arguments.
                DbCommand _Comm = S.GetSelectFullCommand(_DB.Conn, aStartData, aEndDate, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader _Reader = S.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            MSublinkRpt _Model = new MSublinkRpt();
                            object _x = null;

                            // Only ID is mapped from each row. Every other field keeps its default
                            // value, whatever aColumns requests.
                            _x = _Reader[nameof(JW_SublinkRpt.ID)];
                            // A DBNull ID leaves the model's ID at its default; otherwise
                            // MyConvert.ToLong converts the value.
                            if (_x != DBNull.Value) { _Model.ID = MyConvert.ToLong(_x); }

                            _List.Add(_Model);
                        }
                    }
                }
                return _List;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Returns null on failure, the same convention as the connection-based GetList.
                return null;
            }
        }

        #endregion TAILED
    }
}
