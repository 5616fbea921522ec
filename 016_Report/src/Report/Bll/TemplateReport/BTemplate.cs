/*
 * Reads and writes rows of the template report table through one static data-access object,
 * mapping reader rows into MTemplate models and, for grid views, into VTemplate view models. Write
 * methods build one command per call. For lists they rebind its parameters for each model and sum
 * the affected-row counts. Read methods build a select from caller-supplied where, sort, group and
 * column lists, then map the rows themselves, hand the open reader to a callback, or return the
 * command for the caller to run. Every public method catches its own exceptions and logs them. It
 * then returns -1, null or an empty result, or simply returns, instead of rethrowing.
 */
using Pro.Common;
using Report.Bll.Log;
using Report.DataInterface.ReportDB.Basic;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Model.Log;
using Report.Model.ReportDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;


namespace Report.Bll.TemplateReport
{


    /// <summary>
    /// 
    /// 模板报告主数据库的监控报告逻辑层bll，在线离线，远程本地共用的数据库同一份主数据，是公用的.
    /// 原则上，DAL,BLL层自动生成的代码不能修改，BLL、DAL 的扩展层可以根据需要进行修改。
    /// --------------- 
    /// Bll 的星座：
    ///     描述：Bll 与 Dal 的异同：Dal数据层没有数据缓存，只有BLL层才有数据缓存，因此BLL的代码略多
    /// 
    ///    Dal 数据库数据层，被BLL 数据缓存层使用，killer: 数据库专家
    ///    Bll 数据缓存层，包含dal , killer: 说明专家 , 对应的接口也是如此，器件，指标，选型，接受传入参数，返回结果
    ///    Business :业务逻辑层，killer: 业务逻辑型专家, 处理类，数据组装，数据再处理，数据分析处理，三次数据 包含虚拟数据（VModel）
    ///  
    /// 针对 业务逻辑层的单独功能，建立对应的类 无论传入还是传出 都是MODEL对象
    /// 
    /// </summary>
    public class BTemplate
    {

        #region   私有方法区

        /// <summary>
        /// Shared by every method of the class and taken from the factory once, when the type is
        /// first used, so all calls go through the same data-access instance.
        /// </summary>
        private static ITemplate dal = BLLManager.BLLFactory.Template;

        /// <summary>
        /// 获取连接
        /// </summary>
        static private DbConnection GetConn(Editor.Domain.Common.DBKey aKey)
        {
            {
                // Each call asks the connection manager for the connection mapped to aKey, and
                // nothing in this class closes or disposes it, so that manager owns its lifetime.
                return BLLManager.BLLFactory.DBManager.DbCon.GetConn(aKey);          
            }

        }

        #endregion

        #region 针对一个表的增删改类

        /// <summary>
        /// 增加数据 插入
        /// </summary>
        static public int Insert(Editor.Domain.Common.DBKey aKey, List<MTemplate> aList)
        {
            try
            {
                // Running total of affected-row counts. An empty list leaves it at 0, and any
                // exception replaces the whole result with -1, so the caller cannot tell how many
                // rows were written before the failure.
                int resVal = 0;

                DbConnection _Conn = GetConn(aKey);
                // One insert command is built per call and reused. SetParameter overwrites its
                // parameter values for each model before it runs, so N models mean N executions of
                // the same statement.
                DbCommand _Comm = dal.GetInsertCommand(_Conn);

                foreach (var one in aList)
                {
                    //赋值
                    dal.SetParameter(_Comm, one);

                    var temVal = dal.ExecuteNonQuery(_Comm);
                    resVal += temVal;

                }
                return resVal;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                // -1 is the failure marker, kept apart from 0, which means an empty list or no
                // affected rows.
                return -1;
            }
        }

        /// <summary>
        /// 增加数据 replace
        /// </summary>
        static public int Replace(Editor.Domain.Common.DBKey aKey, List<MTemplate> aList)
        {
            try
            {
                int resVal = 0;

                DbConnection _Conn = GetConn(aKey);
                // Same loop as Insert but over the replace command, so each model is written
                // through that statement instead of a plain insert, with counts summed the same
                // way.
                DbCommand _Comm = dal.GetReplaceCommand(_Conn);

                foreach (var one in aList)
                {
                    //赋值
                    dal.SetParameter(_Comm, one);

                    var temVal = dal.ExecuteNonQuery(_Comm);
                    resVal += temVal;

                }
                return resVal;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 按照条件 删除
        /// </summary>
        static public int Delete(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres)
        {
            try
            {
                DbConnection _Conn = GetConn(aKey);
                // A single statement built from aWheres covers every matching row in one
                // execution. The result is the affected-row count from the data layer, or -1 after
                // a logged exception.
                DbCommand _Comm = dal.GetDeleteCommand(_Conn, aWheres);
                return dal.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 按照条件 修改多个 
        /// </summary>
        static public int Update(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres, List<MTemplate> aValueList, params string[] aValueColumns)
        {
            try
            {
                int resVal = 0;

             

                DbConnection _Conn = GetConn(aKey);
                // aValueColumns names the SET columns when the command is built and also selects
                // which model values SetParameter binds below, so one list drives both steps. Each
                // model in aValueList then runs the same statement once.
                DbCommand _Comm = dal.GetUpdateCommand(_Conn, aWheres, aValueColumns);

                foreach (var one in aValueList)
                {
                    //赋值
                    dal.SetParameter(_Comm, one, aValueColumns);

                    var temVal = dal.ExecuteNonQuery(_Comm);
                    resVal += temVal;
                }
               
                return resVal;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }

        }

        /// <summary>
        /// 按照条件 修改多个 
        /// </summary>
        static public int Update(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                DbConnection _Conn = GetConn(aKey);
                // Single-column form: the command sets only aValueColumn, and the value is bound
                // under that column name before the one execution, so every row matching aWheres
                // gets the same value.
                DbCommand _Comm = dal.GetUpdateCommand(_Conn, aWheres, aValueColumn);


                dal.SetParameter(_Comm, aValueColumn, aValue);


               return dal.ExecuteNonQuery(_Comm);        

          
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }

        }

        #endregion

        #region 针对一个表的 通用查询类 Select

   

        /// <summary>
        /// Finds one row by FTemIdeaID and FRDate on a connection the caller supplies and maps only
        /// the requested columns, or all of them when none are given. It returns null both when no
        /// row matches and after a logged exception, so null means not found or failed.
        /// </summary>
        static public MTemplate GetByIndex(DbConnection aConn, long aIdeaID, DateTime aRDate, short aRType, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> wheres = new List<SqlWhere>();

                //ID 是唯一的

                  
            
                    var tmpWhere1 = dal.GetWhereEqual(ESqlConnectionSign.And, "FTemIdeaID", aIdeaID);
                    wheres.Add(tmpWhere1);
               

                var tmpWhere3 = dal.GetWhereEqual(ESqlConnectionSign.And, "FRDate", aRDate);
                wheres.Add(tmpWhere3);


              

                List<MTemplate> resVal = null;
                resVal = new List<MTemplate>();
                // No sort or group is passed, so when several rows match, which one the reader
                // yields first depends on the database.
                DbCommand _Comm = dal.GetSelectCommand(aConn, wheres, null, null, aColumns);
                using (DbDataReader _Reader = dal.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            MTemplate one = new MTemplate();
                            //生成
                            ReaderToModel(_Reader, one, aColumns);
                            resVal.Add(one);
                            // Only the first row is kept, and any further rows for the same idea
                            // and date are left unread.
                            break;
                        }
                    }
                }

                if (resVal.Count == 0)
                    return null;

                return resVal[0];
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 一个数 
        /// </summary>
        static public object GetScalar(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {

                DbConnection _Conn = GetConn(aKey);
                DbCommand _Comm = dal.GetSelectCommand(_Conn, aWheres, aSorts, aGroups, aColumns);

                // Returns whatever the data layer's scalar execution yields for the built select.
                // A logged exception also yields null.
                return dal.ExecuteScalar(_Comm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }

        }



        /// <summary>
        /// 根据查询条件，查询结果，遍历操作
        /// </summary>
        static public void GetDataReader(Editor.Domain.Common.DBKey aKey,
                            List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups,
                            IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbConnection _Conn = GetConn(aKey);
                DbCommand _Comm = dal.GetSelectCommand(_Conn, aWheres, aSorts, aGroups, aColumns);
                // The callback gets the reader before any row is read and must do all its reading
                // inside Invoke, because the using block disposes the reader as soon as Invoke
                // returns. A null reader skips the callback, and exceptions thrown by the callback
                // are caught and logged here like query errors.
                using (DbDataReader _Reader = dal.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        aCallback.Invoke(_Reader);
                    }
                }

            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }

        }

        /// <summary>
        /// 
        /// 使用外部驱动进行 数据遍历 请增加_Comm 带_Comm的 接口函数大多数是特殊的处理方式
        /// 事务里面的数据遍历
        /// </summary>
        static public void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // Runs a command the caller built, such as the one from GridSelectIndexCommand,
                // under the same contract: read inside Invoke, the reader is disposed afterwards,
                // and errors are logged and not rethrown.
                using (DbDataReader _Reader = dal.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        aCallback.Invoke(_Reader);
                    }
                }

            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }

        }


        /// <summary>
        /// 从读取器到模型
        /// </summary>
        static public void ReaderToModel(DbDataReader aReader, MTemplate aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                // A null target is ignored before any column is read.
                if (aTargetModel == null)
                    return;
                //全列
                if (aColumns == null || aColumns.Length == 0)
                {
            
                    // With no column list, all fourteen columns are read by name, so the result
                    // set must contain them all. The first missing column throws, is logged below,
                    // and leaves the model only partly filled.
                    aTargetModel.SetID(aReader["IID"]);
                    aTargetModel.SetTemplateID(aReader["FTemplateID"]);
                    aTargetModel.SetTemIdeaID(aReader["FTemIdeaID"]);
                    aTargetModel.SetTemIdeaDes(aReader["FTemIdeaDes"]);
                    aTargetModel.SetPlanID(aReader["FPlanID"]);
                    aTargetModel.SetPlanName(aReader["FPlanName"]);
                    aTargetModel.SetGroupID(aReader["FGroupID"]);
                    aTargetModel.SetGroupName(aReader["FGroupName"]);
                 
                    aTargetModel.SetRDate(aReader["FRDate"]);
                    aTargetModel.SetRCost(aReader["FRCost"]);
                    aTargetModel.SetRImpression(aReader["FRImpression"]);
                    aTargetModel.SetRClick(aReader["FRClick"]);
                    aTargetModel.SetRCpc(aReader["FRCpc"]);
                    aTargetModel.SetRCtr(aReader["FRCtr"]);

                }
                else
                {
                  
                    foreach (SqlColumn col in aColumns)
                    {
                        object objTemp = null;

                        // The value is fetched before the switch, so a requested name absent from
                        // the result set throws even if the switch would ignore it, and the
                        // columns after it in aColumns are not applied.
                        objTemp = aReader[col.ColumnName];

                        // Names must match exactly, case included. A name with no case here is
                        // read from the reader but then dropped by the default branch.
                        switch (col.ColumnName)
                        {

                            case "IID":
                                aTargetModel.SetID(objTemp);
                                break;

                            case "FTemplateID":
                                aTargetModel.SetTemplateID(objTemp);
                                break;

                            case "FTemIdeaID":
                                aTargetModel.SetTemIdeaID(objTemp);
                                break;

                            case "FTemIdeaDes":
                                aTargetModel.SetTemIdeaDes(objTemp);
                                break;

                            case "FPlanID":
                                aTargetModel.SetPlanID(objTemp);
                                break;

                            case "FPlanName":
                                aTargetModel.SetPlanName(objTemp);
                                break;

                            case "FGroupID":
                                aTargetModel.SetGroupID(objTemp);
                                break;

                            case "FGroupName":
                                aTargetModel.SetGroupName(objTemp);
                                break;

                            case "FRDate":
                                aTargetModel.SetRDate(objTemp);
                                break;

                            case "FRCost":
                                aTargetModel.SetRCost(objTemp);
                                break;

                            case "FRImpression":
                                aTargetModel.SetRImpression(objTemp);
                                break;

                            case "FRClick":
                                aTargetModel.SetRClick(objTemp);
                                break;

                            case "FRCpc":
                                aTargetModel.SetRCpc(objTemp);
                                break;

                            case "FRCtr":
                                aTargetModel.SetRCtr(objTemp);
                                break;
                            default:
                          
                                break;
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are swallowed here, so callers such as GetList still add the partly
                // filled model to their results.
                BllLog.Bll.Print.Error(ex);
            }

        }


        #endregion



        #region BLL 变体接口与函数，一般情况需要扩展

        /// <summary>
        /// SetAddDefault
        /// </summary>
        static public void SetAddDefault(Editor.Domain.Common.DBKey aKey, MTemplate aSource)
        {
            try
            {
                if (aSource != null)
                {
					// Resets the descriptive text and the metric counters of a new record and
					// stamps RDate with the local current time. ID, TemplateID, PlanID and GroupID
					// keep the values they had.
					aSource.TemIdeaID  = 0;
					aSource.TemIdeaDes  = string.Empty;
					aSource.PlanName  = string.Empty;
					aSource.GroupName  = string.Empty;
					aSource.RDate  = DateTime.Now;
					aSource.RCost  = 0;
					aSource.RImpression  = 0;
					aSource.RClick  = 0;
					aSource.RCpc  = 0;
					aSource.RCtr  = 0;
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }



        /// <summary>
        /// Edit 复制
        /// </summary>
        public static void Edit(MTemplate aSource, MTemplate aValue, params string[] aValueColumns)
        {

            try
            {
                // Nothing is copied when either model is null. A null aValueColumns throws in the
                // loop and is only logged.
                if (aSource != null && aValue != null)
                {
                    foreach (string aValueColumn in aValueColumns)
                    {

                        // Fields are chosen by database column name, not property name. For
                        // example, "FRCost" and "FRClick" copy just RCost and RClick. IID has no
                        // case, so the ID is never overwritten, and unknown names are skipped.
                        switch (aValueColumn)
                        {
                            case "FTemplateID":
                                aSource.TemplateID = aValue.TemplateID;
                                break;

                            case "FTemIdeaID":
                                aSource.TemIdeaID = aValue.TemIdeaID;
                                break;

                            case "FTemIdeaDes":
                                aSource.TemIdeaDes = aValue.TemIdeaDes;
                                break;

                            case "FPlanID":
                                aSource.PlanID = aValue.PlanID;
                                break;

                            case "FPlanName":
                                aSource.PlanName = aValue.PlanName;
                                break;

                            case "FGroupID":
                                aSource.GroupID = aValue.GroupID;
                                break;

                            case "FGroupName":
                                aSource.GroupName = aValue.GroupName;
                                break;

                            case "FRDate":
                                aSource.RDate = aValue.RDate;
                                break;

                            case "FRCost":
                                aSource.RCost = aValue.RCost;
                                break;

                            case "FRImpression":
                                aSource.RImpression = aValue.RImpression;
                                break;

                            case "FRClick":
                                aSource.RClick = aValue.RClick;
                                break;

                            case "FRCpc":
                                aSource.RCpc = aValue.RCpc;
                                break;

                            case "FRCtr":
                                aSource.RCtr = aValue.RCtr;
                                break;

                            default:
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
        /// 更新备用
        /// </summary>
        public static void UpdateBak(MTemplate aSource)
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
        /// 还原备用
        /// </summary>
        public static void RestoreBak(MTemplate aSource)
        {

            try
            {

            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }


        #endregion

        #region 增加针对模板主机数据库的快速查询函数

        /// <summary>
        /// 查询GRID的数据，按照传入的ID顺序排序
        /// </summary>
        static public List<object> GridLoadData(Editor.Domain.Common.DBKey aKey, List<long> aUUIDs, BaseReportFileFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // The list is created before the try, so missing IDs, no matching rows and a logged
            // exception all return an empty list, never null.
            List<object> dataSet = new List<object>();
            try
            {
                PostOrderComparer comparer = new PostOrderComparer();
                if (aUUIDs == null || aUUIDs.Count == 0)
                    return dataSet;

                comparer.dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    // Maps each ID to its position in aUUIDs, and a duplicated ID keeps its last
                    // position. Example: IDs [30, 10, 20] give 30→0, 10→1 and 20→2.
                    comparer.dicpost[aUUIDs[i]] = i;
                }

                // The same ID list both restricts the query and, through the comparer, orders its
                // results.
                List<VTemplate> list = GetListData(aKey, aRecordReportFilter, aUUIDs, aColumns);

                if (list != null && list.Count > 0)
                {
                    // Sorting by those positions restores the caller's order whatever order the
                    // database used, so the rows for 30, 10 and 20 come back in that sequence. A
                    // row whose ID is not in the map ranks as -1 and sorts ahead of the rest.
                    // List.Sort is not stable, so rows sharing a position can come out in any
                    // order.
                    list.Sort(comparer.Compare);

                    foreach (var model in list)
                    {
                        dataSet.Add(model);
                    }
                }



            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
            return dataSet;
        }

        /// <summary>
        /// 查询GRID的数据的索引列表，（ID，ID）
        /// </summary>
        static public DbCommand GridSelectIndexCommand(Editor.Domain.Common.DBKey aKey, BaseReportFileFilter fileFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                DbConnection _Conn = GetConn(aKey);
                // Builds the command but does not run it. It passes fileFilter, aWheres, aSorts
                // and the single index column, with null for the ID list and the groups. The
                // caller executes it, for example through the DbCommand overload of GetDataReader.
                return dal.GetSelectSingleCommand(_Conn, fileFilter, null, aWheres, aSorts, null, aIndexColumn);
                

            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }





        /// <summary>
        /// 查询GRID的数据的详情
        /// </summary>
        static public List<MTemplate> GetList(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {

                // An empty list means no rows matched, while null means an exception was logged,
                // so callers need to check both.
                List<MTemplate> resVal = new List<MTemplate>();
                DbConnection _Conn = GetConn(aKey);
                DbCommand _Comm = dal.GetSelectCommand(_Conn, aWheres, aSorts,aGroups, aColumns);
                using (DbDataReader _Reader = dal.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            // Each row becomes a fresh model holding only the columns named in
                            // aColumns, or all fourteen when none are given.
                            MTemplate one = new MTemplate();
                            //生成
                            ReaderToModel(_Reader, one, aColumns);
                            resVal.Add(one);
                        }
                    }
                }
                return resVal;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }




        /// <summary>
        /// 
        /// 针对 特殊的查询存储到VModel里面外加的查询方案
        /// 
        ///  跟 fileFilter 对应 满足 方案1 方案2 方案3
        ///  方案1 是 当天实时查询 方案2是 历史某一个单独日期
        /// </summary>
        static public List<VTemplate> GetListAll(Editor.Domain.Common.DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {

                List<VTemplate> resVal = new List<VTemplate>();

                


                DbConnection _Conn = GetConn(aKey);
                // aColumns and the other arguments only shape the SQL. Each row is then mapped
                // with the full column set, so the select must still return all fourteen columns,
                // or ReaderToModel logs an error and the model stays partly filled.
                DbCommand _Comm = dal.GetSelectSingleCommand(_Conn, fileFilter, IDs, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader _Reader = dal.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            VTemplate one = new VTemplate();
                            MTemplate baseOne = new MTemplate();

                            //生成
                            ReaderToModel(_Reader, baseOne, null);
                     

                       

                            // The base model is copied into the view model, which then takes its
                            // account name from the filter, the same for every row.
                            one.CopyNew(baseOne);

                            one.VAccountName = fileFilter.AccountName;
              
                      

                          

                            // Every row gets the same label built from the filter's start and end
                            // dates in the current culture's short date format, joined by " 至 ".
                            one.VDateRange = fileFilter.StartDate.ToShortDateString() + " 至 " +fileFilter.EndDate.ToShortDateString();

                            resVal.Add(one);
                        }
                    }
                }



                return resVal;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }

     
        }

        /// <summary>
        /// 
        /// 按单日或日期范围查询数据
        /// </summary>
        static public List<VTemplate> GetListData(Editor.Domain.Common.DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs, params SqlColumn[] aColumns)
        {
            try
            {
                // A null or empty ID list returns an empty list without touching the database.
                if (IDs == null || IDs.Count == 0)
                    return new List<VTemplate>();

                // IsSingleDay chooses the per-day query, which labels each row with its own date.
                // Otherwise GetListAll labels every row with the filter's whole range. A null
                // fileFilter throws here and the method returns null.
                if (fileFilter.IsSingleDay)
                    return GetListSingle(aKey, fileFilter, IDs, null, null, null, aColumns);

                return GetListAll(aKey, fileFilter, IDs, null, null, null, aColumns);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// 
        /// 针对 特殊的查询存储到VModel里面外加的查询方案
        /// 
        ///  跟 fileFilter 对应 满足 方案1 方案2 方案3
        ///  方案1 是 当天实时查询 方案2是 历史某一个单独日期
        /// </summary>
        static public List<VTemplate> GetListSingle(Editor.Domain.Common.DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {

                List<VTemplate> resVal = new List<VTemplate>();




                DbConnection _Conn = GetConn(aKey);
                DbCommand _Comm = dal.GetSelectSingleCommand(_Conn, fileFilter, IDs, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader _Reader = dal.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            VTemplate one = new VTemplate();
                            MTemplate baseOne = new MTemplate();

                            //生成
                            ReaderToModel(_Reader, baseOne, null);


                            // After the full mapping, five metric columns are read again directly,
                            // and a DBNull value leaves whatever ReaderToModel set. The casts to
                            // long are unboxing conversions, so FRCtr, FRImpression and FRClick
                            // must come back as 64-bit integers. Any other type throws, is logged
                            // below, and the whole call returns null.
                            object objTemp = null;

                            objTemp = _Reader["FRCtr"];
                            if (objTemp != System.DBNull.Value)
                            {
                                baseOne.RCtr = (long)objTemp;
                            }


                            objTemp = _Reader["FRImpression"];
                            if (objTemp != System.DBNull.Value)
                            {
                                baseOne.RImpression = (long)objTemp;
                            }



                            objTemp = _Reader["FRClick"];
                            if (objTemp != System.DBNull.Value)
                            {
                                baseOne.RClick = (long)objTemp;
                            }
                            objTemp = _Reader["FRCpc"];
                            if (objTemp != System.DBNull.Value)
                            {
                                baseOne.RCpc = objTemp.ToDouble();
                            }


                            objTemp = _Reader["FRCost"];
                            if (objTemp != System.DBNull.Value)
                            {
                                baseOne.RCost = objTemp.ToDouble();
                            }
                            one.CopyNew(baseOne);
                            one.VAccountName = fileFilter.AccountName;
                            // The label comes from the row's own RDate. When its short-date text
                            // equals the fixed string compared here, today's date is shown
                            // instead. The test compares formatted text, so it depends on the
                            // current culture's short date format.
                            if(baseOne.RDate.ToShortDateString().Equals("1970/1/1"))
                                {
                                    one.VDateRange = DateTime.Now.ToShortDateString();
                                
                                }
                            else
                                {
                                    one.VDateRange = baseOne.RDate.ToShortDateString() ;
                                }

                            resVal.Add(one);
                        }
                    }
                }



                return resVal;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }

      
        }
        #endregion

        /// <summary>
        /// 按照传入ID的顺序排序
        /// </summary>
        private sealed class PostOrderComparer
        {
            /// <summary>
            /// Position of each ID in the caller's list. It must be assigned before any sort runs,
            /// which GridLoadData does once it knows the list is not empty.
            /// </summary>
            public ConcurrentDictionary<long, int> dicpost;

            /// <summary>
            /// Compares two view models by the positions of their IDs and returns -1, 0 or 1, so it
            /// can be passed to List.Sort as a Comparison delegate. IDs missing from the map take
            /// position -1. Example: with 30→0 and 20→2, comparing 20 to 30 sees 2 &gt; 0 and
            /// returns 1, so 30 sorts first.
            /// </summary>
            internal int Compare(VTemplate xm, VTemplate ym)
            {
                int post = -1;
                int xPost = post;
                int yPost = post;

                if (dicpost.TryGetValue(xm.ID, out post))
                    xPost = post;

                if (dicpost.TryGetValue(ym.ID, out post))
                    yPost = post;

                if (xPost > yPost)
                    return 1;

                if (xPost < yPost)
                    return -1;

                return 0;
            }
        }
    }
}
