/*
 * Reads and writes rows of the report task table, one static method per operation. Each database
 * method asks for a connection by DBKey, has the shared _interface helper build and run a command,
 * and turns the result into a return value. The insert, replace, delete and update methods return
 * a summed affected-row count, or -1 when an exception is caught and logged. The read methods
 * return a single model, a list, a scalar, or pass a live reader to a callback, and they return
 * null or nothing on failure. ReaderToModel maps reader columns onto an MReportTask for GetByIndex
 * and GetList, while SetAddDefault and Edit only change in-memory models.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;

using Report.Model.MReportClient;
using Editor.Domain.SQL.Model;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Bll.Log;
using Report.DataInterface.ReportDB.Local;
using Editor.Domain.SQL.Enum;

namespace Report.Bll.BReportClient
{
    /// <summary>
    /// 报告任务表;表格;
    /// 表结构描述：报告任务表
    /// </summary>
    public class BReportTask
    {
        /// <summary>
        /// Every method in the class shares this one helper. It is read once when the type is
        /// initialised, and all command building, parameter setting and execution go through it.
        /// </summary>
        private static readonly IReportTask _interface = Report.Bll.BLLManager.BLLFactory.ReportTask;

        /// <summary>
        /// 获得数据库连接
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static DbConnection GetConnection(DBKey aKey)
        {
            // Every database method calls this at its start and passes the caller's key unchanged.
            // How the connection is opened or reused is left to DBManager.
            return Report.Bll.BLLManager.BLLFactory.DBManager.DbCon.GetConn(aKey);
        }
        /// <summary>
        /// 添加
        /// 表名：任务表;表格名：报告任务表
        /// 表名：任务表字段：报告任务表字段
        ///       TaskUuid→任务唯一哈希
        ///       AccountID→算账工程唯一ID
        ///       ReportType→报告模板
        ///       ReportStartDate→报表开始日期
        ///       ReportEndDate→报表结束日期
        ///       ReportDetails→报告细节
        ///       FileName→报告文件名称
        ///       FileExtension→文件扩展类型
        ///       TaskCreateTime→任务创建时间
        ///       TaskStatus→任务状态,0=无状态|1=生产中|2=上传中|3=资金+成本+投后报告:已生产未上传|4=用户撤销|5=任务成功完成|6=任务失败|7=常规报告,已上传|8=资金+成本+投后报告,已上传|9=目标备案报告,已上传|10=侧袋暂停报告,已上传|11=压力测试报告:已生产未上传|12=压力测试报告:已生产已上传
        ///       Remark→备注
        /// </summary>
        public static int Insert(Editor.Domain.Common.DBKey aKey, List<Report.Model.MReportClient.MReportTask> aList)
        {
            // A null list makes the foreach throw, which ends in the catch and returns -1. An
            // empty list still builds the command but runs nothing and returns 0.
            try
            {
                int result = (int)0;
                DbConnection conn = GetConnection(aKey);
                // The insert command is built once, outside the loop. SetParameter fills it with
                // the current model's values before each execution.
                DbCommand comm = _interface.GetInsertCommand(conn);
                foreach (Report.Model.MReportClient.MReportTask model in aList)
                {
                    _interface.SetParameter(comm, model);
                    int count = _interface.ExecuteNonQuery(comm);
                    // Counts add up across models. Inserting three models that each affect one row
                    // returns 3.
                    result += count;
                }

                return result;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                // -1 replaces the running total. If the second of three inserts fails, the caller
                // sees -1 and not the number of rows written before the failure.
                return (int)-1;
            }
        }
        /// <summary>
        /// 替换
        /// 表名：任务表;表格名：报告任务表
        /// 表名：任务表字段：报告任务表字段
        ///       TaskUuid→任务唯一哈希
        ///       AccountID→算账工程唯一ID
        ///       ReportType→报告模板
        ///       ReportStartDate→报表开始日期
        ///       ReportEndDate→报表结束日期
        ///       ReportDetails→报告细节
        ///       FileName→报告文件名称
        ///       FileExtension→文件扩展类型
        ///       TaskCreateTime→任务创建时间
        ///       TaskStatus→任务状态,0=无状态|1=生产中|2=上传中|3=资金+成本+投后报告:已生产未上传|4=用户撤销|5=任务成功完成|6=任务失败|7=常规报告,已上传|8=资金+成本+投后报告,已上传|9=目标备案报告,已上传|10=侧袋暂停报告,已上传|11=压力测试报告:已生产未上传|12=压力测试报告:已生产已上传
        ///       Remark→备注
        /// </summary>
        public static int Replace(Editor.Domain.Common.DBKey aKey, List<Report.Model.MReportClient.MReportTask> aList)
        {
            try
            {
                int result = (int)0;
                DbConnection conn = GetConnection(aKey);
                // The loop has the same shape as Insert, but the command comes from
                // GetReplaceCommand. What replacing means for an existing row is decided by that
                // helper.
                DbCommand comm = _interface.GetReplaceCommand(conn);
                foreach (Report.Model.MReportClient.MReportTask model in aList)
                {
                    _interface.SetParameter(comm, model);
                    int count = _interface.ExecuteNonQuery(comm);
                    // The sum is whatever ExecuteNonQuery reports for each model, so it follows
                    // how the database counts a replace.
                    result += count;
                }

                return result;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                // A failure anywhere in the list gives -1 with no partial count.
                return (int)-1;
            }
        }
        /// <summary>
        /// 删除
        /// 表名：任务表;表格名：报告任务表
        /// 表名：任务表字段：报告任务表字段
        ///       TaskUuid→任务唯一哈希
        ///       AccountID→算账工程唯一ID
        ///       ReportType→报告模板
        ///       ReportStartDate→报表开始日期
        ///       ReportEndDate→报表结束日期
        ///       ReportDetails→报告细节
        ///       FileName→报告文件名称
        ///       FileExtension→文件扩展类型
        ///       TaskCreateTime→任务创建时间
        ///       TaskStatus→任务状态,0=无状态|1=生产中|2=上传中|3=资金+成本+投后报告:已生产未上传|4=用户撤销|5=任务成功完成|6=任务失败|7=常规报告,已上传|8=资金+成本+投后报告,已上传|9=目标备案报告,已上传|10=侧袋暂停报告,已上传|11=压力测试报告:已生产未上传|12=压力测试报告:已生产已上传
        ///       Remark→备注
        /// </summary>
        public static int Delete(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres)
        {
            try
            {
                DbConnection conn = GetConnection(aKey);
                // The caller's condition list goes straight to the command builder, and no
                // TaskUuid condition is added here. The rows removed are exactly those the given
                // conditions select.
                DbCommand comm = _interface.GetDeleteCommand(conn, aWheres);
                // The result is the affected-row count from a single execution, or -1 from the
                // catch.
                return _interface.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return (int)-1;
            }
        }
        /// <summary>
        /// 修改
        /// 表名：任务表;表格名：报告任务表
        /// 表名：任务表字段：报告任务表字段
        ///       TaskUuid→任务唯一哈希
        ///       AccountID→算账工程唯一ID
        ///       ReportType→报告模板
        ///       ReportStartDate→报表开始日期
        ///       ReportEndDate→报表结束日期
        ///       ReportDetails→报告细节
        ///       FileName→报告文件名称
        ///       FileExtension→文件扩展类型
        ///       TaskCreateTime→任务创建时间
        ///       TaskStatus→任务状态,0=无状态|1=生产中|2=上传中|3=资金+成本+投后报告:已生产未上传|4=用户撤销|5=任务成功完成|6=任务失败|7=常规报告,已上传|8=资金+成本+投后报告,已上传|9=目标备案报告,已上传|10=侧袋暂停报告,已上传|11=压力测试报告:已生产未上传|12=压力测试报告:已生产已上传
        ///       Remark→备注
        /// </summary>
        public static int Update(Editor.Domain.Common.DBKey aKey, Report.Model.MReportClient.MReportTask model, params string[] aValueColumns)
        {
            try
            {
                // The total starts at 0 and receives one execution's count, so the result is that
                // count or -1.
                int result = (int)0;
                DbConnection conn = GetConnection(aKey);

                // The row is found by the model's TaskUuid with an equality test. A null model
                // throws when TaskUuid is read and returns -1.
                List<SqlWhere> wheres = new List<SqlWhere>();
                //修改索引
                SqlWhere where = new SqlWhere();
                where.ColumnName = "TaskUuid";
                where.Connection = ESqlConnectionSign.And;
                where.Search = ESqlSearchSign.Equal;
                where.Value = model.TaskUuid;
                wheres.Add(where);

                // Only the columns named in aValueColumns are written. The same list goes to
                // SetParameter so the command and its values line up. Example: Update(key, m,
                // "TaskStatus") changes only the status of the row whose TaskUuid equals
                // m.TaskUuid.
                DbCommand comm = _interface.GetUpdateCommand(conn, wheres, aValueColumns);
                _interface.SetParameter(comm, model, aValueColumns);
                int count = _interface.ExecuteNonQuery(comm);
                result += count;
                return result;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return (int)-1;
            }
        }
        /// <summary>
        /// 修改
        /// 表名：任务表;表格名：报告任务表
        /// 表名：任务表字段：报告任务表字段
        ///       TaskUuid→任务唯一哈希
        ///       AccountID→算账工程唯一ID
        ///       ReportType→报告模板
        ///       ReportStartDate→报表开始日期
        ///       ReportEndDate→报表结束日期
        ///       ReportDetails→报告细节
        ///       FileName→报告文件名称
        ///       FileExtension→文件扩展类型
        ///       TaskCreateTime→任务创建时间
        ///       TaskStatus→任务状态,0=无状态|1=生产中|2=上传中|3=资金+成本+投后报告:已生产未上传|4=用户撤销|5=任务成功完成|6=任务失败|7=常规报告,已上传|8=资金+成本+投后报告,已上传|9=目标备案报告,已上传|10=侧袋暂停报告,已上传|11=压力测试报告:已生产未上传|12=压力测试报告:已生产已上传
        ///       Remark→备注
        /// </summary>
        public static int Update(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres, List<Report.Model.MReportClient.MReportTask> aValueList, params string[] aValueColumns)
        {
            try
            {
                int result = (int)0;
                DbConnection conn = GetConnection(aKey);
                // One command serves every model. Its conditions come from aWheres and are fixed
                // when the command is built, while the value columns are refilled from each model
                // in turn.
                DbCommand comm = _interface.GetUpdateCommand(conn, aWheres, aValueColumns);
                foreach (Report.Model.MReportClient.MReportTask model in aValueList)
                {
                    _interface.SetParameter(comm, model, aValueColumns);

                    int count = _interface.ExecuteNonQuery(comm);
                    // Each execution's count is added. Two models run against conditions that
                    // match 5 rows return 10.
                    result += count;
                }
                return result;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return (int)-1;
            }
        }
        /// <summary>
        /// 修改
        /// 表名：任务表;表格名：报告任务表
        /// 表名：任务表字段：报告任务表字段
        ///       TaskUuid→任务唯一哈希
        ///       AccountID→算账工程唯一ID
        ///       ReportType→报告模板
        ///       ReportStartDate→报表开始日期
        ///       ReportEndDate→报表结束日期
        ///       ReportDetails→报告细节
        ///       FileName→报告文件名称
        ///       FileExtension→文件扩展类型
        ///       TaskCreateTime→任务创建时间
        ///       TaskStatus→任务状态,0=无状态|1=生产中|2=上传中|3=资金+成本+投后报告:已生产未上传|4=用户撤销|5=任务成功完成|6=任务失败|7=常规报告,已上传|8=资金+成本+投后报告,已上传|9=目标备案报告,已上传|10=侧袋暂停报告,已上传|11=压力测试报告:已生产未上传|12=压力测试报告:已生产已上传
        ///       Remark→备注
        /// </summary>
        public static int Update(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                DbConnection conn = GetConnection(aKey);
                // This single-column form sets one column on every row that matches aWheres.
                DbCommand comm = _interface.GetUpdateCommand(conn, aWheres, aValueColumn);
                // The value is bound by column name and not taken from a model, so the caller
                // passes the raw object for that column.
                _interface.SetParameter(comm, aValueColumn, aValue);
                return _interface.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return (int)-1;
            }
        }
        /// <summary>
        /// 修改
        /// 表名：任务表;表格名：报告任务表
        /// 表名：任务表字段：报告任务表字段
        ///       TaskUuid→任务唯一哈希
        ///       AccountID→算账工程唯一ID
        ///       ReportType→报告模板
        ///       ReportStartDate→报表开始日期
        ///       ReportEndDate→报表结束日期
        ///       ReportDetails→报告细节
        ///       FileName→报告文件名称
        ///       FileExtension→文件扩展类型
        ///       TaskCreateTime→任务创建时间
        ///       TaskStatus→任务状态,0=无状态|1=生产中|2=上传中|3=资金+成本+投后报告:已生产未上传|4=用户撤销|5=任务成功完成|6=任务失败|7=常规报告,已上传|8=资金+成本+投后报告,已上传|9=目标备案报告,已上传|10=侧袋暂停报告,已上传|11=压力测试报告:已生产未上传|12=压力测试报告:已生产已上传
        ///       Remark→备注
        /// </summary>
        public static int Update(Editor.Domain.Common.DBKey aKey, List<string> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // The condition list starts empty and gets exactly one TaskUuid condition below,
                // unless the method returns early.
                List<SqlWhere> wheres = new List<SqlWhere>();
                //修改索引
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // The condition depends on how many TaskUuid values are given. One value uses
                    // an equality condition, and more than one uses a contain condition over the
                    // whole list. Example: ["a"] gives an equal test on "a", and ["a","b"] a
                    // contain test on both.
                    if (aIndexs.Count == 1)
                    {
                        SqlWhere where = _interface.GetWhereEqual(ESqlConnectionSign.And, "TaskUuid", aIndexs[0]);
                        wheres.Add(where);
                    }
                    else
                    {
                        SqlWhere where = _interface.GetWhereContain(ESqlConnectionSign.And, "TaskUuid", aIndexs);
                        wheres.Add(where);
                    }
                }
                else
                {
                    // A null or empty list returns 0 before any connection is requested, so the
                    // update never runs without a TaskUuid condition.
                    return 0;
                }

                DbConnection conn = GetConnection(aKey);
                DbCommand comm = _interface.GetUpdateCommand(conn, wheres, aValueColumn);
                _interface.SetParameter(comm, aValueColumn, aValue);
                return _interface.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return (int)-1;
            }
        }
        /// <summary>
        /// 修改
        /// 表名：任务表;表格名：报告任务表
        /// 表名：任务表字段：报告任务表字段
        ///       TaskUuid→任务唯一哈希
        ///       AccountID→算账工程唯一ID
        ///       ReportType→报告模板
        ///       ReportStartDate→报表开始日期
        ///       ReportEndDate→报表结束日期
        ///       ReportDetails→报告细节
        ///       FileName→报告文件名称
        ///       FileExtension→文件扩展类型
        ///       TaskCreateTime→任务创建时间
        ///       TaskStatus→任务状态,0=无状态|1=生产中|2=上传中|3=资金+成本+投后报告:已生产未上传|4=用户撤销|5=任务成功完成|6=任务失败|7=常规报告,已上传|8=资金+成本+投后报告,已上传|9=目标备案报告,已上传|10=侧袋暂停报告,已上传|11=压力测试报告:已生产未上传|12=压力测试报告:已生产已上传
        ///       Remark→备注
        /// </summary>
        public static int Update(Editor.Domain.Common.DBKey aKey, string aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> wheres = new List<SqlWhere>();

                // Unlike the list overload, this one has no empty check, so aIndex goes into the
                // equality condition as given.
                SqlWhere where = _interface.GetWhereEqual(ESqlConnectionSign.And, "TaskUuid", aIndex);
                wheres.Add(where);

                DbConnection conn = GetConnection(aKey);
                DbCommand comm = _interface.GetUpdateCommand(conn, wheres, aValueColumn);
                _interface.SetParameter(comm, aValueColumn, aValue);
                // The result is the count from one execution, or -1 from the catch.
                return _interface.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return (int)-1;
            }
        }
        /// <summary>
        /// 根据索引获得表格
        /// 表名：任务表;表格名：报告任务表
        /// 表名：任务表字段：报告任务表字段
        ///       TaskUuid→任务唯一哈希
        ///       AccountID→算账工程唯一ID
        ///       ReportType→报告模板
        ///       ReportStartDate→报表开始日期
        ///       ReportEndDate→报表结束日期
        ///       ReportDetails→报告细节
        ///       FileName→报告文件名称
        ///       FileExtension→文件扩展类型
        ///       TaskCreateTime→任务创建时间
        ///       TaskStatus→任务状态,0=无状态|1=生产中|2=上传中|3=资金+成本+投后报告:已生产未上传|4=用户撤销|5=任务成功完成|6=任务失败|7=常规报告,已上传|8=资金+成本+投后报告,已上传|9=目标备案报告,已上传|10=侧袋暂停报告,已上传|11=压力测试报告:已生产未上传|12=压力测试报告:已生产已上传
        ///       Remark→备注
        /// </summary>
        public static Report.Model.MReportClient.MReportTask GetByIndex(Editor.Domain.Common.DBKey aKey, string aTaskUuid, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere where = _interface.GetWhereEqual(ESqlConnectionSign.And, "TaskUuid", aTaskUuid);
                wheres.Add(where);

                List<Report.Model.MReportClient.MReportTask> listModel = new List<Report.Model.MReportClient.MReportTask>();

                DbConnection conn = GetConnection(aKey);
                // Sort and group are passed as null. aColumns limits the selected columns, and the
                // same array goes to ReaderToModel so only those fields are filled.
                DbCommand comm = _interface.GetSelectCommand(conn, wheres, null, null, aColumns);
                using (DbDataReader reader = _interface.ExecuteReader(comm))
                {
                    // A null reader skips the loop, and the method falls through to return null.
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            //初始化<数据对象模型>
                            Report.Model.MReportClient.MReportTask model = new Report.Model.MReportClient.MReportTask();
                            //根据查询的列设置数据对象模型的数据
                            ReaderToModel(reader, model, aColumns);
                            //将数据加入到集合中
                            listModel.Add(model);

                            // Only the first row is mapped. Any further rows with the same
                            // TaskUuid are ignored.
                            break;
                        }
                    }
                }

                // An empty list means no row matched, or the reader was null.
                if (listModel.Count == 0)
                {
                    return null;
                }
                else
                {
                    return listModel[0];
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                // An exception and a missing row both return null, so the return value alone
                // cannot tell them apart.
                return null;
            }
        }
        /// <summary>
        /// 根据查询条件获得表格列表数据
        /// 表名：任务表;表格名：报告任务表
        /// 表名：任务表字段：报告任务表字段
        ///       TaskUuid→任务唯一哈希
        ///       AccountID→算账工程唯一ID
        ///       ReportType→报告模板
        ///       ReportStartDate→报表开始日期
        ///       ReportEndDate→报表结束日期
        ///       ReportDetails→报告细节
        ///       FileName→报告文件名称
        ///       FileExtension→文件扩展类型
        ///       TaskCreateTime→任务创建时间
        ///       TaskStatus→任务状态,0=无状态|1=生产中|2=上传中|3=资金+成本+投后报告:已生产未上传|4=用户撤销|5=任务成功完成|6=任务失败|7=常规报告,已上传|8=资金+成本+投后报告,已上传|9=目标备案报告,已上传|10=侧袋暂停报告,已上传|11=压力测试报告:已生产未上传|12=压力测试报告:已生产已上传
        ///       Remark→备注
        /// </summary>
        public static List<Report.Model.MReportClient.MReportTask> GetList(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<Report.Model.MReportClient.MReportTask> listModel = new List<Report.Model.MReportClient.MReportTask>();

                DbConnection conn = GetConnection(aKey);
                // The caller's conditions, sorts, groups and columns are all passed through. With
                // no columns, ReaderToModel expects every field in the result.
                DbCommand comm = _interface.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);
                using (System.Data.Common.DbDataReader reader = _interface.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        // Each row gets a fresh model, mapped with the same column set used for
                        // the query.
                        while (reader.Read())
                        {
                            //数据对象模型
                            Report.Model.MReportClient.MReportTask model = new Report.Model.MReportClient.MReportTask();
                            //根据查询的列设置数据对象模型的数据
                            ReaderToModel(reader, model, aColumns);

                            //将数据加入到列表中
                            listModel.Add(model);
                        }
                    }
                }

                // An empty list means the query ran but returned no rows, or the reader was null.
                return listModel;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                // null here, unlike an empty list, shows that an exception was caught.
                return null;
            }
        }

        /// <summary>
        /// 根据查询条件获得值
        /// 表名：任务表;表格名：报告任务表
        /// 表名：任务表字段：报告任务表字段
        ///       TaskUuid→任务唯一哈希
        ///       AccountID→算账工程唯一ID
        ///       ReportType→报告模板
        ///       ReportStartDate→报表开始日期
        ///       ReportEndDate→报表结束日期
        ///       ReportDetails→报告细节
        ///       FileName→报告文件名称
        ///       FileExtension→文件扩展类型
        ///       TaskCreateTime→任务创建时间
        ///       TaskStatus→任务状态,0=无状态|1=生产中|2=上传中|3=资金+成本+投后报告:已生产未上传|4=用户撤销|5=任务成功完成|6=任务失败|7=常规报告,已上传|8=资金+成本+投后报告,已上传|9=目标备案报告,已上传|10=侧袋暂停报告,已上传|11=压力测试报告:已生产未上传|12=压力测试报告:已生产已上传
        ///       Remark→备注
        /// </summary>
        public static object GetScalar(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbConnection conn = GetConnection(aKey);
                // The command is built exactly as in GetList, so the single value returned depends
                // on the columns, sorts and groups supplied.
                DbCommand comm = _interface.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);
                return _interface.ExecuteScalar(comm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                // null on exception. A null from ExecuteScalar itself looks the same to the
                // caller.
                return null;
            }
        }

        /// <summary>
        /// 根据查询条件获得表格列表数据
        /// 表名：任务表;表格名：报告任务表
        /// 表名：任务表字段：报告任务表字段
        ///       TaskUuid→任务唯一哈希
        ///       AccountID→算账工程唯一ID
        ///       ReportType→报告模板
        ///       ReportStartDate→报表开始日期
        ///       ReportEndDate→报表结束日期
        ///       ReportDetails→报告细节
        ///       FileName→报告文件名称
        ///       FileExtension→文件扩展类型
        ///       TaskCreateTime→任务创建时间
        ///       TaskStatus→任务状态,0=无状态|1=生产中|2=上传中|3=资金+成本+投后报告:已生产未上传|4=用户撤销|5=任务成功完成|6=任务失败|7=常规报告,已上传|8=资金+成本+投后报告,已上传|9=目标备案报告,已上传|10=侧袋暂停报告,已上传|11=压力测试报告:已生产未上传|12=压力测试报告:已生产已上传
        ///       Remark→备注
        /// </summary>
        public static void GetDataReader(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbConnection conn = GetConnection(aKey);
                DbCommand comm = _interface.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed when the using block ends. The callback must read
                // everything it needs before returning and cannot keep the reader for later.
                using (System.Data.Common.DbDataReader reader = _interface.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        // The callback runs once with the whole reader and calls Read itself.
                        // Exceptions it throws, and a null callback, are caught and logged here.
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                // Nothing is returned, so a caught failure shows only in the log.
                BllLog.Bll.Print.Error(ex);
            }
        }
        /// <summary>
        /// 获得表格列表数据
        /// 表名：任务表;表格名：报告任务表
        /// 表名：任务表字段：报告任务表字段
        ///       TaskUuid→任务唯一哈希
        ///       AccountID→算账工程唯一ID
        ///       ReportType→报告模板
        ///       ReportStartDate→报表开始日期
        ///       ReportEndDate→报表结束日期
        ///       ReportDetails→报告细节
        ///       FileName→报告文件名称
        ///       FileExtension→文件扩展类型
        ///       TaskCreateTime→任务创建时间
        ///       TaskStatus→任务状态,0=无状态|1=生产中|2=上传中|3=资金+成本+投后报告:已生产未上传|4=用户撤销|5=任务成功完成|6=任务失败|7=常规报告,已上传|8=资金+成本+投后报告,已上传|9=目标备案报告,已上传|10=侧袋暂停报告,已上传|11=压力测试报告:已生产未上传|12=压力测试报告:已生产已上传
        ///       Remark→备注
        /// </summary>
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // The caller supplies a ready command, so no connection lookup or command building
                // happens here. The reader is still disposed as soon as the callback returns.
                using (System.Data.Common.DbDataReader reader = _interface.ExecuteReader(_Comm))
                {
                    if (reader != null)
                    {
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }
        /// <summary>
        /// 将读取器值填充到表格模型中
        /// 表名：任务表;表格名：报告任务表
        /// 表名：任务表字段：报告任务表字段
        ///       TaskUuid→任务唯一哈希
        ///       AccountID→算账工程唯一ID
        ///       ReportType→报告模板
        ///       ReportStartDate→报表开始日期
        ///       ReportEndDate→报表结束日期
        ///       ReportDetails→报告细节
        ///       FileName→报告文件名称
        ///       FileExtension→文件扩展类型
        ///       TaskCreateTime→任务创建时间
        ///       TaskStatus→任务状态,0=无状态|1=生产中|2=上传中|3=资金+成本+投后报告:已生产未上传|4=用户撤销|5=任务成功完成|6=任务失败|7=常规报告,已上传|8=资金+成本+投后报告,已上传|9=目标备案报告,已上传|10=侧袋暂停报告,已上传|11=压力测试报告:已生产未上传|12=压力测试报告:已生产已上传
        ///       Remark→备注
        /// </summary>
        public static void ReaderToModel(DbDataReader aReader, Report.Model.MReportClient.MReportTask aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                // A null target model makes the call do nothing.
                if (aTargetModel == null)
                {
                    return;
                }

                // With no column list, all eleven fields are read by name, so the query must have
                // selected every one of them.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // Raw reader objects are handed to the Set methods as they come from the
                    // reader. This method converts no values.
                    aTargetModel.SetTaskUuid(aReader["TaskUuid"]);
                    aTargetModel.SetAccountID(aReader["AccountID"]);
                    aTargetModel.SetReportType(aReader["ReportType"]);
                    aTargetModel.SetReportStartDate(aReader["ReportStartDate"]);
                    aTargetModel.SetReportEndDate(aReader["ReportEndDate"]);
                    aTargetModel.SetReportDetails(aReader["ReportDetails"]);
                    aTargetModel.SetFileName(aReader["FileName"]);
                    aTargetModel.SetFileExtension(aReader["FileExtension"]);
                    aTargetModel.SetTaskCreateTime(aReader["TaskCreateTime"]);
                    aTargetModel.SetTaskStatus(aReader["TaskStatus"]);
                    aTargetModel.SetRemark(aReader["Remark"]);
                }
                else
                {
                    foreach (SqlColumn column in aColumns)
                    {
                        object value = null;
                        // The value is read before the switch. A requested column missing from the
                        // result set throws here, the catch logs it, and the columns after it are
                        // left unset.
                        value = aReader[column.ColumnName];

                        // Matching is by exact, case-sensitive name, and names that match no case
                        // are read but discarded. Example: columns TaskUuid and TaskStatus call
                        // only SetTaskUuid and SetTaskStatus, leaving the other fields as they
                        // were.
                        switch (column.ColumnName)
                        {
                            //任务唯一哈希
                            case "TaskUuid":
                                {
                                    aTargetModel.SetTaskUuid(value);
                                }
                                break;
                            //算账工程唯一ID
                            case "AccountID":
                                {
                                    aTargetModel.SetAccountID(value);
                                }
                                break;
                            //报告模板
                            case "ReportType":
                                {
                                    aTargetModel.SetReportType(value);
                                }
                                break;
                            //报表开始日期
                            case "ReportStartDate":
                                {
                                    aTargetModel.SetReportStartDate(value);
                                }
                                break;
                            //报表结束日期
                            case "ReportEndDate":
                                {
                                    aTargetModel.SetReportEndDate(value);
                                }
                                break;
                            //报告细节
                            case "ReportDetails":
                                {
                                    aTargetModel.SetReportDetails(value);
                                }
                                break;
                            //报告文件名称
                            case "FileName":
                                {
                                    aTargetModel.SetFileName(value);
                                }
                                break;
                            //文件扩展类型
                            case "FileExtension":
                                {
                                    aTargetModel.SetFileExtension(value);
                                }
                                break;
                            //任务创建时间
                            case "TaskCreateTime":
                                {
                                    aTargetModel.SetTaskCreateTime(value);
                                }
                                break;
                            //任务状态,0=无状态|1=生产中|2=上传中|3=资金+成本+投后报告:已生产未上传|4=用户撤销|5=任务成功完成|6=任务失败|7=常规报告,已上传|8=资金+成本+投后报告,已上传|9=目标备案报告,已上传|10=侧袋暂停报告,已上传|11=压力测试报告:已生产未上传|12=压力测试报告:已生产已上传
                            case "TaskStatus":
                                {
                                    aTargetModel.SetTaskStatus(value);
                                }
                                break;
                            //备注
                            case "Remark":
                                {
                                    aTargetModel.SetRemark(value);
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }
        /// <summary>
        /// 将默认值设置
        /// 表名：任务表;表格名：报告任务表
        /// 表名：任务表字段：报告任务表字段
        ///       TaskUuid→任务唯一哈希
        ///       AccountID→算账工程唯一ID
        ///       ReportType→报告模板
        ///       ReportStartDate→报表开始日期
        ///       ReportEndDate→报表结束日期
        ///       ReportDetails→报告细节
        ///       FileName→报告文件名称
        ///       FileExtension→文件扩展类型
        ///       TaskCreateTime→任务创建时间
        ///       TaskStatus→任务状态,0=无状态|1=生产中|2=上传中|3=资金+成本+投后报告:已生产未上传|4=用户撤销|5=任务成功完成|6=任务失败|7=常规报告,已上传|8=资金+成本+投后报告,已上传|9=目标备案报告,已上传|10=侧袋暂停报告,已上传|11=压力测试报告:已生产未上传|12=压力测试报告:已生产已上传
        ///       Remark→备注
        /// </summary>
        public static void SetAddDefault(DBKey aKey, Report.Model.MReportClient.MReportTask aSource)
        {
            try
            {
                // A null model makes the call do nothing.
                if (aSource == null)
                {
                    return;
                }

                // Text fields default to empty strings and numbers to 0, so after this call no
                // text field holds null.
                aSource.TaskUuid = string.Empty;//任务唯一哈希
                aSource.AccountID = 0;//算账工程唯一ID
                aSource.ReportType = 0;//报告模板
                // DateTime.Now is read separately for each of the three date fields, so they can
                // differ by a few ticks.
                aSource.ReportStartDate = System.DateTime.Now;//报表开始日期
                aSource.ReportEndDate = System.DateTime.Now;//报表结束日期
                aSource.ReportDetails = string.Empty;//报告细节
                aSource.FileName = string.Empty;//报告文件名称
                aSource.FileExtension = string.Empty;//文件扩展类型
                aSource.TaskCreateTime = System.DateTime.Now;//任务创建时间
                // 0 matches the no-status entry in the TaskStatus list.
                aSource.TaskStatus = 0;//任务状态
                aSource.Remark = string.Empty;//备注
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }
        /// <summary>
        /// 编辑
        /// 表名：任务表;表格名：报告任务表
        /// 表名：任务表字段：报告任务表字段
        ///       TaskUuid→任务唯一哈希
        ///       AccountID→算账工程唯一ID
        ///       ReportType→报告模板
        ///       ReportStartDate→报表开始日期
        ///       ReportEndDate→报表结束日期
        ///       ReportDetails→报告细节
        ///       FileName→报告文件名称
        ///       FileExtension→文件扩展类型
        ///       TaskCreateTime→任务创建时间
        ///       TaskStatus→任务状态,0=无状态|1=生产中|2=上传中|3=资金+成本+投后报告:已生产未上传|4=用户撤销|5=任务成功完成|6=任务失败|7=常规报告,已上传|8=资金+成本+投后报告,已上传|9=目标备案报告,已上传|10=侧袋暂停报告,已上传|11=压力测试报告:已生产未上传|12=压力测试报告:已生产已上传
        ///       Remark→备注
        /// </summary>
        public static void Edit(Report.Model.MReportClient.MReportTask aSource, Report.Model.MReportClient.MReportTask aValue, params string[] aValueColumns)
        {
            try
            {
                // If either model is null, the call does nothing.
                if (aSource == null)
                {
                    return;
                }
                if (aValue == null)
                {
                    return;
                }

                // Only fields named in aValueColumns are copied from aValue to aSource. A null
                // array throws in the foreach and is logged. Example: Edit(s, v, "FileName",
                // "Remark") copies those two fields and leaves TaskUuid and the rest of s
                // unchanged.
                foreach (string value in aValueColumns)
                {
                    // Names are matched exactly and case-sensitively. Unknown names are skipped
                    // without error, and a name listed twice is simply copied twice.
                    switch (value)
                    {
                        //任务唯一哈希
                        case "TaskUuid":
                            {
                                aSource.TaskUuid = aValue.TaskUuid;
                            }
                            break;
                        //算账工程唯一ID
                        case "AccountID":
                            {
                                aSource.AccountID = aValue.AccountID;
                            }
                            break;
                        //报告模板
                        case "ReportType":
                            {
                                aSource.ReportType = aValue.ReportType;
                            }
                            break;
                        //报表开始日期
                        case "ReportStartDate":
                            {
                                aSource.ReportStartDate = aValue.ReportStartDate;
                            }
                            break;
                        //报表结束日期
                        case "ReportEndDate":
                            {
                                aSource.ReportEndDate = aValue.ReportEndDate;
                            }
                            break;
                        //报告细节
                        case "ReportDetails":
                            {
                                aSource.ReportDetails = aValue.ReportDetails;
                            }
                            break;
                        //报告文件名称
                        case "FileName":
                            {
                                aSource.FileName = aValue.FileName;
                            }
                            break;
                        //文件扩展类型
                        case "FileExtension":
                            {
                                aSource.FileExtension = aValue.FileExtension;
                            }
                            break;
                        //任务创建时间
                        case "TaskCreateTime":
                            {
                                aSource.TaskCreateTime = aValue.TaskCreateTime;
                            }
                            break;
                        //任务状态,0=无状态|1=生产中|2=上传中|3=资金+成本+投后报告:已生产未上传|4=用户撤销|5=任务成功完成|6=任务失败|7=常规报告,已上传|8=资金+成本+投后报告,已上传|9=目标备案报告,已上传|10=侧袋暂停报告,已上传|11=压力测试报告:已生产未上传|12=压力测试报告:已生产已上传
                        case "TaskStatus":
                            {
                                aSource.TaskStatus = aValue.TaskStatus;
                            }
                            break;
                        //备注
                        case "Remark":
                            {
                                aSource.Remark = aValue.Remark;
                            }
                            break;

                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }
        /// <summary>
        /// 更新备份
        /// 表名：任务表;表格名：报告任务表
        /// 表名：任务表字段：报告任务表字段
        ///       TaskUuid→任务唯一哈希
        ///       AccountID→算账工程唯一ID
        ///       ReportType→报告模板
        ///       ReportStartDate→报表开始日期
        ///       ReportEndDate→报表结束日期
        ///       ReportDetails→报告细节
        ///       FileName→报告文件名称
        ///       FileExtension→文件扩展类型
        ///       TaskCreateTime→任务创建时间
        ///       TaskStatus→任务状态,0=无状态|1=生产中|2=上传中|3=资金+成本+投后报告:已生产未上传|4=用户撤销|5=任务成功完成|6=任务失败|7=常规报告,已上传|8=资金+成本+投后报告,已上传|9=目标备案报告,已上传|10=侧袋暂停报告,已上传|11=压力测试报告:已生产未上传|12=压力测试报告:已生产已上传
        ///       Remark→备注
        /// </summary>
        public static void UpdateBak(Report.Model.MReportClient.MReportTask aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }
        /// <summary>
        /// 恢复备份
        /// 表名：任务表;表格名：报告任务表
        /// 表名：任务表字段：报告任务表字段
        ///       TaskUuid→任务唯一哈希
        ///       AccountID→算账工程唯一ID
        ///       ReportType→报告模板
        ///       ReportStartDate→报表开始日期
        ///       ReportEndDate→报表结束日期
        ///       ReportDetails→报告细节
        ///       FileName→报告文件名称
        ///       FileExtension→文件扩展类型
        ///       TaskCreateTime→任务创建时间
        ///       TaskStatus→任务状态,0=无状态|1=生产中|2=上传中|3=资金+成本+投后报告:已生产未上传|4=用户撤销|5=任务成功完成|6=任务失败|7=常规报告,已上传|8=资金+成本+投后报告,已上传|9=目标备案报告,已上传|10=侧袋暂停报告,已上传|11=压力测试报告:已生产未上传|12=压力测试报告:已生产已上传
        ///       Remark→备注
        /// </summary>
        public static void RestoreBak(Report.Model.MReportClient.MReportTask aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }
    }
}
