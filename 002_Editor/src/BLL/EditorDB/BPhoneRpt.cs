/*
 * Provides static database operations for MPhoneRpt report rows. Each operation hands SQL building
 * and execution to one shared Dal object and maps the results back to models. Write methods build
 * one command, rebind its parameters for each entity and add up the affected-row counts. Read
 * methods build a select command, open a reader and copy rows into new models through
 * ReaderToModel. Every public method catches exceptions, logs them through the application logger
 * and returns a sentinel (-1, null, 0 or nothing) instead of rethrowing. Edit and
 * SetAddDefaultBase only change models in memory and do not touch the database.
 */
namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Table: 电脑端关键词报表(JW_PhoneRpt)的业务逻辑层，处理对象与数据集的转换等。
    /// 警告：此代码为代码生成器自动生成，请不要手动修改此代码！
    /// </summary>
    public class BPhoneRpt
    {
        /// <summary>
        /// Resolved from the factory once, when the class is first used, and shared by every
        /// method, so all calls go through the same data-access implementation for this table.
        /// </summary>
        private static Editor.DalInterface.EditorDB.IPhoneRpt Dal = Editor.BLL.Factory.DalFactory.EditorDB.PhoneRpt;
        /// <summary>
        /// 新增 电脑端关键词报表 实体。
        /// </summary>
        /// <param name="aConn">数据库连接。</param>
        /// <param name="aList">电脑端关键词报表 实体集合。</param>
        /// <returns>正数：成功后影响的行数。<br />-1：服务器异常。</returns>
        public static int Insert(System.Data.Common.DbConnection aConn, System.Collections.Generic.List<Editor.Domain.EditorDB.MPhoneRpt> aList)
        {
            try
            {
                int result = 0;
                // The insert command is built once and reused. SetParameter overwrites its
                // parameter values for each item before it runs, so items are written one
                // statement at a time, in list order.
                System.Data.Common.DbCommand comm = Dal.GetInsertCommand(aConn);
                foreach (Editor.Domain.EditorDB.MPhoneRpt item in aList)
                {
                    Dal.SetParameter(comm, item);
                    int i_result = Dal.ExecuteNonQuery(comm);
                    // Affected counts add up across items; for example, three items that each
                    // insert one row return 3. An empty list never runs the command and returns 0.
                    result = result + i_result;
                }
                return result;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Any failure returns -1 even if earlier items were already written. Nothing here
                // undoes those rows, and the partial count is lost, so the caller cannot tell how
                // many items succeeded.
                return -1;
            }
        }
        /// <summary>
        /// 修改 电脑端关键词报表 实体。
        /// </summary>
        /// <param name="aConn">数据库连接。</param>
        /// <param name="aList">电脑端关键词报表 实体集合。</param>
        /// <returns>正数：成功后影响的行数。<br />-1：服务器异常。</returns>
        public static int Replace(System.Data.Common.DbConnection aConn, System.Collections.Generic.List<Editor.Domain.EditorDB.MPhoneRpt> aList)
        {
            try
            {
                int result = 0;
                // Follows the same pattern as Insert but uses the replace command: one command,
                // parameters rebound per item, counts summed.
                System.Data.Common.DbCommand comm = Dal.GetReplaceCommand(aConn);
                foreach (Editor.Domain.EditorDB.MPhoneRpt item in aList)
                {
                    Dal.SetParameter(comm, item);
                    int i_result = Dal.ExecuteNonQuery(comm);
                    result = result + i_result;
                }
                // An empty list returns 0 without executing anything.
                return result;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 根据条件删除 电脑端关键词报表 数据表中符合条件的数据。
        /// </summary>
        /// <param name="aConn">数据库连接。</param>
        /// <param name="aWheres">条件集合。</param>
        /// <returns>正数：成功后影响的行数。<br />-1：服务器异常。</returns>
        public static int Delete(System.Data.Common.DbConnection aConn, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres)
        {
            try
            {
                // The conditions in aWheres are built into the command, so one execution affects
                // every matching row and returns that single count.
                System.Data.Common.DbCommand comm = Dal.GetDeleteCommand(aConn, aWheres);
                return Dal.ExecuteNonQuery(comm);
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 根据条件修改 电脑端关键词报表 数据表中符合条件的数据。
        /// </summary>
        /// <param name="aConn">数据库连接。</param>
        /// <param name="aWheres">条件集合。</param>
        /// <param name="aValueList">写入值的实体集合。</param>
        /// <param name="aValueColumns">写入列。</param>
        /// <returns>正数：成功后影响的行数。<br />-1：服务器异常。</returns>
        public static int Update(System.Data.Common.DbConnection aConn, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres, System.Collections.Generic.List<Editor.Domain.EditorDB.MPhoneRpt> aValueList, params string[] aValueColumns)
        {
            try
            {
                int result = 0;
                // The where conditions and the set of written columns are fixed when the command
                // is built. Only the values bound by SetParameter change from item to item.
                System.Data.Common.DbCommand comm = Dal.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (Editor.Domain.EditorDB.MPhoneRpt item in aValueList)
                {
                    // Binds only the columns named in aValueColumns from each item, matching the
                    // columns the command was built to write.
                    Dal.SetParameter(comm, item, aValueColumns);
                    int i_result = Dal.ExecuteNonQuery(comm);
                    // The conditions stay the same between items, so each execution runs against
                    // the same condition set. For example, two items that each match 4 rows return
                    // 8.
                    result = result + i_result;
                }
                return result;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // As in Insert, a failure partway through returns -1 and hides the rows already
                // updated.
                return -1;
            }
        }
        /// <summary>
        /// 根据条件修改 电脑端关键词报表 数据表中符合条件的数据。
        /// </summary>
        /// <param name="aConn">数据库连接。</param>
        /// <param name="aWheres">条件集合。</param>
        /// <param name="aValue">写入值。</param>
        /// <param name="aValueColumn">写入列。</param>
        /// <returns>正数：成功后影响的行数。<br />-1：服务器异常。</returns>
        public static int Update(System.Data.Common.DbConnection aConn, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // Builds an update for a single column and binds aValue to it directly, so no
                // model is needed; it runs once and returns one count.
                System.Data.Common.DbCommand comm = Dal.GetUpdateCommand(aConn, aWheres, aValueColumn);
                Dal.SetParameter(comm, aValueColumn, aValue);
                return Dal.ExecuteNonQuery(comm);
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 筛选出指定行 电脑端关键词报表 的指定列数据。
        /// </summary>
        /// <param name="aConn">数据库连接。</param>
        /// <param name="aID">编号。</param>
        /// <param name="aReportDate">报表日期。</param>
        /// <param name="aDeviceType">设备类型。</param>
        /// <param name="aColumns">要查询出来的列的集合（为null时查询出所有的字段内容）。</param>
        /// <returns>正常：电脑端关键词报表 实体。<br />null：服务器异常；</returns>
        public static Editor.Domain.EditorDB.MPhoneRpt GetByIndex(System.Data.Common.DbConnection aConn, long aID, System.DateTime aReportDate, Editor.Domain.CommEnum.EDeviceType aDeviceType, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> m_Wheres = new System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere>();
                // The three equality conditions are joined with And, so a row must match ID,
                // ReportDate and DeviceType all at once.
                Editor.Domain.SQL.Model.SqlWhere items = Dal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "ID", (object)aID);
                m_Wheres.Add(items);
                items = Dal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "ReportDate", (object)aReportDate);
                m_Wheres.Add(items);
                // The enum value is boxed and passed as the comparison value, as are the ID and
                // date above.
                items = Dal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "DeviceType", (object)aDeviceType);
                m_Wheres.Add(items);
                System.Collections.Generic.List<Editor.Domain.EditorDB.MPhoneRpt> m_list = new System.Collections.Generic.List<Editor.Domain.EditorDB.MPhoneRpt>();
                // Sorts and groups are passed as null. aColumns limits both the selected columns
                // and, through ReaderToModel, which model fields get filled.
                System.Data.Common.DbCommand comm = Dal.GetSelectCommand(aConn, m_Wheres, null, null, aColumns);
                using (System.Data.Common.DbDataReader reader = Dal.ExecuteReader(comm))
                {
                    // When Dal.ExecuteReader returns no reader, the loop is skipped and the method
                    // returns null, the same as for no match.
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            Editor.Domain.EditorDB.MPhoneRpt m_Model = new Editor.Domain.EditorDB.MPhoneRpt();
                            ReaderToModel(reader, m_Model, aColumns);
                            m_list.Add(m_Model);
                            // The break keeps only the first row, so if several rows match all
                            // three values, the first one the database returns is used.
                            break;
                        }
                    }
                }
                // A null result means either no matching row or a caught exception; only the log
                // tells them apart.
                if (m_list.Count > 0)
                    return m_list[0];
                else
                    return null;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 筛选符合条件的数据总数。
        /// </summary>
        /// <param name="aConn">数据库连接。</param>
        /// <param name="aWheres">条件集合。</param>
        /// <returns>正常：符合条件的数据总数。<br />异常：返回0。</returns>
        public static int GetCount(System.Data.Common.DbConnection aConn, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres)
        {
            try
            {
                // The column "Count(*)" is passed so that the select command counts rows; the
                // scalar it returns is the count.
                System.Data.Common.DbCommand comm = Dal.GetSelectCommand(aConn, aWheres, null, null, new Editor.Domain.SQL.Model.SqlColumn()
                {
                    ColumnName = "Count(*)"
                });
                // The scalar from the counting select is converted to int before it is returned.
                return Pro.Common.MyConvert.ToInt(Dal.ExecuteScalar(comm));
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // A failure returns 0, the same value as an empty match, so a zero count does not
                // prove that no rows match.
                return 0;
            }
        }
        /// <summary>
        /// 返回所有符合条件的 电脑端关键词报表 提取出来。
        /// </summary>
        /// <param name="aConn">数据库连接。</param>
        /// <param name="aWheres">条件集合。</param>
        /// <param name="aSorts">排序集合。</param>
        /// <param name="aGroups">分组集合。</param>
        /// <param name="aColumns">要查询出来的列。</param>
        /// <returns>电脑端关键词报表 集合。
        /// <br />null：服务器异常。
        /// </returns>
        public static System.Collections.Generic.List<Editor.Domain.EditorDB.MPhoneRpt> GetList(System.Data.Common.DbConnection aConn, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlSort> aSorts, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                System.Collections.Generic.List<Editor.Domain.EditorDB.MPhoneRpt> m_list = new System.Collections.Generic.List<Editor.Domain.EditorDB.MPhoneRpt>();
                // The four inputs go straight to the Dal builder; this method adds no conditions,
                // sorting or grouping of its own.
                System.Data.Common.DbCommand comm = Dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (System.Data.Common.DbDataReader reader = Dal.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            Editor.Domain.EditorDB.MPhoneRpt m_Model = new Editor.Domain.EditorDB.MPhoneRpt();
                            // Each row gets a new model, so list entries share no state. Fields
                            // outside aColumns keep the model's defaults.
                            ReaderToModel(reader, m_Model, aColumns);
                            m_list.Add(m_Model);
                        }
                    }
                }
                // Returns an empty list when no rows match, which is different from the null
                // returned on error.
                return m_list;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 获取序列第一行第一列的值。
        /// </summary>
        /// <returns>正常：序列第一行第一列的结果。<br />异常：返回null。</returns>
        public static object GetScalar(System.Data.Common.DbConnection aConn, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlSort> aSorts, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                System.Data.Common.DbCommand comm = Dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // Returns the raw object from ExecuteScalar without conversion, so callers cast it
                // themselves. A null result can also mean a caught exception.
                return Dal.ExecuteScalar(comm);
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 通过数据读取器读取提取符合条件的数据，并通过回调方法将每条数据返回。
        /// </summary>
        /// <param name="aConn">数据库连接。</param>
        /// <param name="aWheres">条件集合。</param>
        /// <param name="aSorts">排序集合。</param>
        /// <param name="aGroups">分组集合。</param>
        /// <param name="aCallback">对查询结果的处理回调。</param>
        /// <param name="aColumns">要查询出来的列。</param>
        /// <returns>（无）。</returns>
        public static void GetDataReader(System.Data.Common.DbConnection aConn, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlSort> aSorts, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup> aGroups, Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // Builds the select exactly as GetList does; the difference is that row handling
                // is left to the callback.
                System.Data.Common.DbCommand comm = Dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (System.Data.Common.DbDataReader reader = Dal.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        // The callback gets the reader before any Read call and must step through
                        // the rows itself. The reader is disposed as soon as the callback returns,
                        // so the callback must not keep it.
                        aCallback(reader);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions thrown inside the callback also end up here and are only logged, so
                // the caller gets no signal that processing stopped early.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 通过数据读取器读取提取符合条件的数据，并通过回调方法将每条数据返回。
        /// </summary>
        /// <param name="_Comm">要执行的查询命令。</param>
        /// <param name="aCallback">对查询结果的处理回调。</param>
        /// <returns>（无）。</returns>
        public static void GetDataReader(System.Data.Common.DbCommand _Comm, Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback)
        {
            try
            {
                // Runs a command the caller built; the Dal only executes it, so the command must
                // already carry its connection, text and parameters.
                using (System.Data.Common.DbDataReader reader = Dal.ExecuteReader(_Comm))
                {
                    if (reader != null)
                    {
                        // The same rules as the overload above apply: the callback reads the rows
                        // itself and loses the reader when it returns.
                        aCallback(reader);
                    }
                }
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 将 DataReader 读取的当前行数据转成模型对象。
        /// </summary>
        /// <param name="aReader">接收配置数据的 DataReader 对象。</param>
        /// <param name="aTargetModel">输出的 电脑端关键词报表 实体。</param>
        /// <param name="aColumns">要赋值的列。</param>
        /// <returns>（无返回值）。</returns>
        public static void ReaderToModel(System.Data.Common.DbDataReader aReader, Editor.Domain.EditorDB.MPhoneRpt aTargetModel, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // A null target returns before anything is read from the reader.
                if (aTargetModel == null)
                    return;
                //   当读取的列为默认所有列时
                if (aColumns == null || aColumns.Length == 0)
                {
                    // All nine columns are read by name, so the reader must contain every one of
                    // them. A missing column makes the indexer throw; the exception is logged
                    // below, and the fields set before it stay filled.
                    aTargetModel.SqlSetID(aReader["ID"]);
                    aTargetModel.SqlSetClick(aReader["Click"]);
                    aTargetModel.SqlSetCost(aReader["Cost"]);
                    aTargetModel.SqlSetImpression(aReader["Impression"]);
                    aTargetModel.SqlSetCpc(aReader["Cpc"]);
                    aTargetModel.SqlSetCtr(aReader["Ctr"]);
                    aTargetModel.SqlSetReportDate(aReader["ReportDate"]);
                    aTargetModel.SqlSetDeviceType(aReader["DeviceType"]);
                    aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
                }
                //   当读取的列按指定指定时
                else
                {
                    foreach (Editor.Domain.SQL.Model.SqlColumn item in aColumns)
                    {
                        object m_value = null;
                        // The value is read before the switch, so a requested column that the
                        // reader lacks throws even if the switch would ignore it.
                        m_value = aReader[item.ColumnName];
                        // Names are matched exactly and case-sensitively. A name outside the nine
                        // listed, such as an alias, is read but not stored anywhere.
                        switch (item.ColumnName)
                        {
                            case "ID":
                                aTargetModel.SqlSetID(m_value);
                                break;
                            case "Click":
                                aTargetModel.SqlSetClick(m_value);
                                break;
                            case "Cost":
                                aTargetModel.SqlSetCost(m_value);
                                break;
                            case "Impression":
                                aTargetModel.SqlSetImpression(m_value);
                                break;
                            case "Cpc":
                                aTargetModel.SqlSetCpc(m_value);
                                break;
                            case "Ctr":
                                aTargetModel.SqlSetCtr(m_value);
                                break;
                            case "ReportDate":
                                aTargetModel.SqlSetReportDate(m_value);
                                break;
                            case "DeviceType":
                                aTargetModel.SqlSetDeviceType(m_value);
                                break;
                            case "LastUpdateTime":
                                aTargetModel.SqlSetLastUpdateTime(m_value);
                                break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Mapping stops at the first error, but GetList and GetByIndex still add the
                // partly filled model to their results.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 初始化一个新的 电脑端关键词报表 实体。
        /// </summary>
        /// <param name="aKey">DBKey 数据库连接标识。</param>
        /// <param name="aSource">电脑端关键词报表 实体。</param>
        /// <returns>（无）。</returns>
        public static void SetAddDefaultBase(Editor.Domain.Common.DBKey aKey, Editor.Domain.EditorDB.MPhoneRpt aSource)
        {
            try
            {
                // A null model is ignored, so the method never throws on it.
                if (aSource == null)
                    return;
                // ID starts at zero along with the numeric measures, so a new entity carries no
                // identity of its own.
                aSource.ID = 0;
                aSource.Click = 0;
                aSource.Cost = 0;
                aSource.Impression = 0;
                aSource.Cpc = 0;
                aSource.Ctr = 0;
                // ReportDate and LastUpdateTime both take the local clock at the moment of the
                // call, not a date supplied by the caller.
                aSource.ReportDate = System.DateTime.Now;
                aSource.DeviceType =0;
                aSource.LastUpdateTime = System.DateTime.Now;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 将 aValue 中指定列的值复制到 aSource 中。
        /// </summary>
        /// <param name="aSource">电脑端关键词报表 实体。</param>
        /// <param name="aValue">提供值的 电脑端关键词报表 实体。</param>
        /// <param name="aValueColumns">要复制的列。</param>
        /// <returns>（无）。</returns>
        public static void Edit(Editor.Domain.EditorDB.MPhoneRpt aSource, Editor.Domain.EditorDB.MPhoneRpt aValue, params string[] aValueColumns)
        {
            try
            {
                // If either model is null, nothing is copied.
                if (aSource == null || aValue == null)
                    return;
                // Only the listed names are copied, and unknown names are skipped. A repeated name
                // copies the same value again. A null array throws here and is logged, leaving
                // aSource unchanged.
                foreach (string item in aValueColumns)
                {
                    switch (item)
                    {
                        case "ID":
                            // Copying ID changes the entity's identity too, so include it only
                            // when that is intended.
                            aSource.ID = aValue.ID;
                            break;
                        case "Click":
                            aSource.Click = aValue.Click;
                            break;
                        case "Cost":
                            aSource.Cost = aValue.Cost;
                            break;
                        case "Impression":
                            aSource.Impression = aValue.Impression;
                            break;
                        case "Cpc":
                            aSource.Cpc = aValue.Cpc;
                            break;
                        case "Ctr":
                            aSource.Ctr = aValue.Ctr;
                            break;
                        case "ReportDate":
                            aSource.ReportDate = aValue.ReportDate;
                            break;
                        case "DeviceType":
                            aSource.DeviceType = aValue.DeviceType;
                            break;
                        case "LastUpdateTime":
                            aSource.LastUpdateTime = aValue.LastUpdateTime;
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 对指定数据做备份处理（当前不执行任何操作）。
        /// </summary>
        /// <param name="aSource">电脑端关键词报表 实体。</param>
        /// <returns>（无）。</returns>
        public static void UpdateBak(Editor.Domain.EditorDB.MPhoneRpt aSource)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 对指定数据执行还原操作（当前不执行任何操作）。
        /// </summary>
        /// <param name="aSource">电脑端关键词报表 实体。</param>
        /// <returns>（无）。</returns>
        public static void RestoreBak(Editor.Domain.EditorDB.MPhoneRpt aSource)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 筛选出指定日期范围内符合条件的 电脑端关键词报表 的编号。
        /// </summary>
        /// <param name="aKey">DBKey 数据库连接标识。</param>
        /// <param name="aStartData">开始日期。</param>
        /// <param name="aEndDate">结束日期。</param>
        /// <param name="aWheres">条件集合。</param>
        /// <param name="aSorts">排序集合。</param>
        /// <param name="aGroups">分组集合。</param>
        /// <param name="aColumns">要查询出来的列。</param>
        /// <returns>电脑端关键词报表 实体的集合。
        /// <br />null：服务器异常。</returns>
        public static System.Collections.Generic.List<Editor.Domain.EditorDB.MPhoneRpt> GetList(Editor.Domain.Common.DBKey aKey, System.DateTime aStartData, System.DateTime aEndDate, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlSort> aSorts, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                System.Collections.Generic.List<Editor.Domain.EditorDB.MPhoneRpt> m_list = new System.Collections.Generic.List<Editor.Domain.EditorDB.MPhoneRpt>();
                // The connection comes from a DBHelper created for aKey, not from the caller as in
                // the other reads.
                Editor.BLL.Factory.DBHelper DBHelper = new Editor.BLL.Factory.DBHelper(aKey);
                // The full-select command takes the start and end dates in addition to the usual
                // conditions; how the range is applied is up to the Dal.
                System.Data.Common.DbCommand comm = Dal.GetSelectFullCommand(DBHelper.Conn, aStartData, aEndDate, aWheres, aSorts, aGroups, aColumns);
                using (System.Data.Common.DbDataReader reader = Dal.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            Editor.Domain.EditorDB.MPhoneRpt m_Model = new Editor.Domain.EditorDB.MPhoneRpt();
                            object m_value = null;
                            // Only ID is copied out of each row, whatever aColumns asked for.
                            // Every other field keeps the new model's default.
                            m_value = reader["ID"];
                            // A DBNull ID leaves ID at its default, but the model is still added,
                            // so the list length always equals the number of rows read.
                            if (m_value != System.DBNull.Value)
                            {
                                m_Model.ID = Pro.Common.MyConvert.ToLong(m_value);
                            }
                            m_list.Add(m_Model);
                        }
                    }
                }
                return m_list;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Returns null on any failure, including a failure to open the DBHelper
                // connection, as distinct from an empty list when nothing matches.
                return null;
            }
        }
    }
}
