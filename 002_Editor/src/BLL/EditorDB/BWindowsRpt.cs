/*
 * Wraps the data layer for WindowsRpt records in static business methods that turn caller
 * conditions, sorts, groups and column lists into DbCommands from the shared DAL, run them, and
 * map rows into MWindowsRpt models. Writes build one command and reuse it for every item in a
 * list, adding up the affected rows. Single-record and list reads map rows through ReaderToModel,
 * which fills either all nine columns or only the requested ones; the date-range GetList is the
 * exception and copies only ID. Every public method catches its own exceptions, logs them and
 * returns a sentinel: -1 for writes, null for lookups and lists, 0 for counts, nothing for void
 * methods. Edit and SetAddDefaultBase work only on models in memory and never touch a connection.
 */
using App.Logging;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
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
    /// WindowsRpt数据库操作类。   
    /// </summary>   
    public class BWindowsRpt
    {

        /// <summary>
        /// Shared by every method and every caller; the static initializer fetches it once from the
        /// factory, so all calls go through the same data-access instance.
        /// </summary>
        private static Editor.DalInterface.EditorDB.IWindowsRpt DAL = Factory.DalFactory.EditorDB.WindowsRpt;

        #region 业务层方法
        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aList">数据集</param>
        public static int Insert(DbConnection aConn, List<MWindowsRpt> aList)
        {
            try
            {
                int result = 0;
                // One insert command serves the whole list; each pass overwrites its parameters
                // with the next item before executing, so items are written strictly in list
                // order.
                DbCommand _Comm = DAL.GetInsertCommand(aConn);
                foreach (MWindowsRpt item in aList)
                {
                    DAL.SetParameter(_Comm, item);
                    int line = DAL.ExecuteNonQuery(_Comm);
                    // Adds up the rows reported by each execution, so three items that each affect
                    // one row give 3; an empty list returns 0 without executing anything.
                    result += line;
                }
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // -1 signals failure even when earlier items were already executed; their partial
                // count is dropped, and nothing here undoes those writes.
                return -1;
            }
        }

        /// <summary>
        /// 替换记录
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aList">数据集</param>
        public static int Replace(DbConnection aConn, List<MWindowsRpt> aList)
        {
            try
            {
                int result = 0;
                // Same flow as Insert but with the replace command from the DAL; the sum counts
                // whatever each execution reports, so one item may add more than 1.
                DbCommand _Comm = DAL.GetReplaceCommand(aConn);
                foreach (MWindowsRpt item in aList)
                {
                    DAL.SetParameter(_Comm, item);
                    int line = DAL.ExecuteNonQuery(_Comm);
                    result += line;
                }
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 根据条件删除记录
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aWheres">匹配条件</param>
        /// <returns>成功数量</returns>
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The conditions are built into the command, so a single execution covers every
                // matching row; the affected count is returned as is, or -1 after a logged
                // exception.
                DbCommand _Comm = DAL.GetDeleteCommand(aConn, aWheres);
                return DAL.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 根据条件更新记录
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aWheres">匹配条件</param>
        /// <param name="aValueList">更新数据列表</param>
        /// <param name="aValueColumns">要更新的字段</param>
        /// <returns>成功数量</returns>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MWindowsRpt> aValueList, params string[] aValueColumns)
        {
            try
            {
                int result = 0;
                // The conditions and the column list are fixed in the command once; each item then
                // supplies values only for aValueColumns before its own execution, always under
                // the same conditions.
                DbCommand _Comm = DAL.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (MWindowsRpt item in aValueList)
                {
                    DAL.SetParameter(_Comm, item, aValueColumns);
                    int line = DAL.ExecuteNonQuery(_Comm);
                    // Every execution is counted, so two items that each hit the same two rows
                    // give 4, not 2.
                    result += line;
                }
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 根据条件更新记录
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aWheres">匹配条件</param>
        /// <param name="aValue">更新数据</param>
        /// <param name="aValueColumn">要更新的字段</param>
        /// <returns>成功数量</returns>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // Wraps the single column name in a one-element array so the same update-command
                // builder serves this overload.
                DbCommand _Comm = DAL.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                // Binds aValue by column name instead of reading it from a model, so one update
                // runs with no model involved.
                DAL.SetParameter(_Comm, aValueColumn, aValue);
                return DAL.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 根据条件获取记录
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aID">ID</param>
        /// <param name="aReportDate">报告日期</param>
        /// <param name="aDeviceType">设备类型</param>
        /// <param name="aColumns">选择的列（为空时代表全部字段）</param>
        /// <returns>记录</returns>
        public static MWindowsRpt GetByIndex(DbConnection aConn, long aID, DateTime aReportDate, EDeviceType aDeviceType,  params SqlColumn[] aColumns)
        {
            try
            {
                // All three equality conditions are joined with And, so a row matches only when
                // ID, report date and device type all equal the arguments.
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere _Wheid = DAL.GetWhereEqual(ESqlConnectionSign.And, MWindowsRpt.CONST_DBColumn_ID, aID);
                _Wheres.Add(_Wheid);
                SqlWhere _Wherereport = DAL.GetWhereEqual(ESqlConnectionSign.And, MWindowsRpt.CONST_DBColumn_ReportDate, aReportDate);
                _Wheres.Add(_Wherereport);
                SqlWhere _Wheredevice = DAL.GetWhereEqual(ESqlConnectionSign.And, MWindowsRpt.CONST_DBColumn_DeviceType, aDeviceType);
                _Wheres.Add(_Wheredevice);
                List<MWindowsRpt> _List = new List<MWindowsRpt>();
                // No sort or grouping is passed, so when several rows match, which one comes first
                // is left to the database.
                DbCommand _Comm = DAL.GetSelectCommand(aConn, _Wheres, null, null, aColumns);
                using (DbDataReader _Reader = DAL.ExecuteReader(_Comm))
                {
                    // A null reader is treated like an empty result, and the method then returns
                    // null.
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            MWindowsRpt _Model = new MWindowsRpt();
                            ReaderToModel(_Reader, _Model, aColumns);
                            _List.Add(_Model);
                            // Stops after the first row, so the list never holds more than one
                            // model.
                            break;
                        }
                    }
                }
                if (_List.Count != 0)
                {
                    return _List[0];
                }
                // null means no match, but null is also returned after a logged exception, so
                // callers cannot tell the two apart from the result alone.
                return null;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据条件获取记录数量
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aWheres">匹配条件</param>
        /// <returns>记录</returns>
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // A single "Count(*)" column is passed and the scalar result is taken as the
                // count.
                DbCommand _Comm = DAL.GetSelectCommand(
                    aConn,
                    aWheres,
                    null,
                    null,
                    new SqlColumn()
                    {
                        ColumnName = "Count(*)"
                    });
                // The query yields a single value, which MyConvert turns into an int.
                return MyConvert.ToInt(DAL.ExecuteScalar(_Comm));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // 0 is returned both when nothing matches and after a logged exception.
                return 0;
            }
        }

        /// <summary>
        /// 获取记录列表
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aWheres">匹配条件</param>
        /// <param name="aSorts">排序方式</param>
        /// <param name="aColumns">选择的列（为空时代表全部字段）</param>
        /// <param name="aGroups">分组方式</param>
        /// <returns>命中集合</returns>
        public static List<MWindowsRpt> GetList(DbConnection aConn, 
            List<SqlWhere> aWheres,
            List<SqlSort> aSorts,
            List<SqlGroup> aGroups, 
            params SqlColumn[] aColumns)
        {
            try
            {
                List<MWindowsRpt> _List = new List<MWindowsRpt>();
                // aColumns goes both to the command and to ReaderToModel, so each model gets
                // exactly the selected columns; with none given, all nine are read.
                DbCommand _Comm = DAL.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader _Reader = DAL.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            MWindowsRpt _Model = new MWindowsRpt();
                            ReaderToModel(_Reader, _Model, aColumns);
                            _List.Add(_Model);
                        }
                    }
                }
                // An empty list means no match; null means an exception was logged.
                return _List;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取单一值
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aWheres">匹配条件</param>
        /// <param name="aSorts">排序方式</param>
        /// <param name="aColumns">选择的列（为空时代表全部字段）</param>
        /// <param name="aGroups">分组方式</param>
        /// <returns>命中集合</returns>
        public static object GetScalar(DbConnection aConn,
            List<SqlWhere> aWheres,
            List<SqlSort> aSorts,
            List<SqlGroup> aGroups,
            params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = DAL.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // Returns the raw scalar object with no conversion; the caller has to cast or
                // convert it.
                return DAL.ExecuteScalar(_Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取记录列表
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aWheres">匹配条件</param>
        /// <param name="aSorts">排序方式</param>
        /// <param name="aGroups">分组方式</param>
        /// <param name="aCallback">回调方法</param>
        /// <param name="aColumns">选择的列（为空时代表全部字段）</param>
        public static void GetDataReader(DbConnection aConn,
            List<SqlWhere> aWheres,
            List<SqlSort> aSorts,
            List<SqlGroup> aGroups,
            IDbDataReaderCallBack aCallback,
            params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = DAL.GetSelectCommand(
                    aConn,
                    aWheres,
                    aSorts,
                    aGroups,
                    aColumns);
                using (DbDataReader _Reader = DAL.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        // The callback gets the open reader and has to consume it before
                        // returning, because the using block disposes it right afterwards;
                        // exceptions thrown inside the callback are also caught and logged here.
                        aCallback.Invoke(_Reader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取记录列表
        /// </summary>
        /// <param name="_Comm">查询命令</param>
        /// <param name="aCallback">回调方法</param>
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // The caller builds the command here; the same lifetime rule holds, so the reader
                // is disposed as soon as the callback returns.
                using (DbDataReader _Reader = DAL.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        aCallback.Invoke(_Reader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 根据映射器将IDataReader的当前行解析为实体
        /// </summary>
        /// <param name="aReader">执行后的IDataReader</param>
        /// <param name="aTargetModel">转化后实体</param>
        /// <param name="aColumns">要匹配的字段</param>
        public static void ReaderToModel(DbDataReader aReader, MWindowsRpt aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                // A null target is skipped without logging anything.
                if (aTargetModel == null)
                {
                    return;
                }
                // Null or empty aColumns means all nine columns are read by name; if one read
                // throws, the catch logs it and the setters after it are not run.
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SqlSetID(aReader[MWindowsRpt.CONST_DBColumn_ID]);
                    aTargetModel.SqlSetClick(aReader[MWindowsRpt.CONST_DBColumn_Click]);
                    aTargetModel.SqlSetCost(aReader[MWindowsRpt.CONST_DBColumn_Cost]);
                    aTargetModel.SqlSetImpression(aReader[MWindowsRpt.CONST_DBColumn_Impression]);
                    aTargetModel.SqlSetCpc(aReader[MWindowsRpt.CONST_DBColumn_Cpc]);
                    aTargetModel.SqlSetCtr(aReader[MWindowsRpt.CONST_DBColumn_Ctr]);
                    aTargetModel.SqlSetReportDate(aReader[MWindowsRpt.CONST_DBColumn_ReportDate]);
                    aTargetModel.SqlSetDeviceType(aReader[MWindowsRpt.CONST_DBColumn_DeviceType]);
                    aTargetModel.SqlSetLastUpdateTime(aReader[MWindowsRpt.CONST_DBColumn_LastUpdateTime]);
                }
                else
                {
                    // Columns are read in the order the caller listed them, each by its
                    // ColumnName.
                    foreach (SqlColumn aColumn in aColumns)
                    {
                        object value = null;
                        // The value is read before the switch, so a requested column outside the
                        // nine is still read from the reader and then ignored.
                        value = aReader[aColumn.ColumnName];
                        switch (aColumn.ColumnName)
                        {
                            case MWindowsRpt.CONST_DBColumn_ID:
                                aTargetModel.SqlSetID(value);
                                break;
                            case MWindowsRpt.CONST_DBColumn_Click:
                                aTargetModel.SqlSetClick(value);
                                break;
                            case MWindowsRpt.CONST_DBColumn_Cost:
                                aTargetModel.SqlSetCost(value);
                                break;
                            case MWindowsRpt.CONST_DBColumn_Impression:
                                aTargetModel.SqlSetImpression(value);
                                break;
                            case MWindowsRpt.CONST_DBColumn_Cpc:
                                aTargetModel.SqlSetCpc(value);
                                break;
                            case MWindowsRpt.CONST_DBColumn_Ctr:
                                aTargetModel.SqlSetCtr(value);
                                break;
                            case MWindowsRpt.CONST_DBColumn_ReportDate:
                                aTargetModel.SqlSetReportDate(value);
                                break;
                            case MWindowsRpt.CONST_DBColumn_DeviceType:
                                aTargetModel.SqlSetDeviceType(value);
                                break;
                            case MWindowsRpt.CONST_DBColumn_LastUpdateTime:
                                aTargetModel.SqlSetLastUpdateTime(value);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs and returns; the model keeps whatever fields were set before the failure.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 设置记录默认信息
        /// </summary>
        /// <param name="aKey">数据库Key</param>
        /// <param name="aSource">数据源</param>
        public static void SetAddDefaultBase(DBKey aKey, MWindowsRpt aSource)
        {
            try
            {
                // A null source is a no-op.
                if (aSource != null)
                {
                    aSource.ID = 0;
                    aSource.Click = 0;
                    aSource.Cost = 0;
                    aSource.Impression = 0;
                    aSource.Cpc = 0;
                    aSource.Ctr = 0;
                    // Both dates take local DateTime.Now, read separately, so ReportDate and
                    // LastUpdateTime can differ slightly; the numeric fields and ID start at zero.
                    aSource.ReportDate = DateTime.Now;
                    // DeviceType takes the enum's default value, its zero member.
                    aSource.DeviceType = default(EDeviceType);
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 处理编辑操作
        /// </summary>
        /// <param name="aSource">要编辑的源</param>
        /// <param name="aValue">修改后的数据</param>
        /// <param name="aValueColumns">要修改的字段</param>
        public static void Edit(MWindowsRpt aSource, MWindowsRpt aValue, params string[] aValueColumns)
        {
            try
            {
                // Nothing is copied unless both models exist.
                if (aSource != null && aValue != null)
                {
                    // Copies only the named fields from aValue to aSource; unknown names fall to
                    // default, so a list holding the Click constant and one unknown name copies
                    // Click alone. A null array throws here and is logged.
                    foreach (string aValueColumn in aValueColumns)
                    {
                        switch (aValueColumn)
                        {
                            case MWindowsRpt.CONST_DBColumn_ID:
                                aSource.ID = aValue.ID;
                                break;
                            case MWindowsRpt.CONST_DBColumn_Click:
                                aSource.Click = aValue.Click;
                                break;
                            case MWindowsRpt.CONST_DBColumn_Cost:
                                aSource.Cost = aValue.Cost;
                                break;
                            case MWindowsRpt.CONST_DBColumn_Impression:
                                aSource.Impression = aValue.Impression;
                                break;
                            case MWindowsRpt.CONST_DBColumn_Cpc:
                                aSource.Cpc = aValue.Cpc;
                                break;
                            case MWindowsRpt.CONST_DBColumn_Ctr:
                                aSource.Ctr = aValue.Ctr;
                                break;
                            case MWindowsRpt.CONST_DBColumn_ReportDate:
                                aSource.ReportDate = aValue.ReportDate;
                                break;
                            case MWindowsRpt.CONST_DBColumn_DeviceType:
                                aSource.DeviceType = aValue.DeviceType;
                                break;
                            case MWindowsRpt.CONST_DBColumn_LastUpdateTime:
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
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 更新当前属性的备份
        /// </summary>
        /// <param name="aSource">数据源</param>
        public static void UpdateBak(MWindowsRpt aSource)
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
        /// 从备份还原当前属性值
        /// </summary>
        /// <param name="aSource">数据源</param>
        public static void RestoreBak(MWindowsRpt aSource)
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
        /// 获取记录列表
        /// </summary>
        /// <param name="aKey">数据库Key</param>
        /// <param name="aStartData">开始日期</param>
        /// <param name="aEndDate">结束日期</param>
        /// <param name="aWheres">匹配条件</param>
        /// <param name="aSorts">排序方式</param>
        /// <param name="aColumns">选择的列（为空时代表全部字段）</param>
        /// <param name="aGroups">分组方式</param>
        /// <returns>命中集合</returns>
        public static List<MWindowsRpt> GetList(DBKey aKey,
            DateTime aStartData,
            DateTime aEndDate,
            List<SqlWhere> aWheres,
            List<SqlSort> aSorts,
            List<SqlGroup> aGroups,
            params SqlColumn[] aColumns)
        {
            try
            {
                List<MWindowsRpt> _List = new List<MWindowsRpt>();
                // The connection comes from a DBHelper built from aKey, not from the caller.
                var _DBHelper = new Factory.DBHelper(aKey);
                // Uses a separate DAL builder that takes the start and end dates along with the
                // usual conditions, sorts, groups and columns.
                DbCommand _Comm = DAL.GetSelectFullCommand(_DBHelper.Conn, aStartData, aEndDate, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader _Reader = DAL.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            MWindowsRpt _Model = new MWindowsRpt();
                            object idValue = null;
                            // Only ID is read from each row, whatever aColumns asked for; every
                            // other field keeps the value the constructor gave it.
                            idValue = _Reader[MWindowsRpt.CONST_DBColumn_ID];
                            // A DBNull ID leaves the model's ID as constructed instead of
                            // converting it.
                            if (idValue != DBNull.Value)
                            {
                                _Model.ID = MyConvert.ToLong(idValue);
                            }
                            _List.Add(_Model);
                        }
                    }
                }
                // Empty when no row matched; null after a logged exception.
                return _List;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion
    }
}
