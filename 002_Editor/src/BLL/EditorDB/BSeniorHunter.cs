/*
 * Provides static insert, replace, update, delete and query operations on senior hunter records,
 * all routed through one data-access object held in a static field. Each method follows the same
 * path: ask that object for a command built from the connection and any where, sort, group or
 * column lists, bind values, then run it. Write methods return a summed count of affected rows,
 * while reads return entity objects, a scalar or an open reader passed to a callback. Every
 * exception is logged and swallowed; writes then return -1, GetCount returns 0, other reads return
 * null, and the reader methods return nothing.
 */
namespace Editor.BLL.EditorDB
{
	/// <summary>
	/// 资深猎头库，提供资深猎头记录的增删改查基础功能
	/// </summary>
	public partial class BSeniorHunter
	{
        /// <summary>
        /// 资深猎头库数据访问接口
        /// </summary>
        private static Editor.DalInterface.EditorDB.ISeniorHunter IBJw_SeniorHunter = Editor.BLL.Factory.DalFactory.EditorDB.SeniorHunter;

        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aList">实体对象</param>
        /// <returns>成功标志或影响数据库修改行数(-1：执行失败)</returns>
        public static int Insert(System.Data.Common.DbConnection aConn, System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorHunter> aList)
        {
            // Worked sum: three models whose executions report 1, 1 and 0 return 2. An empty list
            // skips the loop and returns 0. A null list throws inside the try and returns -1.
            try
            {
                int xResult = 0;

                // One command is built once and reused for every model. Only its parameters are
                // rebound on each pass, so the SQL text is not rebuilt per row.
                System.Data.Common.DbCommand xCommand = IBJw_SeniorHunter.GetInsertCommand(aConn);
                foreach (Editor.Domain.EditorDB.MSeniorHunter xModel in aList)
                {
                    IBJw_SeniorHunter.SetParameter(xCommand, xModel);
                    // No transaction is opened here, so if a later model throws, rows written for
                    // earlier models are not undone by this method; the caller then sees only -1.
                    int xNum = IBJw_SeniorHunter.ExecuteNonQuery(xCommand);
                    xResult = xResult + xNum;
                }

                return xResult;
            }
            catch (System.Exception ex)
            {
                // The exception is logged and not rethrown, so -1 is the only failure signal the
                // caller receives.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 替换记录（先删除数据，再插入数据）
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aList">实体对象</param>
        /// <returns>成功标志或影响数据库修改行数(-1：执行失败)</returns>
        public static int Replace(System.Data.Common.DbConnection aConn, System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorHunter> aList)
        {
            // Built like Insert, with one reusable command from GetReplaceCommand bound once per
            // model. The result is the sum of the per-model counts, or -1 on any exception.
            try
            {
                int xResult = 0;

                System.Data.Common.DbCommand xCommand = IBJw_SeniorHunter.GetReplaceCommand(aConn);
                foreach (Editor.Domain.EditorDB.MSeniorHunter xModel in aList)
                {
                    IBJw_SeniorHunter.SetParameter(xCommand, xModel);
                    // Each model's count is added as returned by ExecuteNonQuery, so the total is
                    // whatever that call reports for each replace.
                    int xNum = IBJw_SeniorHunter.ExecuteNonQuery(xCommand);
                    xResult = xResult + xNum;
                }

                return xResult;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 根据条件删除记录
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aWheres">查询条件队列</param>
        /// <returns>成功标志或影响数据库修改行数(-1：执行失败)</returns>
        public static int Delete(System.Data.Common.DbConnection aConn, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres)
        {
            // The where list is passed straight to the command builder, and a single execution
            // removes every matching row. The count comes back as returned, and any exception
            // gives -1.
            try
            {
                System.Data.Common.DbCommand xCommand = IBJw_SeniorHunter.GetDeleteCommand(aConn, aWheres);
                return IBJw_SeniorHunter.ExecuteNonQuery(xCommand);
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aWheres">查询条件队列</param>
        /// <param name="aValueList">实体对象</param>
        /// <param name="aValueColumns">实体对象属性集合</param>
        /// <returns>成功标志或影响数据库修改行数(-1：执行失败)</returns>
        public static int Update(System.Data.Common.DbConnection aConn, 
                                 System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres, 
                                 System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorHunter> aValueList, 
                                 params string[] aValueColumns)
        {
            try
            {
                // Running total of affected rows across all models. It stays 0 for an empty list.
                int xResult = 0;

                // aWheres is supplied only here, when the command is built, and not per model.
                // Every model in aValueList is therefore written against the same set of matched
                // rows.
                System.Data.Common.DbCommand xCommand = IBJw_SeniorHunter.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (Editor.Domain.EditorDB.MSeniorHunter xModel in aValueList)
                {
                    // The same aValueColumns is used both to build the command and to bind values.
                    // Keeping the two in step lets each bound value line up with a column in the
                    // command.
                    IBJw_SeniorHunter.SetParameter(xCommand, xModel, aValueColumns);
                    int xNum = IBJw_SeniorHunter.ExecuteNonQuery(xCommand);
                    xResult = xResult + xNum;
                }

                return xResult;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aWheres">查询条件队列</param>
        /// <param name="aValue">属性值</param>
        /// <param name="aValueColumn">属性名</param>
        /// <returns>成功标志或影响数据库修改行数(-1：执行失败)</returns>
        public static int Update(System.Data.Common.DbConnection aConn, 
                                 System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres, 
                                 object aValue, 
                                 string aValueColumn)
        {
            try
            {
                // Builds an update for one column and binds the single value to it. All rows
                // matching aWheres receive that value.
                System.Data.Common.DbCommand xCommand = IBJw_SeniorHunter.GetUpdateCommand(aConn, aWheres, aValueColumn);
                IBJw_SeniorHunter.SetParameter(xCommand, aValueColumn, aValue);
                return IBJw_SeniorHunter.ExecuteNonQuery(xCommand);
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aIndexs">主键集合</param>
        /// <param name="aValue">属性值</param>
        /// <param name="aValueColumn">属性名</param>
        /// <returns>成功标志或影响数据库修改行数(-1：执行失败)</returns>
        public static int Update(System.Data.Common.DbConnection aConn, System.Collections.Generic.List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> xWheres = new System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere>();
                // The empty case returns 0 before any command is built or run. A 0 here is not a
                // failure, since failures return -1.
                if ((aIndexs != null)
                    && (aIndexs.Count > 0))
                {
                    // One key gives an equality condition on UUID. Two or more keys give a
                    // single contain condition holding the whole list.
                    if (aIndexs.Count == 1)
                    {
                        // Example: aIndexs = [5] gives a single equality condition, UUID = 5.
                        Editor.Domain.SQL.Model.SqlWhere xWhere = IBJw_SeniorHunter.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", aIndexs[0]);
                        xWheres.Add(xWhere);
                    }
                    else
                    {
                        // Example: aIndexs = [5, 7, 9] gives one condition built from the whole
                        // list rather than three separate conditions.
                        Editor.Domain.SQL.Model.SqlWhere xWhere = IBJw_SeniorHunter.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", aIndexs);
                        xWheres.Add(xWhere);
                    }
                }
                else
                {
                    return 0;
                }

                // From this point on, the flow is the same as the where-list overload: one column,
                // one value, one execution.
                System.Data.Common.DbCommand xCommand = IBJw_SeniorHunter.GetUpdateCommand(aConn, xWheres, aValueColumn);
                IBJw_SeniorHunter.SetParameter(xCommand, aValueColumn, aValue);
                return IBJw_SeniorHunter.ExecuteNonQuery(xCommand);
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aIndex">主键</param>
        /// <param name="aValue">属性值</param>
        /// <param name="aValueColumn">属性名</param>
        /// <returns>成功标志或影响数据库修改行数(-1：执行失败)</returns>
        public static int Update(System.Data.Common.DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                // A single equality condition on UUID, which is the one-key case of the list
                // overload.
                System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> xWheres = new System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere>();
                Editor.Domain.SQL.Model.SqlWhere xWhere = IBJw_SeniorHunter.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", aIndex);
                xWheres.Add(xWhere);

                System.Data.Common.DbCommand xCommand = IBJw_SeniorHunter.GetUpdateCommand(aConn, xWheres, aValueColumn);
                IBJw_SeniorHunter.SetParameter(xCommand, aValueColumn, aValue);
                // Returns the affected-row count, which is 0 when no row has this UUID. An
                // exception returns -1.
                return IBJw_SeniorHunter.ExecuteNonQuery(xCommand);
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 根据主键获取实体对象
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aUUID">主键</param>
        /// <param name="aColumns">属性字段</param>
        /// <returns>实体对象或null</returns>
        public static Editor.Domain.EditorDB.MSeniorHunter GetByIndex(System.Data.Common.DbConnection aConn, long aUUID, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // Selects by an equality condition on the UUID, matching the key used by the
                // update overloads.
                System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> xWheres = new System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere>();
                Editor.Domain.SQL.Model.SqlWhere xWhere = IBJw_SeniorHunter.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", aUUID);
                xWheres.Add(xWhere);

                System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorHunter> xModels = new System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorHunter>();
                // The only condition is equality on UUID, and no sorting or grouping is
                // passed.
                System.Data.Common.DbCommand xCommand = IBJw_SeniorHunter.GetSelectCommand(aConn, xWheres, null, null, aColumns);
                // The reader is disposed by the using block. A null reader is treated as no rows.
                using (System.Data.Common.DbDataReader xReader = IBJw_SeniorHunter.ExecuteReader(xCommand))
                {
                    if (xReader != null)
                    {
                        while (xReader.Read())
                        {
                            Editor.Domain.EditorDB.MSeniorHunter xModel = new Editor.Domain.EditorDB.MSeniorHunter();
                            // ReaderToModel receives the same aColumns that built the select, so
                            // it fills only the columns that were queried.
                            ReaderToModel(xReader, xModel, aColumns);
                            xModels.Add(xModel);
                            // The loop exits after the first row, so at most one model is ever
                            // collected even if several rows match.
                            break;//只返回第一条
                        }
                    }
                }

                //判断是否获取到第一条记录
                return (xModels.Count == 0 ? null : xModels[0]);
            }
            catch (System.Exception ex)
            {
                // Null is returned for both "not found" and "failed", so callers cannot tell the
                // two apart from the result alone.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据条件获取记录数量
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aWheres">查询条件队列</param>
        /// <returns>成功条件的数据条数</returns>
        public static int GetCount(System.Data.Common.DbConnection aConn, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres)
        {
            try
            {
                // Only the UUID column is selected, and the first value of the result is
                // converted with MyConvert.ToInt.
                System.Data.Common.DbCommand xCommand = IBJw_SeniorHunter.GetSelectCommand(aConn, aWheres, null, null, new Editor.Domain.SQL.Model.SqlColumn { ColumnName = "UUID" });
                // An exception returns 0, the same value as a query with no matches, so a failed
                // count is indistinguishable from an empty one.
                return Pro.Common.MyConvert.ToInt(IBJw_SeniorHunter.ExecuteScalar(xCommand));
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// 获取实体对象
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aWheres">查询条件队列</param>
        /// <param name="aSorts">排序条件队列</param>
        /// <param name="aGroups">分组条件队列</param>
        /// <param name="aColumns">属性字段</param>
        /// <returns>实体对象队列或null</returns>
        public static System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorHunter> GetList(System.Data.Common.DbConnection aConn,
                                                                    System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres,
                                                                    System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlSort> aSorts,
                                                                    System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup> aGroups,
                                                                    params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // The list is created before the query runs, so no rows or a null reader give an
                // empty list, while null means an exception was caught.
                System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorHunter> xModels = new System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorHunter>();
                // Null sort or group lists are passed through unchanged to the command builder, as
                // GetByIndex and GetCount do.
                System.Data.Common.DbCommand xCommand = IBJw_SeniorHunter.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (System.Data.Common.DbDataReader xReader = IBJw_SeniorHunter.ExecuteReader(xCommand))
                {
                    if (xReader != null)
                    {
                        while (xReader.Read())
                        {
                            Editor.Domain.EditorDB.MSeniorHunter xModel = new Editor.Domain.EditorDB.MSeniorHunter();
                            // Each row becomes a fresh model, filled only for the columns named in
                            // aColumns, and rows are added in reader order.
                            ReaderToModel(xReader, xModel, aColumns);
                            xModels.Add(xModel);
                        }
                    }
                }
                return xModels;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取标量
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aWheres">查询条件队列</param>
        /// <param name="aSorts">排序条件队列</param>
        /// <param name="aGroups">分组条件队列</param>
        /// <param name="aColumns">属性字段</param>
        /// <returns>标量</returns>
        public static object GetScalar(System.Data.Common.DbConnection aConn,
                                                                    System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres,
                                                                    System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlSort> aSorts,
                                                                    System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup> aGroups,
                                                                    params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // Uses the same select builder as GetList, but only the scalar from ExecuteScalar
                // is returned.
                System.Data.Common.DbCommand xCommand = IBJw_SeniorHunter.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                return IBJw_SeniorHunter.ExecuteScalar(xCommand);
            }
            catch (System.Exception ex)
            {
                // Null is returned on an exception, which the caller cannot distinguish from a
                // query whose scalar is itself null.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 数据处理
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aWheres">查询条件队列</param>
        /// <param name="aSorts">排序条件队列</param>
        /// <param name="aGroups">分组条件队列</param>
        /// <param name="aCallback">数据读取的回调，用于处理数据</param>
        /// <param name="aColumns">属性字段</param>
        public static void GetDataReader(System.Data.Common.DbConnection aConn,
                                         System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres,
                                         System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlSort> aSorts,
                                         System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup> aGroups,
                                         Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback,
                                         params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // The command is built exactly as in GetList, but the rows are handed to the
                // callback instead of being mapped here.
                System.Data.Common.DbCommand xCommand = IBJw_SeniorHunter.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (System.Data.Common.DbDataReader xReader = IBJw_SeniorHunter.ExecuteReader(xCommand))
                {
                    if (xReader != null)
                    {
                        // The callback runs inside the using block, so the reader is disposed as
                        // soon as it returns. The callback must finish reading before returning
                        // and must not keep the reader.
                        aCallback(xReader);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions thrown by the callback itself are also caught and logged here.
                // Because the method returns void, the caller gets no sign of failure.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 数据处理
        /// </summary>
        /// <param name="_Comm">自定义查询</param>
        /// <param name="aCallback"> 数据读取的回调，用于处理数据</param>
        public static void GetDataReader(System.Data.Common.DbCommand _Comm, Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback)
        {
            try
            {
                // Runs a command the caller built. Only the reader is disposed here, and the
                // command itself is left to the caller.
                using (System.Data.Common.DbDataReader xReader = IBJw_SeniorHunter.ExecuteReader(_Comm))
                {
                    if (xReader != null)
                    {
                        // The callback is skipped when the reader is null, so it is never called
                        // with a null reader.
                        aCallback(xReader);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // As in the other overload, errors from the command or from the callback are
                // logged and not passed on.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
