/*
 * Reads and writes MIdeaRpt rows through one IIdeaRpt instance taken from BLLManager.BLLFactory,
 * and builds report rows from them. Each database method resolves a DbConnection from a DBKey,
 * asks DBOperate to build a command, executes it and converts the result. Write methods build one
 * command and reuse it, rebinding parameters for each list item and summing the affected-row
 * counts. Read methods map reader rows into MIdeaRpt through ReaderToModel. The report methods
 * pick a single-day or a date-range query from the filter, wrap each row in a VCreative labelled
 * with the account and date text, and GridLoadData puts those rows back into the caller's ID
 * order. Failures are logged and reported as -1, null or an empty result instead of being thrown.
 */
using System;
using Report.Model.ReportDB.TableColumn;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Model.ReportDB;
using Editor.Domain.SQL.Model;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Editor.Domain.SQL.Enum;
using Report.DataInterface.ReportDB.Basic;
using MyLog = Report.Model.Log.MyLog;
using Pro.Common;
using DbConnection = System.Data.Common.DbConnection;
using DbCommand = System.Data.Common.DbCommand;
using DbDataReader = System.Data.Common.DbDataReader;

namespace Report.Bll.IdeaReport
{
    public class BIdeaRpt
    {
        /// <summary>
        /// Shared by every method in the class; it is assigned once, so all calls go through the
        /// same IIdeaRpt object supplied by the factory.
        /// </summary>
        static IIdeaRpt DBOperate;
        /// <summary>
        /// A static constructor runs before the first access to any static member, so DBOperate is
        /// set before any method below can use it.
        /// </summary>
        static BIdeaRpt()
        {
            DBOperate = BLLManager.BLLFactory.IdeaRpt;
        }

        #region 执行插入信息
        /// <summary>
        /// 执行插入信息，指定插入字段信息进行插入，利用字段批量进行插入
        /// </summary>
        /// <param name="aKey">数据库键值</param>
        /// <param name="aList">要插入的数据对象列表</param>
        /// <returns>返回插入的记录条数，-1表示执行出错</returns>
        public static int Insert(DBKey aKey, List<MIdeaRpt> aList)
        {
            // Builds the insert command once, then for each item SetParameter rebinds the values
            // and ExecuteNonQuery adds its count; three items affecting one row each return 3, and
            // an empty list returns 0 without executing anything. An exception part-way through
            // returns -1, which does not say how many earlier items were already written.
            try
            {
                int rowNumber = 0;
                DbConnection conn = GetConn(aKey);
                DbCommand comm = DBOperate.GetInsertCommand(conn);
                foreach (MIdeaRpt info in aList)
                {
                    DBOperate.SetParameter(comm, info);
                    int n = DBOperate.ExecuteNonQuery(comm);
                    rowNumber += n;
                }
                return rowNumber;
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }
        #endregion

        #region 执行覆盖更新信息
        /// <summary>
        /// 执行覆盖更新信息，指定插入字段信息进行插入，利用字段批量进行插入
        /// </summary>
        /// <param name="aKey">数据库键值</param>
        /// <param name="aList">要覆盖更新的数据对象列表</param>
        /// <returns>返回插入覆盖更新的记录条数，-1表示执行出错</returns>
        public static int Replace(DBKey aKey, List<MIdeaRpt> aList)
        {
            // Works like Insert but with the replace command: one command, rebound per item, and
            // counts summed; -1 on any exception, with the same loss of the partial count.
            try
            {
                int rowNumber = 0;
                DbConnection conn = GetConn(aKey);
                DbCommand comm = DBOperate.GetReplaceCommand(conn);
                foreach (MIdeaRpt info in aList)
                {
                    DBOperate.SetParameter(comm, info);
                    int n = DBOperate.ExecuteNonQuery(comm);
                    rowNumber += n;
                }
                return rowNumber;
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }
        #endregion

        #region 删除操作
        /// <summary>
        /// 通过删除操作
        /// </summary>
        /// <param name="aKey">数据库连接键值</param>
        /// <param name="aWheres">做个查询的条件列表</param>
        public static int Delete(DBKey aKey, List<SqlWhere> aWheres)
        {
            // Builds a single delete command from aWheres and runs it once, returning the
            // database's affected-row count or -1 if building or executing throws.
            try
            {
                DbConnection conn = GetConn(aKey);
                DbCommand comm = DBOperate.GetDeleteCommand(conn, aWheres);
                return DBOperate.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }
        #endregion

        #region 更新操作
        /// <summary>
        /// 更新数据库数据
        /// </summary>
        /// <param name="aKey">数据库连接键值</param>
        /// <param name="aWheres">做个查询的条件列表</param>
        /// <param name="aValueList">要更新的数据实体对象列表</param>
        /// <param name="aValueColumns">需要更新的字段列表</param>
        /// <returns>返回更新的记录条数，-1表示执行出错</returns>
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, List<MIdeaRpt> aValueList, params string[] aValueColumns)
        {
            // The where list and the column set are fixed when the command is built; between
            // executions only the values that SetParameter binds for aValueColumns change. The
            // per-item counts are summed, an empty aValueList returns 0, and any exception returns
            // -1.
            try
            {
                int rowNumber = 0;
                DbConnection conn = GetConn(aKey);
                DbCommand comm = DBOperate.GetUpdateCommand(conn, aWheres, aValueColumns);
                foreach (MIdeaRpt info in aValueList)
                {
                    DBOperate.SetParameter(comm, info, aValueColumns);
                    int n = DBOperate.ExecuteNonQuery(comm);
                    rowNumber += n;
                }
                return rowNumber;
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 更新数据库中的单个字段
        /// </summary>
        /// <param name="aKey">数据库连接键值</param>
        /// <param name="aWheres">做个查询的条件列表</param>
        /// <param name="aValue">要更新的值</param>
        /// <param name="aValueColumn">要更新的字段</param>
        /// <returns>返回更新的记录条数，-1表示执行出错</returns>
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            // Single-column form: builds an update for aValueColumn alone, binds aValue to that
            // column and executes once, returning the affected count or -1.
            try
            {
                DbConnection conn = GetConn(aKey);
                DbCommand comm = DBOperate.GetUpdateCommand(conn, aWheres, aValueColumn);
                DBOperate.SetParameter(comm, aValueColumn, aValue);
               
                return DBOperate.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }
        #endregion

        #region 根据索引返回数据
        /// <summary>
        /// 根据对象与数据列，获取查询对象
        /// </summary>
        /// <param name="aConn">数据库连接DBConnection对象</param>
        /// <param name="aColumns">列名称，没有或是null表示返回所有选项</param>
        public static MIdeaRpt GetByIndex(DbConnection aConn, long aIdeaID, DateTime aRDate, short aRType, params SqlColumn[] aColumns)
        {
            // Uses the caller's open connection instead of a DBKey. It matches rows where IdeaID,
            // RDate and RType all equal the arguments, joined with And. A null result means either
            // no matching row or a logged exception, and callers cannot tell these apart.
            try
            {
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere where = DBOperate.GetWhereEqual(ESqlConnectionSign.And, EIdeaRpt.IdeaID.ToString(), aIdeaID);
                wheres.Add(where);
                where = DBOperate.GetWhereEqual(ESqlConnectionSign.And, EIdeaRpt.RDate.ToString(), aRDate);
                wheres.Add(where);
                where = DBOperate.GetWhereEqual(ESqlConnectionSign.And, EIdeaRpt.RType.ToString(), aRType);
                wheres.Add(where);
                List<MIdeaRpt> list = new List<MIdeaRpt>();
                DbCommand comm = DBOperate.GetSelectCommand(aConn, wheres, null, null, aColumns);
                // The using block disposes the reader even when ReaderToModel or Read throws,
                // before the catch below logs the error.
                using (DbDataReader aReader = DBOperate.ExecuteReader(comm))
                {
                    if (aReader != null)
                    {
                        while (aReader.Read())
                        {
                            MIdeaRpt value = new MIdeaRpt();
                            ReaderToModel(aReader, value, aColumns);
                            list.Add(value);
                            // Stops after the first row, so if several rows match, the one the
                            // database returns first is used.
                            break;
                        }
                    }
                }
                if (list.Count != 0)
                {
                    return list[0];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
                return null;
            }
        }
        #endregion

        #region 取得标量表
        /// <summary>
        /// 根据对象与数据列，获取查询对象
        /// </summary>
        /// <param name="aKey">数据库连接键值</param>
        /// <param name="aWheres">做个查询的条件列表</param>
        /// <param name="aColumns">要取得字段列表</param>
        public static object GetScalar(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // ExecuteScalar gives the first column of the first row of the result, so column, sort
            // and group choices decide which value comes back; null is returned on exception.
            try
            {
                DbConnection conn = GetConn(aKey);
                DbCommand comm = DBOperate.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);
                return DBOperate.ExecuteScalar(comm);
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
                return null;
            }
        }
        #endregion

        #region 获取DataReader并通过回调函数执行
        /// <summary>
        /// 获取DataReader并通过回调函数执行
        /// </summary>
        /// <param name="aKey">数据库键值</param>
        /// <param name="aWheres">查询条件</param>
        /// <param name="aGroups">组条件</param>
        /// <param name="aCallback">获取DataReader回调函数</param>
        /// <param name="aColumns">数据读取列</param>
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            // The callback gets the open reader inside the using block, and the reader is disposed
            // as soon as the callback returns. The callback must therefore read every row it needs
            // before returning and must not keep the reader. Exceptions thrown inside the callback
            // are caught and logged here and are not passed back to the caller.
            try
            {
                DbConnection conn = GetConn(aKey);
                DbCommand comm = DBOperate.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader Reader = DBOperate.ExecuteReader(comm))
                {
                    if (Reader != null)
                    {
                        aCallback(Reader);
                    }
                }
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// Same as the overload above, but runs a command the caller has already built, for example
        /// the one returned by GridSelectIndexCommand.
        /// </summary>
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (DbDataReader Reader = DBOperate.ExecuteReader(_Comm))
                {
                    if (Reader != null)
                    {
                        aCallback(Reader);
                    }
                }
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
            }
        }

        #endregion

        /// <summary>
        /// 根据Reader读取数据，转换为字段类
        /// </summary>
        /// <param name="aReader">从数据库读取的Reader</param>
        /// <param name="aTargetModel">要转换到的MIdeaRpt对象</param>
        /// <param name="aColumns">字段列信息</param>
        public static void ReaderToModel(DbDataReader aReader, MIdeaRpt aTargetModel, params SqlColumn[] aColumns)
        {
            // Works in two modes. With no columns it fills all sixteen fields. With columns it
            // fills only the named ones. Values go through the model's Set methods as raw reader
            // objects, DBNull included.
            try
            {
                #region 进行参数有效性检查
                // A null target returns silently without touching the reader.
                if (aTargetModel == null)
                {
                    return;
                }
                #endregion

                // In this mode every one of the sixteen columns must be in the result set: the
                // reader indexer throws on an unknown name, the catch logs it, and the model keeps
                // only the fields set before the missing column.
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SetID(aReader[EIdeaRpt.ID.ToString()]);
                    aTargetModel.SetIdeaID(aReader[EIdeaRpt.IdeaID.ToString()]);
                    aTargetModel.SetIdeaTitle(aReader[EIdeaRpt.IdeaTitle.ToString()]);
                    aTargetModel.SetIdeaDes1(aReader[EIdeaRpt.IdeaDes1.ToString()]);
                    aTargetModel.SetIdeaDes2(aReader[EIdeaRpt.IdeaDes2.ToString()]);
                    aTargetModel.SetPlanID(aReader[EIdeaRpt.PlanID.ToString()]);
                    aTargetModel.SetPlanName(aReader[EIdeaRpt.PlanName.ToString()]);
                    aTargetModel.SetGroupID(aReader[EIdeaRpt.GroupID.ToString()]);
                    aTargetModel.SetGroupName(aReader[EIdeaRpt.GroupName.ToString()]);
                    aTargetModel.SetRDate(aReader[EIdeaRpt.RDate.ToString()]);
                    aTargetModel.SetRType(aReader[EIdeaRpt.RType.ToString()]);
                    aTargetModel.SetRCost(aReader[EIdeaRpt.RCost.ToString()]);
                    aTargetModel.SetRImpression(aReader[EIdeaRpt.RImpression.ToString()]);
                    aTargetModel.SetRClick(aReader[EIdeaRpt.RClick.ToString()]);
                    aTargetModel.SetRCpc(aReader[EIdeaRpt.RCpc.ToString()]);
                    aTargetModel.SetRCtr(aReader[EIdeaRpt.RCtr.ToString()]);
                }
                else
                {
                    // Each requested column is read by its own name; names that match none of the
                    // cases are read and then ignored.
                    foreach (SqlColumn columnInfo in aColumns)
                    {
                        object value = null;

                        // The read happens before the switch, so a requested column missing from
                        // the result throws even when its name has no case.
                        value = aReader[columnInfo.ColumnName];
                        switch (columnInfo.ColumnName)
                        {
                            case nameof(EIdeaRpt.ID):
                                aTargetModel.SetID(value);
                                break;
                            case nameof(EIdeaRpt.IdeaID):
                                aTargetModel.SetIdeaID(value);
                                break;
                            case nameof(EIdeaRpt.IdeaTitle):
                                aTargetModel.SetIdeaTitle(value);
                                break;
                            case nameof(EIdeaRpt.IdeaDes1):
                                aTargetModel.SetIdeaDes1(value);
                                break;
                            case nameof(EIdeaRpt.IdeaDes2):
                                aTargetModel.SetIdeaDes2(value);
                                break;
                            case nameof(EIdeaRpt.PlanID):
                                aTargetModel.SetPlanID(value);
                                break;
                            case nameof(EIdeaRpt.PlanName):
                                aTargetModel.SetPlanName(value);
                                break;
                            case nameof(EIdeaRpt.GroupID):
                                aTargetModel.SetGroupID(value);
                                break;
                            case nameof(EIdeaRpt.GroupName):
                                aTargetModel.SetGroupName(value);
                                break;
                            case nameof(EIdeaRpt.RDate):
                                aTargetModel.SetRDate(value);
                                break;
                            case nameof(EIdeaRpt.RType):
                                aTargetModel.SetRType(value);
                                break;
                            case nameof(EIdeaRpt.RCost):
                                aTargetModel.SetRCost(value);
                                break;
                            case nameof(EIdeaRpt.RImpression):
                                aTargetModel.SetRImpression(value);
                                break;
                            case nameof(EIdeaRpt.RClick):
                                aTargetModel.SetRClick(value);
                                break;
                            case nameof(EIdeaRpt.RCpc):
                                aTargetModel.SetRCpc(value);
                                break;
                            case nameof(EIdeaRpt.RCtr):
                                aTargetModel.SetRCtr(value);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
            }
        }

        #region 获取连接
        /// <summary>
        /// 获取数据库连接
        /// </summary>
        /// <param name="aKey">数据库键值</param>
        private static DbConnection GetConn(DBKey aKey)
        {
            // Every method that takes a DBKey resolves its connection here, through the factory's
            // connection manager.
            return BLLManager.BLLFactory.DBManager.DbCon.GetConn(aKey);
        }
        #endregion

     
        #region 设置新增默认值
        /// <summary>
        /// 新增默认值设置
        /// </summary>
        /// <param name="aKey">数据库名称</param>
        /// <param name="aSource">源数据对象</param>
        public static void SetAddDefault(DBKey aKey, MIdeaRpt aSource)
        {
            // Resets the editable fields to empty strings, zeros and the current local time. ID,
            // PlanID and GroupID are left as they are, and a null source does nothing.
            try
            {
                if (aSource != null)
                {
                    aSource.IdeaID = 0;
                    aSource.IdeaTitle = string.Empty;
                    aSource.IdeaDes1 = string.Empty;
                    aSource.IdeaDes2 = string.Empty;
                    aSource.PlanName = string.Empty;
                    aSource.GroupName = string.Empty;
                    aSource.RDate = DateTime.Now;
                    aSource.RType = 0;
                    aSource.RCost = 0;
                    aSource.RImpression = 0;
                    aSource.RClick = 0;
                    aSource.RCpc = 0;
                    aSource.RCtr = 0;
                }
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
            }
        }
        #endregion

        #region 编辑项目
        /// <summary>
        /// Copies from aValue to aSource only the fields named in aValueColumns; ID has no case, so
        /// it is never copied. Unknown names are skipped. If either model is null, nothing changes.
        /// </summary>
        public static void Edit(MIdeaRpt aSource, MIdeaRpt aValue, params string[] aValueColumns)
        {
            try
            {
                if (aSource != null && aValue!= null)
                {
                    foreach (string columnName in aValueColumns)
                    {
                        switch (columnName)
                        {
                            case nameof(EIdeaRpt.IdeaID):
                                aSource.IdeaID = aValue.IdeaID;
                                break;
                            case nameof(EIdeaRpt.IdeaTitle):
                                aSource.IdeaTitle = aValue.IdeaTitle;
                                break;
                            case nameof(EIdeaRpt.IdeaDes1):
                                aSource.IdeaDes1 = aValue.IdeaDes1;
                                break;
                            case nameof(EIdeaRpt.IdeaDes2):
                                aSource.IdeaDes2 = aValue.IdeaDes2;
                                break;
                            case nameof(EIdeaRpt.PlanID):
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case nameof(EIdeaRpt.PlanName):
                                aSource.PlanName = aValue.PlanName;
                                break;
                            case nameof(EIdeaRpt.GroupID):
                                aSource.GroupID = aValue.GroupID;
                                break;
                            case nameof(EIdeaRpt.GroupName):
                                aSource.GroupName = aValue.GroupName;
                                break;
                            case nameof(EIdeaRpt.RDate):
                                aSource.RDate = aValue.RDate;
                                break;
                            case nameof(EIdeaRpt.RType):
                                aSource.RType = aValue.RType;
                                break;
                            case nameof(EIdeaRpt.RCost):
                                aSource.RCost = aValue.RCost;
                                break;
                            case nameof(EIdeaRpt.RImpression):
                                aSource.RImpression = aValue.RImpression;
                                break;
                            case nameof(EIdeaRpt.RClick):
                                aSource.RClick = aValue.RClick;
                                break;
                            case nameof(EIdeaRpt.RCpc):
                                aSource.RCpc = aValue.RCpc;
                                break;
                            case nameof(EIdeaRpt.RCtr):
                                aSource.RCtr = aValue.RCtr;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
            }
        }
        #endregion

        #region 详情
        public static void UpdateBak(MIdeaRpt aSource)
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
        /// 恢复项目
        /// </summary>
        /// <param name="aSource">要编辑的源数据</param>
        public static void RestoreBak(MIdeaRpt aSource)
        {
            try
            {
               
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
            }
        }
        #endregion

        #region 获取报表中需要的数据
        /// <summary>
        /// 在报表窗体中的加载数据集合
        /// </summary>
        /// <param name="aKey">数据库名称</param>
        /// <param name="aUUIDs">操作平台下发的当前ID集合</param>
        /// <param name="aRecordReportFilter">文件过滤器集合</param>
        /// <param name="aColumns">查询的列集合</param>
        /// <returns>VCreative集合</returns>
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, BaseReportFileFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // Returns the VCreative rows typed as object, in the same order as aUUIDs. An empty
            // list is returned on empty input or on a logged error.
            List<object> vCreativeList = new List<object>();
            try
            {
                //表示操作平台下发的寄存关键字集合为null，则返回空集合
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return vCreativeList;
                }
                //定义线程安全的字典类
                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                //循环操作平台下发的寄存关键字
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    //赋值每条关键字对应的下标索引值
                    dicpost[aUUIDs[i]] = i;
                }
                //用来存储对应的关键字集合
                List<VCreative> vAdGroupManagementList = new List<VCreative>();
                //获取的数据集合报表中需要的值
                vAdGroupManagementList = GetListData(aKey, aRecordReportFilter, aUUIDs, aColumns);
                //进行匹配,将平台下发的原始关键字顺序与实际上出来的值的顺序一致
                if (vAdGroupManagementList != null && vAdGroupManagementList.Count > 0)
                {
                    //根据ID与List集合的下标索引，进行交换合并成一个索引
                    vAdGroupManagementList.Sort((xm, ym) =>
                        {
                            // IDs missing from the map keep index -1 and sort before every known
                            // ID. Example: aUUIDs [30, 10, 20] gives 30→0, 10→1, 20→2, so rows
                            // arriving as 10, 20, 30 are sorted to 30, 10, 20. List.Sort is not
                            // stable, so rows sharing one ID can come out in any relative order.
                            int index = -1;
                            int xmIndex = index;
                            int ymIndex = index;
                            if (dicpost.TryGetValue(xm.ID, out index))
                            {
                                xmIndex = index;
                            }
                            if (dicpost.TryGetValue(ym.ID, out index))
                            {
                                ymIndex = index;
                            }
                            if (xmIndex > ymIndex)
                            {
                                return 1;
                            }
                            else if (xmIndex < ymIndex)
                            {
                                return -1;
                            }

                            else
                            {
                                return 0;
                            }
                        });
                    //遍历匹配后的新集合
                    foreach (VCreative vAdGroupManagement in vAdGroupManagementList)
                    {
                        //添加至vCreativeList集合中
                        vCreativeList.Add(vAdGroupManagement);
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors here go to MyLog instead of BllLog, and the method still returns
                // vCreativeList as collected so far.
                MyLog.Log.Print.Error(ex);
            }
            return vCreativeList;
        }

        #region 获取需要查询的SQL
        /// <summary>
        /// Builds a command that is not executed: no ID list and no groups, with only aIndexColumn
        /// selected under the filter, wheres and sorts. The caller runs it, for example through
        /// GetDataReader(DbCommand, ...). Returns null on failure.
        /// </summary>
        public static DbCommand GridSelectIndexCommand(DBKey aKey, BaseReportFileFilter fileFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, Editor.Domain.SQL.Model.SqlColumn aIndexColumn)
        {
            try
            {
                DbConnection conn = GetConn(aKey);
                DbCommand comm = DBOperate.GetSelectSingleCommand(conn, fileFilter, null, aWheres, aSorts, null, aIndexColumn);
               
                return comm;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }
        #endregion
      
        #region 获取大数据集合
        /// <summary>
        /// 获取关键字的数据集合
        /// </summary>
        /// <param name="aKey">数据库名称</param>
        /// <param name="aWheres">查询条件集合</param>
        /// <param name="aSorts">查询排序集合</param>
        /// <param name="aGroups">查询分组集合</param>
        /// <param name="aColumns">查询的列集合</param>
        /// <returns>MIdeaRpt集合</returns>
        public static List<MIdeaRpt> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Returns an empty list when no rows match but null on exception, so callers must
            // check for both.
            try
            {
                List<MIdeaRpt> iRPList = new List<MIdeaRpt>();

                DbConnection conn = GetConn(aKey);
                DbCommand comm = DBOperate.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);

                using (DbDataReader aReader = DBOperate.ExecuteReader(comm))
                {
                    if (aReader != null)
                    {
                        while (aReader.Read())
                        {
                            MIdeaRpt value = new MIdeaRpt();
                            ReaderToModel(aReader, value, aColumns);
                            iRPList.Add(value);
                        }
                    }
                }
                return iRPList;
            }
            catch (Exception ex)
            {
                Bll.Log.BllLog.Bll.Print.Error(ex);
                return null;
            }
        }
        #endregion

        #region 获取所有报表中的数据
        /// <summary>
        /// 获取所有报表中的数据
        /// </summary>
        /// <param name="aKey">数据库名称</param>
        /// <param name="fileFilter">文件过滤器</param>
        /// <param name="IDs">需要查询的ID集合</param>
        /// <param name="aWheres">需要查询的条件</param>
        /// <param name="aSorts">需要查询的排序</param>
        /// <param name="aGroups">需要查询的组</param>
        /// <param name="aColumns">需要查询的列集合</param>
        /// <returns>VCreative集合</returns>
        public static List<VCreative> GetListAll(DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs
            , List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Reads each row with ReaderToModel in all-columns mode, whatever aColumns asked for.
            // The command built from fileFilter and IDs must therefore return all sixteen columns,
            // or the first row throws and the method returns null.
            try
            {
                List<VCreative> vAPList = new List<VCreative>();

                DbConnection conn = GetConn(aKey);
                DbCommand comm = DBOperate.GetSelectSingleCommand(conn, fileFilter, IDs, aWheres, aSorts, aGroups, aColumns);

                using (DbDataReader aReader = DBOperate.ExecuteReader(comm))
                {
                    if (aReader != null)
                    {
                        while (aReader.Read())
                        {
                            VCreative value = new VCreative();
                            MIdeaRpt iReport = new MIdeaRpt();
                            ReaderToModel(aReader, iReport, null);

                            value.CopyNew(iReport);
                            // fileFilter is dereferenced for every row, so a null filter throws on
                            // the first row and the method returns null.
                            value.VAccountName = fileFilter.AccountName;
                            // The range text joins the filter's start and end dates with "至";
                            // ToShortDateString uses the current culture's short date pattern.
                            value.VDateRange = fileFilter.StartDate.ToShortDateString() + "至" + fileFilter.EndDate.ToShortDateString();
                            vAPList.Add(value);
                        }
                    }
                }
                return vAPList;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }
        #endregion

        #region 获取报表集合数据
        /// <summary>
        /// 获取报表集合数据
        /// </summary>
        /// <param name="aKey">数据库名称</param>
        /// <param name="fileFilter">文件过滤器</param>
        /// <param name="IDs">需要查询的Id集合</param>
        /// <param name="aColumns">需要查询的列集合</param>
        public static List<VCreative> GetListData(DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs, params SqlColumn[] aColumns)
        {
            // The empty-ID check runs before fileFilter is read, so empty IDs return an empty list
            // even when the filter is null. Otherwise IsSingleDay chooses between GetListSingle
            // and GetListAll, and both are passed no wheres, sorts or groups.
            try
            {
                if (IDs == null || IDs.Count == 0)
                {
                    return new List<VCreative>();
                }
                if (fileFilter.IsSingleDay)
                {
                    return GetListSingle(aKey, fileFilter, IDs, null, null, null, aColumns);
                }
                return GetListAll(aKey, fileFilter, IDs, null, null, null, aColumns);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }
        #endregion

        #region 加载报表中需要的数据
        /// <summary>
        /// 加载报表中需要的数据
        /// </summary>
        /// <param name="aKey">数据库名称</param>
        /// <param name="fileFilter">文件过滤器</param>
        /// <param name="IDs">需要查询的ID集合</param>
        /// <param name="aWheres">查询条件</param>
        /// <param name="aSorts">查询排序</param>
        /// <param name="aGroups">查询组</param>
        /// <param name="aColumns">查询列</param>
        /// <returns>Creative集合</returns>
        public static List<VCreative> GetListSingle(DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs
            , List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Same query path as GetListAll, but after ReaderToModel it reads the five metric
            // columns again and assigns them directly to the model's properties. A DBNull value
            // skips the assignment and keeps what ReaderToModel set. The date text is taken per
            // row instead of from the filter range.
            try
            {
                List<VCreative> vAPList = new List<VCreative>();

                DbConnection conn = GetConn(aKey);
                DbCommand comm = DBOperate.GetSelectSingleCommand(conn, fileFilter, IDs, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader aReader = DBOperate.ExecuteReader(comm))
                {
                    if (aReader != null)
                    {
                        while (aReader.Read())
                        {
                            VCreative value = new VCreative();
                            MIdeaRpt iReport = new MIdeaRpt();
                            ReaderToModel(aReader, iReport, null);
                            object objValue = null;
                            objValue = aReader[EIdeaRpt.RCtr.ToString()];
                            if (objValue != DBNull.Value)
                            {
                                // Unboxing with (long) works only when the reader returns an
                                // Int64. Any other numeric type throws InvalidCastException, and
                                // the whole call returns null. RImpression and RClick below use
                                // the same cast.
                                iReport.RCtr = (long)objValue;
                            }

                            objValue = aReader[EIdeaRpt.RImpression.ToString()];
                            if (objValue != DBNull.Value)
                            {
                                iReport.RImpression = (long)objValue;
                            }

                            objValue = aReader[EIdeaRpt.RClick.ToString()];
                            if (objValue != DBNull.Value)
                            {
                                iReport.RClick = (long)objValue;
                            }
                            objValue = aReader[EIdeaRpt.RCpc.ToString()];
                            if (objValue != DBNull.Value)
                            {
                                iReport.RCpc =MyConvert.ToDouble( objValue);
                            }
                            objValue = aReader[EIdeaRpt.RCost.ToString()];
                            if (objValue != DBNull.Value)
                            {
                                iReport.RCost = MyConvert.ToDouble(objValue);
                            }
                            value.CopyNew(iReport);
                            value.VAccountName = fileFilter.AccountName;
                            // Compares the copied RDate with what MyConvert.ToDateTime returns for
                            // this literal. When they are equal the row shows today's date;
                            // otherwise it shows its own RDate, using the current culture's short
                            // date pattern.
                            if (value.RDate.Equals(Pro.Common.MyConvert.ToDateTime("0000/00/00","")))
                            {
                                value.VDateRange =DateTime.Now.ToShortDateString();
                            }
                            else
                            {
                                value.VDateRange =iReport.RDate.ToShortDateString();
                            }
                            vAPList.Add(value);
                        }
                    }
                }
                return vAPList;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }
        #endregion
        #endregion
    }
}
