/*
 * Provides static create, read, update and delete operations and in-memory helpers for
 * MTrackingRpt report rows, all built on the shared ITrackingRpt data-access object held in _dal.
 * Each database method follows the same path: it asks _dal for a DbCommand bound to the caller's
 * connection, binds values from models or conditions, executes the command, and turns the result
 * into counts, models or a raw scalar. Rows read back are mapped to models through ReaderToModel,
 * using either a fixed full column set or just the columns the caller selected. Failures are not
 * rethrown; each catch logs the exception and returns a sentinel such as -1, 0 or null, or simply
 * returns. The extension GetList takes a DBKey instead of a connection and picks one of four
 * report-type commands before reading the rows.
 */
using System;
using System.Collections.Generic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using System.Data.Common;
using Editor.BLL.Factory;
using Pro.Common;
using App.Logging;
namespace Editor.BLL.EditorDB
{
    /// <summary>
	/// 点击消费跟踪表 业务逻辑 静态类
	/// </summary>
    public class BTrackingRpt
    {
        /// <summary>
        /// 点击消费跟踪表 数据访问层接口
        /// </summary>
        private static ITrackingRpt _dal = DalFactory.EditorDB.TrackingRpt;

        #region 自动生成的基础方法

        #region SQL语法

        /// <summary>
        /// 增
        /// </summary>
        /// <param name="aConn">SqlConnection连接</param>
        /// <param name="aList">插入的点击消费跟踪表集合</param>
        /// <returns>影响的记录行数</returns>
        public static int Insert(DbConnection aConn, List<MTrackingRpt> aList)
        {
            // Any exception, including one from a null aConn or aList, is caught below and logged,
            // so callers see -1 instead of an exception.
            try
            {
                // Running total of affected rows across every item. For an empty aList the loop
                // never runs and the method returns 0 without executing anything.
                int resValue = 0;

                // One insert command is built once and reused for the whole list. Only its
                // parameter values change between executions, so the SQL text is prepared a single
                // time.
                DbCommand Comm = _dal.GetInsertCommand(aConn);

                foreach (MTrackingRpt Tmp in aList)
                {
                    // Rebinds every parameter from the current item, overwriting the values left
                    // over from the previous item before the next execution.
                    _dal.SetParameter(Comm, Tmp);

                    int Tmpint = _dal.ExecuteNonQuery(Comm);

                    // Example: three items that each insert one row give 1 + 1 + 1 = 3 as the
                    // return value.
                    resValue += Tmpint;
                }

                return resValue;
            }
            catch (Exception ex)
            {
                // If an item fails part-way, rows from earlier iterations have already been
                // executed and this method does not undo them. The caller only receives -1 and
                // cannot tell how many rows went in.
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 增 强制不验证重复
        /// </summary>
        /// <param name="aConn">SqlConnection连接</param>
        /// <param name="aList">添加的点击消费跟踪表集合</param>
        /// <returns>影响的记录行数</returns>
        public static int Replace(DbConnection aConn, List<MTrackingRpt> aList)
        {
            // Same loop as Insert, but the command comes from GetReplaceCommand. Failures are
            // logged and reported as -1 in the same way.
            try
            {
                int resValue = 0;

                // One replace command is reused for every item. SetParameter rebinds all its
                // values before each execution.
                DbCommand Comm = _dal.GetReplaceCommand(aConn);

                foreach (MTrackingRpt Tmp in aList)
                {
                    _dal.SetParameter(Comm, Tmp);

                    int Tmpint = _dal.ExecuteNonQuery(Comm);

                    // Adds up the counts reported for each replaced item. An empty list returns 0
                    // without touching the database.
                    resValue += Tmpint;
                }

                return resValue;
            }
            catch (Exception ex)
            {
                // Rows replaced before the failing item stay replaced. The -1 does not say how
                // many went through.
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 删 通过索引 (Key) 
        /// </summary>
        /// <param name="aConn">SqlConnection连接</param>
        /// <param name="aWheres">SQL条件表达式</param>
        /// <returns>影响的记录行数</returns>
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The conditions in aWheres become part of the delete command itself. A single
                // execution removes every row that matches them.
                DbCommand Comm = _dal.GetDeleteCommand(aConn, aWheres);
                // Returns the affected row count, so 0 means nothing matched. The catch below
                // returns -1 instead, which keeps a failure distinct from an empty match.
                return _dal.ExecuteNonQuery(Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 改 通过索引 (Key)
        /// </summary>
        /// <param name="aConn">SqlConnection连接</param>
        /// <param name="aWheres">条件约束组集合列表</param>
        /// <param name="aValueList">修改后的数据实体列表</param>
        /// <param name="aValueColumns">修改数据的字段名称集合</param>
        /// <returns>影响的记录行数</returns>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MTrackingRpt> aValueList, params string[] aValueColumns)
        {
            // Updates the columns named in aValueColumns from each model in turn, with the row
            // selection fixed by aWheres.
            try
            {
                int resValue = 0;

                // The command is built once from the conditions and the value column list. The
                // where part does not change between the models in the loop.
                DbCommand Comm = _dal.GetUpdateCommand(aConn, aWheres, aValueColumns);

                foreach (MTrackingRpt Tmp in aValueList)
                {
                    // Binds only the named columns from the current model. Properties of the model
                    // that are not listed are never sent.
                    _dal.SetParameter(Comm, Tmp, aValueColumns);

                    int Tmpint = _dal.ExecuteNonQuery(Comm);

                    // Example: two models whose executions each report one affected row return 2
                    // in total.
                    resValue += Tmpint;
                }

                return resValue; 
            } 
            catch (Exception ex)
            {
                // Models executed before the exception keep their effect. Only -1 is reported.
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 改 批量修改一个字段
        /// </summary>
        /// <param name="aConn">SqlConnection连接</param>
        /// <param name="aWheres">SQL条件表达式</param>
        /// <param name="aValue">修改后的值</param>
        /// <param name="aValueColumn">修改值的字段名称</param>
        /// <returns>影响的记录行数</returns>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // Builds a single-column update whose target rows are chosen by aWheres. Every
                // matching row receives the same value.
                DbCommand Comm = _dal.GetUpdateCommand(aConn, aWheres, aValueColumn);
                // Binds aValue to the parameter for aValueColumn. For example, column Phone and
                // value 0 set Phone to 0 on every matching row in one statement.
                _dal.SetParameter(Comm, aValueColumn, aValue);

                // Returns the number of affected rows, or -1 from the catch on failure.
                return _dal.ExecuteNonQuery(Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 根据(Key)查
        /// </summary>
        /// <param name="aConn">SqlConnection连接</param>
        /// <param name="aKeywordID">关键字ID</param>
        /// <param name="aReportDate">统计报告日期</param>
        /// <param name="aDeviceType">设备类型</param>
        /// <param name="aIdeaID">创意ID</param>
        /// <param name="aQueryWord">搜索词</param>
        /// <param name="aColumns">查询的字段集合 不传则返回全字段</param>
        /// <returns>点击消费跟踪表类</returns>
        public static MTrackingRpt GetByIndex(DbConnection aConn, long aKeywordID, DateTime aReportDate, EDeviceType aDeviceType, long aIdeaID, string aQueryWord, params SqlColumn[] aColumns)
        {
            try
            {
                // The five conditions below are joined with And and together form the lookup key:
                // KeywordID, ReportDate, DeviceType, IdeaID and QueryWord. All five must match.
                List<SqlWhere> Wheres = new List<SqlWhere>();

                SqlWhere tmpWhere;

                // Each condition is an equality test. A null aQueryWord is passed on as it is, and
                // how it compares is left to the condition builder.
                tmpWhere = _dal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CTrackingRpt.KeywordID, aKeywordID);
                Wheres.Add(tmpWhere);
                tmpWhere = _dal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CTrackingRpt.ReportDate, aReportDate);
				Wheres.Add(tmpWhere);
				tmpWhere = _dal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CTrackingRpt.DeviceType, aDeviceType);
				Wheres.Add(tmpWhere);
				tmpWhere = _dal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CTrackingRpt.IdeaID, aIdeaID);
				Wheres.Add(tmpWhere);
				tmpWhere = _dal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CTrackingRpt.QueryWord, aQueryWord);
				Wheres.Add(tmpWhere);

				List<MTrackingRpt> Models = new List<MTrackingRpt>();

                // Sorting and grouping are passed as null because at most one row is wanted.
                // aColumns limits the selected columns, and the same array drives the mapping
                // below.
                DbCommand Comm = _dal.GetSelectCommand(aConn, Wheres, null, null, aColumns);

                // The using block disposes the reader once the first row has been copied, or
                // straight away if there are no rows.
                using (DbDataReader Reader = _dal.ExecuteReader(Comm))
                {
                    // A null reader is treated as no rows, so the method returns null rather than
                    // throwing.
                    if (Reader != null)
                    {
                        while (Reader.Read())
                        {
                            MTrackingRpt Tmp = new MTrackingRpt();
                            
                            // Maps either all columns or only aColumns. Passing the same array
                            // that built the command keeps the requested and mapped columns in
                            // step.
                            ReaderToModel(Reader, Tmp, aColumns);

                            Models.Add(Tmp);

                            // Stops after the first row, so even if several rows share the key
                            // only one model is built.
                            break;
                        }
                    }
                }

                // Models holds at most one entry here, so Models[0] is the single match.
                if (Models.Count > 0)
                {
                    return Models[0];
                }
                else
                {
                    // Null means no row matched. The catch below also returns null, so callers
                    // cannot tell a missing row from a failed query.
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 搜索点击消费跟踪表
        /// </summary>
        /// <param name="aConn">SqlConnection连接</param>
        /// <param name="aWheres">条件约束组集合列表</param>
        /// <returns>搜索结果数量</returns>
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The count comes from ExecuteScalar (JW_TrackingRpt has no ID column).
                DbCommand Comm = _dal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn { ColumnName = SqlText.Count1 });
                // The only selected column is the COUNT expression. MyConvert.ToInt turns the
                // scalar into an int, for example 42 matching rows give 42.
                return MyConvert.ToInt(_dal.ExecuteScalar(Comm));
            }
            catch (Exception ex)
            {
                // Failures return 0, the same value as a genuine empty count, so a zero result
                // does not prove there are no rows.
                LogContext.GetLogger().Print.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// 搜索点击消费跟踪表
        /// </summary>
        /// <param name="aConn">SqlConnection连接</param>
        /// <param name="aWheres">SQL条件表达式</param>
        /// <param name="aSorts">SQL排序条件表达式</param>
        /// <param name="aGroups">SQL分组字段</param>
        /// <param name="aColumns">查询的字段集合 不传则返回全字段</param>
        /// <returns>搜索结果</returns>
        public static List<MTrackingRpt> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // Starts empty, so a query with no matching rows returns an empty list. Null is
                // returned only from the catch below.
                List<MTrackingRpt> Models = new List<MTrackingRpt>();

                // Conditions, sorts, groups and columns are all passed straight to the data-access
                // command builder. Null sorts or groups are left for it to handle.
                DbCommand Comm = _dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);

                using (DbDataReader Reader = _dal.ExecuteReader(Comm))
                {
                    if (Reader != null)
                    {
                        // Builds one new model per row. The whole result set is held in memory,
                        // unlike GetDataReader.
                        while (Reader.Read())
                        {
                            MTrackingRpt Tmp = new MTrackingRpt();

                            // Maps the same columns that were selected. An empty aColumns selects
                            // all fields and maps the full fixed set in ReaderToModel.
                            ReaderToModel(Reader, Tmp, aColumns);

                            Models.Add(Tmp);
                        }
                    }
                }

                return Models;
            }
            catch (Exception ex)
            {
                // Returns null instead of any rows already read, so a partial list never reaches
                // the caller.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 查询标量结果
        /// </summary>
        /// <param name="aConn">SqlConnection连接</param>
        /// <param name="aWheres">SQL条件表达式</param>
        /// <param name="aSorts">SQL排序条件表达式</param>
        /// <param name="aGroups">SQL分组字段</param>
        /// <param name="aColumns">查询的字段 仅支持单一标量字段</param>
        /// <returns>查询标量结果</returns>
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // aColumns is expected to name one scalar expression. Sorts and groups are applied
                // to that query just as in GetList.
                DbCommand Comm = _dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The raw object is returned without conversion. Callers must handle DBNull and
                // cast it themselves, while a failure yields null from the catch.
                return _dal.ExecuteScalar(Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 执行自定义回调实现
        /// 该功能用于超大量数据处理，不占用大量内存
        /// </summary>
        /// <param name="aConn">SqlConnection连接</param>
		/// <param name="aWheres">SQL条件表达式</param>
        /// <param name="aSorts">SQL排序条件表达式</param>
        /// <param name="aGroups">SQL分组字段</param>
        /// <param name="aCallback">自定义回调实现</param>
        /// <param name="aColumns">查询的字段集合(必须要指定字段)</param>
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            // Streams rows to the callback instead of building models, so memory does not grow
            // with the row count.
            try
            {
                // The column list is passed through unchanged. The callback must read columns that
                // this list actually selects.
                DbCommand Comm = _dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);

                using (DbDataReader Reader = _dal.ExecuteReader(Comm))
                {
                    if (Reader != null)
                    {
                        // The callback gets the live reader and must do all its reading inside
                        // Invoke, because the using block disposes the reader as soon as Invoke
                        // returns. Exceptions thrown by the callback are caught and logged here
                        // and are not passed on to the caller.
                        aCallback.Invoke(Reader);
                    }
                }
            }
            catch (Exception ex)
            {
                // Nothing is returned, so the caller learns of a failure only through the log.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 执行自定义回调实现
        /// 该功能用于超大量数据处理，不占用大量内存
        /// </summary>
        /// <param name="_Comm">Command</param>
        /// <param name="aCallback">自定义回调实现</param>
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // Runs a command the caller built. The reader is disposed here, but the command
                // itself is left to the caller.
                using (DbDataReader Reader = _dal.ExecuteReader(_Comm))
                {
                    if (Reader != null)
                    {
                        // As in the other overload, the reader is valid only for the duration of
                        // Invoke. A null aCallback throws inside the try and is logged rather than
                        // propagated.
                        aCallback.Invoke(Reader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 读数据流转实体
        /// </summary>
        /// <param name="aReader">数据流</param>
        /// <param name="aTargetModel">目标点击消费跟踪表实体</param>
        /// <param name="aColumns">字段集合  为空则使用默认赋值字段</param>
        public static void ReaderToModel(DbDataReader aReader, MTrackingRpt aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                // A null target returns without reading anything from the reader.
                if (aTargetModel == null)
                {
                    return;
                }

                // With no column list, all 27 known columns are read by name, so the current
                // reader row must contain every one of them. If a lookup throws part-way, the
                // catch logs it, fields set before that point keep their values and later fields
                // stay unset.
                if (aColumns == null || aColumns.Length < 1)
                {
                    // Each SqlSet method receives the raw reader value, which may be DBNull.
                    // Converting it is left to the model.
                    aTargetModel.SqlSetKeywordID(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.KeywordID]);
                    aTargetModel.SqlSetPlanID(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.PlanID]);
                    aTargetModel.SqlSetGroupID(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.GroupID]);
                    aTargetModel.SqlSetIdeaID(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.IdeaID]);
                    aTargetModel.SqlSetQueryWord(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.QueryWord]);
                    aTargetModel.SqlSetReportDate(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.ReportDate]);
                    aTargetModel.SqlSetDeviceType(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.DeviceType]);
                    aTargetModel.SqlSetClickwx(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Clickwx]);
                    aTargetModel.SqlSetClickbtnwx(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Clickbtnwx]);
                    aTargetModel.SqlSetCopywx(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Copywx]);
                    aTargetModel.SqlSetOpenwx(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Openwx]);
                    aTargetModel.SqlSetScanwx(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Scanwx]);
                    aTargetModel.SqlSetSubmit(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Submit]);
                    aTargetModel.SqlSetPhone(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Phone]);
                    aTargetModel.SqlSetDownload(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Download]);
                    aTargetModel.SqlSetRegister(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Register]);
                    aTargetModel.SqlSetLogin(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Login]);
                    aTargetModel.SqlSetConsulting(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Consulting]);
                    aTargetModel.SqlSetCart(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Cart]);
                    aTargetModel.SqlSetOrder(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Order]);
                    aTargetModel.SqlSetPayment(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Payment]);
                    aTargetModel.SqlSetSignup(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Signup]);
                    aTargetModel.SqlSetActivity(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Activity]);
                    aTargetModel.SqlSetTConv1(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.TConv1]);
                    aTargetModel.SqlSetTConv2(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.TConv2]);
                    aTargetModel.SqlSetTConv3(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.TConv3]);
                    aTargetModel.SqlSetLastUpdateTime(aReader[Editor.Domain.EditorDB.TableColumn.CTrackingRpt.LastUpdateTime]);
                }
                else
                {
                    // Only the requested columns are mapped, in the order given. Model fields that
                    // are not requested keep the values they already had.
                    foreach (SqlColumn Column in aColumns)
                    {
                        object valueObject = null;
                        // The value is read by name before the switch. A requested name missing
                        // from the reader fails even if no case would handle it, while a present
                        // name with no matching case is read and then ignored.
                        valueObject = aReader[Column.ColumnName];

                        switch (Column.ColumnName)
                        {
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.KeywordID:
                                aTargetModel.SqlSetKeywordID(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.PlanID:
                                aTargetModel.SqlSetPlanID(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.GroupID:
                                aTargetModel.SqlSetGroupID(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.IdeaID:
                                aTargetModel.SqlSetIdeaID(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.QueryWord:
                                aTargetModel.SqlSetQueryWord(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.ReportDate:
                                aTargetModel.SqlSetReportDate(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.DeviceType:
                                aTargetModel.SqlSetDeviceType(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Clickwx:
                                aTargetModel.SqlSetClickwx(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Clickbtnwx:
                                aTargetModel.SqlSetClickbtnwx(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Copywx:
                                aTargetModel.SqlSetCopywx(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Openwx:
                                aTargetModel.SqlSetOpenwx(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Scanwx:
                                aTargetModel.SqlSetScanwx(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Submit:
                                aTargetModel.SqlSetSubmit(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Phone:
                                aTargetModel.SqlSetPhone(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Download:
                                aTargetModel.SqlSetDownload(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Register:
                                aTargetModel.SqlSetRegister(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Login:
                                aTargetModel.SqlSetLogin(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Consulting:
                                aTargetModel.SqlSetConsulting(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Cart:
                                aTargetModel.SqlSetCart(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Order:
                                aTargetModel.SqlSetOrder(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Payment:
                                aTargetModel.SqlSetPayment(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Signup:
                                aTargetModel.SqlSetSignup(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Activity:
                                aTargetModel.SqlSetActivity(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.TConv1:
                                aTargetModel.SqlSetTConv1(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.TConv2:
                                aTargetModel.SqlSetTConv2(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.TConv3:
                                aTargetModel.SqlSetTConv3(valueObject);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.LastUpdateTime:
                                aTargetModel.SqlSetLastUpdateTime(valueObject);
                                break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Logging here stops the exception from reaching GetList or GetByIndex, which
                // would otherwise catch it and return null. The model may be only partly filled.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion
        #region LINQ语法

        /// <summary>
        /// 一个基类赋默认值的方法
        /// </summary>
        /// <param name="aKey">数据库Key</param>
        /// <param name="aSource">要赋默认值的类</param>
        public static void SetAddDefaultBase(DBKey aKey, MTrackingRpt aSource)
        {
            try
            {
                // A null model is skipped without error.
                if (aSource != null)
                {
                    //赋默认值
                    aSource.KeywordID = 0;
                    // The fields assigned here get zero, empty-string or current-time defaults.
                    // PlanID and GroupID are not assigned and keep whatever the model already
                    // held.
                    aSource.IdeaID = 0;
                    aSource.QueryWord = string.Empty;
                    // ReportDate and LastUpdateTime each read DateTime.Now separately, so the two
                    // values can differ by a small amount.
                    aSource.ReportDate = DateTime.Now;
                    // The default device type is Mobile.
                    aSource.DeviceType = EDeviceType.Mobile;
                    // Every counter from Clickwx through TConv3 starts at 0, so a new row added
                    // with these defaults reports no activity.
                    aSource.Clickwx = 0;
                    aSource.Clickbtnwx = 0;
                    aSource.Copywx = 0;
                    aSource.Openwx = 0;
                    aSource.Scanwx = 0;
                    aSource.Submit = 0;
                    aSource.Phone = 0;
                    aSource.Download = 0;
                    aSource.Register = 0;
                    aSource.Login = 0;
                    aSource.Consulting = 0;
                    aSource.Cart = 0;
                    aSource.Order = 0;
                    aSource.Payment = 0;
                    aSource.Signup = 0;
                    aSource.Activity = 0;
                    aSource.TConv1 = 0;
                    aSource.TConv2 = 0;
                    aSource.TConv3 = 0;
                    // Local time is used here, the same clock as ReportDate above.
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 编辑方法 赋值方法
        /// </summary>
        /// <param name="aSource">源</param>
        /// <param name="aValue">值</param>
        /// <param name="aValueColumns">赋值的实体项目</param>
        public static void Edit(MTrackingRpt aSource, MTrackingRpt aValue, params string[] aValueColumns)
        {
            try
            {
                // If either model is null, nothing is copied.
                if (aSource != null && aValue != null)
                {
                    // Only the listed column names are copied from aValue to aSource. For example,
                    // passing Clickwx and Phone copies just those two properties and leaves the
                    // rest of aSource untouched.
                    foreach (string ValueColumn in aValueColumns)
                    {
                        // Names that match no case are ignored silently. A name listed twice is
                        // simply copied twice with the same result.
                        switch (ValueColumn)
                        {
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.KeywordID:
                                aSource.KeywordID = aValue.KeywordID;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.PlanID:
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.GroupID:
                                aSource.GroupID = aValue.GroupID;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.IdeaID:
                                aSource.IdeaID = aValue.IdeaID;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.QueryWord:
                                aSource.QueryWord = aValue.QueryWord;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.ReportDate:
                                aSource.ReportDate = aValue.ReportDate;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.DeviceType:
                                aSource.DeviceType = aValue.DeviceType;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Clickwx:
                                aSource.Clickwx = aValue.Clickwx;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Clickbtnwx:
                                aSource.Clickbtnwx = aValue.Clickbtnwx;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Copywx:
                                aSource.Copywx = aValue.Copywx;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Openwx:
                                aSource.Openwx = aValue.Openwx;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Scanwx:
                                aSource.Scanwx = aValue.Scanwx;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Submit:
                                aSource.Submit = aValue.Submit;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Phone:
                                aSource.Phone = aValue.Phone;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Download:
                                aSource.Download = aValue.Download;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Register:
                                aSource.Register = aValue.Register;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Login:
                                aSource.Login = aValue.Login;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Consulting:
                                aSource.Consulting = aValue.Consulting;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Cart:
                                aSource.Cart = aValue.Cart;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Order:
                                aSource.Order = aValue.Order;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Payment:
                                aSource.Payment = aValue.Payment;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Signup:
                                aSource.Signup = aValue.Signup;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.Activity:
                                aSource.Activity = aValue.Activity;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.TConv1:
                                aSource.TConv1 = aValue.TConv1;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.TConv2:
                                aSource.TConv2 = aValue.TConv2;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.TConv3:
                                aSource.TConv3 = aValue.TConv3;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CTrackingRpt.LastUpdateTime:
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A null aValueColumns makes the foreach throw. That exception is caught and
                // logged here, and aSource is left unchanged.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 修改某一个关注的字段之前 取出该行数据 以便回滚(如有需求 可根据项目需要自行修改)
        /// </summary>
        /// <param name="aSource"></param>
        public static void UpdateBak(MTrackingRpt aSource)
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
        /// 回滚(如有需求 可根据项目需要自行修改)
        /// </summary>
        /// <param name="aSource"></param>
        public static void RestoreBak(MTrackingRpt aSource)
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

        #endregion

        #region 扩展方法

        /// <summary>
        /// 搜索点击消费跟踪表
        /// </summary>
        /// <param name="aKey">DBKey</param>
        /// <param name="aType">数据库报表类型</param>
        /// <param name="aStartData">起始时间</param>
        /// <param name="aEndDate">截至时间</param>
        /// <param name="aWheres">SQL条件表达式</param>
        /// <param name="aSorts">SQL排序条件表达式</param>
        /// <param name="aGroups">SQL分组字段</param>
        /// <param name="aColumns">查询的字段集合 不传则返回全字段</param>
        /// <returns>搜索结果</returns>
        public static List<MTrackingRpt> GetList(DBKey aKey, EDataType aType, DateTime aStartData, DateTime aEndDate, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // Starts empty, so report queries with no rows return an empty list. Null comes
                // only from the catch.
                List<MTrackingRpt> Models = new List<MTrackingRpt>();
                // The connection comes from a DBHelper built from aKey instead of from the caller,
                // unlike the connection-based methods above.
                DBHelper helper = new DBHelper(aKey);

                DbCommand Comm = null;

                // Picks the command builder that matches the report type. Each builder receives
                // the date range plus the usual conditions, sorts, groups and columns.
                switch (aType)
                {
                    case EDataType.Plan:
                        Comm = _dal.GetPlanSelectFullCommand(helper.Conn, aStartData, aEndDate, aWheres, aSorts, aGroups, aColumns);
                        break;
                    case EDataType.Group:
                        Comm = _dal.GetGroupSelectFullCommand(helper.Conn, aStartData, aEndDate, aWheres, aSorts, aGroups, aColumns);
                        break;
                    case EDataType.Keyword:
                        Comm = _dal.GetKeywordSelectFullCommand(helper.Conn, aStartData, aEndDate, aWheres, aSorts, aGroups, aColumns);
                        break;   
                    case EDataType.Idea:
                        Comm = _dal.GetIdeaSelectFullCommand(helper.Conn, aStartData, aEndDate, aWheres, aSorts, aGroups, aColumns);
                        // For any EDataType other than these four, Comm stays null and is handed
                        // to ExecuteReader as it is.
                        break;
                }
                using (DbDataReader Reader = _dal.ExecuteReader(Comm))
                {
                    if (Reader != null)
                    {
                        // One model is built per report row, and the whole result is kept in
                        // memory.
                        while (Reader.Read())
                        {
                            MTrackingRpt Tmp = new MTrackingRpt();
                            //解决NULL转换失败的问题

                            object valueObject = null;
                            // Only the FieldID column is read from each row, and aColumns does not
                            // affect the mapping. Every other property keeps the value given by
                            // the MTrackingRpt constructor.
                            valueObject = Reader[JW_TrackingRpt.FieldID];

                            // A DBNull ID is skipped, leaving Tmp.ID unset, because converting
                            // DBNull would fail.
                            if (valueObject != DBNull.Value)
                            {
                                // MyConvert.ToLong converts the database value into the long ID,
                                // for example a stored 1001 becomes 1001L.
                                Tmp.ID = MyConvert.ToLong(valueObject);
                            }

                            Models.Add(Tmp);
                        }
                    }
                }

                return Models;
            }
            catch (Exception ex)
            {
                // Any failure, including one from a null command, ends here and returns null
                // instead of a partial list.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion
    }
}
