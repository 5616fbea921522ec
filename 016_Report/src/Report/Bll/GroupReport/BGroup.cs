/*
 * Static data-access helpers for group report rows, built as MGroup models and as VGroup view
 * items. Every database call goes through the shared IGroup instance set in the static
 * constructor. Write methods get a connection from a DBKey, have the builder create one command,
 * then bind each model's values to it and run it, adding up the affected-row counts. Read methods
 * build a select command, walk the reader and copy columns onto models through ReaderToModel.
 * GridLoadData fetches rows for a list of IDs through GetListData, which chooses the single-day or
 * range query from the filter, then sorts them back into the caller's ID order. Every public
 * method catches and logs exceptions and returns -1, null or an empty or partly filled result
 * instead of throwing.
 */
using System;
using Report.Model.ReportDB.TableColumn;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Data.Common;
using Report.Bll.BLLManager;
using Report.DataInterface.ReportDB.Basic;
using Report.Bll.Log;
using Report.Model.Log;
using Editor.Domain.SQL.Model;
using Report.Model.ReportDB;
using Editor.Domain.SQL.Enum;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.DataInterface.Basic;
using Pro.Common;
using Report.Model.Config;

namespace Report.Bll.GroupReport
{
    public class BGroup
    {
        /// <summary>
        /// Command builder and executor shared by every method below; all SQL building, parameter
        /// binding and execution is done through it.
        /// </summary>
        private static IGroup _BllSQL = null;
      
        [MethodImpl(MethodImplOptions.NoInlining)]
        static BGroup()
        {
            // A static constructor runs before the first use of any static member, so this field
            // is assigned before any method below reads it.
            _BllSQL = Report.Bll.BLLManager.BLLFactory.Group;
        }

        /// <summary>
        /// 获取连接
        /// </summary>
        /// <param name="aKey"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DbConnection GetConn(DBKey aKey)
        {
            // Connection lookup is left to the DB manager; nothing here opens, closes or disposes
            // the connection.
            return BLLFactory.DBManager.DbCon.GetConn(aKey);
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="aList">插入的数据集</param>
        /// <returns>插件成功的记录数，出错时 返回-1</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DBKey aKey, List<MGroup> aList)
        {
            try
            {
                int nRetCount = 0;
                // A single connection and insert command serve the whole list: the command is
                // built once and only its parameter values change on each pass.
                DbConnection dbConn = GetConn(aKey);
                DbCommand comm = _BllSQL.GetInsertCommand(dbConn);
                // An empty list runs no statement and returns 0.
                foreach (MGroup aSource in aList)
                {
                    // Binding overwrites the previous row's values on the reused command before
                    // each execution.
                    _BllSQL.SetParameter(comm, aSource);
                    int nRet = _BllSQL.ExecuteNonQuery(comm);
                    // Affected counts are added up, e.g. three rows that each insert 1 record
                    // return 3.
                    nRetCount += nRet;
                }

                return nRetCount;
            }
            catch (Exception ex)
            {
                // If one row throws after earlier rows have run, those earlier executions stay
                // done, yet the caller only receives -1.
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 插入数据或替换数据
        /// </summary>
        /// <param name="aList">The a list.</param>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DBKey aKey, List<MGroup> aList)
        {
            try
            {
                int nRetCount = 0;
                DbConnection dbConn = GetConn(aKey);
                // Same reuse pattern as Insert, but with the replace command, so each row is
                // inserted or replaces an existing one.
                DbCommand comm = _BllSQL.GetReplaceCommand(dbConn);
                foreach (MGroup aSource in aList)
                {
                    _BllSQL.SetParameter(comm, aSource);
                    int nRet = _BllSQL.ExecuteNonQuery(comm);
                    // The result adds up whatever count the replace command reports for each row.
                    nRetCount += nRet;
                }

                return nRetCount;
            }
            catch (Exception ex)
            {
                // As in Insert, an exception partway through the list returns -1 even though
                // earlier rows have already been written.
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 删除一条或多条数据
        /// </summary>
        /// <param name="aWheres">查询数据的条件集.</param>
        /// <returns>删除的记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DBKey aKey, List<SqlWhere> aWheres)
        {
            try
            {
                DbConnection dbConn = GetConn(aKey);
                // The conditions are built into the delete command, so one execution covers every
                // matching row.
                DbCommand comm = _BllSQL.GetDeleteCommand(dbConn, aWheres);
                
                // The count of deleted records comes straight from the single execution.
                return _BllSQL.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }
        
        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="aValueList">修改的数据集</param>
        /// <returns>修改的记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, List<MGroup> aValueList, params string[] aValueColumns)
        {
            try
            {
                int nRetCount = 0;
                DbConnection dbConn = GetConn(aKey);
                // Only the listed columns are placed in the SET part, and the same WHERE
                // conditions apply to every value row.
                DbCommand comm = _BllSQL.GetUpdateCommand(dbConn, aWheres, aValueColumns);
                foreach (MGroup aValue in aValueList)
                {
                    // The column list is passed again so that only those columns' values are bound
                    // from each model.
                    _BllSQL.SetParameter(comm, aValue, aValueColumns);
                    int nRet = _BllSQL.ExecuteNonQuery(comm);
                    // Each value row runs against the same conditions, so the total can count one
                    // record more than once when several rows update it.
                    nRetCount += nRet;
                }
                return nRetCount;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="aWheres">查询数据的条件集.</param>
        /// <param name="aValue">修改的数据</param>
        /// <param name="aValueColumn">修改的列名</param>
        /// <returns>修改的记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                DbConnection dbConn = GetConn(aKey);
                // A single column is wrapped in an array so the same update-command builder can be
                // used.
                DbCommand comm = _BllSQL.GetUpdateCommand(dbConn, aWheres, new string[] { aValueColumn });

                // This overload binds one raw value under the column name instead of reading it
                // from a model.
                _BllSQL.SetParameter(comm, aValueColumn, aValue);
                
                return _BllSQL.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 根据索引查询数据
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aGroupID"></param>
        /// <param name="aRDate"></param>
        /// <param name="aRType"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MGroup GetByIndex(DbConnection aConn, long aGroupID, DateTime aRDate, short aRType, params SqlColumn[] aColumns)
        {
            try
            {
                // Three equality conditions joined with And: group ID, report date and report type
                // together pick a row.
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere wrUUID = _BllSQL.GetWhereEqual(ESqlConnectionSign.And, EGroup.GroupID, aGroupID);
                wheres.Add(wrUUID);

                wrUUID = _BllSQL.GetWhereEqual(ESqlConnectionSign.And, EGroup.RDate, aRDate);
                wheres.Add(wrUUID);

                wrUUID = _BllSQL.GetWhereEqual(ESqlConnectionSign.And, EGroup.RType, aRType);
                wheres.Add(wrUUID);


                List<MGroup> models = new List<MGroup>();
                // The caller's connection is used here instead of one looked up from a DBKey; no
                // sort or grouping is applied.
                DbCommand comm = _BllSQL.GetSelectCommand(aConn, wheres, null, null, aColumns);
                using (DbDataReader dbReader = _BllSQL.ExecuteReader(comm))
                {
                    if (dbReader != null)
                    {
                        while (dbReader.Read())
                        {
                            MGroup item = new MGroup();
                            // Only the requested columns are mapped; if none are passed, all
                            // twelve are read.
                            ReaderToModel(dbReader, item, aColumns);
                            models.Add(item);
                            // The loop stops after the first row, so any further matches are
                            // ignored.
                            break;
                        }
                    }
                }

                // Null stands both for no matching row and for a caught exception.
                if (models.Count == 0)
                {
                    return null;
                }
                else
                {
                    return models[0];
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 查询一个值
        /// </summary>
        /// <param name="aColumns">cout(1)</param>
        /// <returns>记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups
            , params SqlColumn[] aColumns)
        {
            try
            {
                DbConnection dbConn = GetConn(aKey);
                // The column list decides what is selected, e.g. a count expression as the param
                // note suggests.
                DbCommand comm = _BllSQL.GetSelectCommand(dbConn, aWheres, aSorts, aGroups, aColumns);
                
                // The result is the first column of the first row, or null if an exception is
                // logged.
                return _BllSQL.ExecuteScalar(comm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 取数据流
        /// </summary>
        /// <param name="aCallback">The callback.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups
            , IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbConnection dbConn = GetConn(aKey);
                DbCommand comm = _BllSQL.GetSelectCommand(dbConn, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed as soon as the callback returns, so the callback has to
                // read every row it needs before returning and must not keep the reader.
                using (DbDataReader dbReader = _BllSQL.ExecuteReader(comm))
                {
                    if (dbReader != null)
                    {
                        // The callback runs only when a reader came back; exceptions thrown inside
                        // it are also caught and only logged.
                        aCallback.Invoke(dbReader);
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 取数据流
        /// </summary>
        /// <param name="_Comm">The comm.</param>
        /// <param name="aCallback">The callback.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // Runs a command the caller built, such as one from GridSelectIndexCommand; the
                // same disposal rule applies to the callback.
                using (DbDataReader dbReader = _BllSQL.ExecuteReader(_Comm))
                {
                    if (dbReader != null)
                    {
                        aCallback.Invoke(dbReader);
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// DbReader的数据赋予Model
        /// </summary>
        /// <param name="aReader">源</param>
        /// <param name="aTargetModel">目标</param>
        /// <param name="aColumns">列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MGroup aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                // A null target does nothing.
                if (aTargetModel == null)
                {
                    return;
                }

                // With no column list, all twelve columns are read by name; if any is missing from
                // the reader the indexer throws, the exception is logged, and fields set before it
                // keep their values.
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SetID(aReader[EGroup.ID]);
                    aTargetModel.SetPlanID(aReader[EGroup.PlanID]);
                    aTargetModel.SetPlanName(aReader[EGroup.PlanName]);
                    aTargetModel.SetGroupID(aReader[EGroup.GroupID]);
                    aTargetModel.SetGroupName(aReader[EGroup.GroupName]);
                    aTargetModel.SetRDate(aReader[EGroup.RDate]);
                    aTargetModel.SetRType(aReader[EGroup.RType]);
                    aTargetModel.SetRCost(aReader[EGroup.RCost]);
                    aTargetModel.SetRImpression(aReader[EGroup.RImpression]);
                    aTargetModel.SetRClick(aReader[EGroup.RClick]);
                    aTargetModel.SetRCtr(aReader[EGroup.RCtr]);
                    aTargetModel.SetRCpc(aReader[EGroup.RCpc]);
                }
                else
                {
                    foreach (SqlColumn aColumn in aColumns)
                    {
                        object tmp = null;
                        // The value is read before the name is checked, so a requested column that
                        // is absent from the reader throws even if no case handles it.
                        tmp = aReader[aColumn.ColumnName];

                        string sColumn = aColumn.ColumnName;
                        switch (sColumn)
                        {
                            case EGroup.ID:
                                aTargetModel.SetID((tmp));
                                break;
                            case EGroup.PlanID:
                                aTargetModel.SetPlanID((tmp));
                                break;
                            case EGroup.PlanName:
                                aTargetModel.SetPlanName((tmp));
                                break;
                            case EGroup.GroupID:
                                aTargetModel.SetGroupID((tmp));
                                break;
                            case EGroup.GroupName:
                                aTargetModel.SetGroupName((tmp));
                                break;
                            case EGroup.RDate:
                                aTargetModel.SetRDate((tmp));
                                break;
                            case EGroup.RType:
                                aTargetModel.SetRType((tmp));
                                break;
                            case EGroup.RCost:
                                aTargetModel.SetRCost((tmp));
                                break;
                            case EGroup.RImpression:
                                aTargetModel.SetRImpression((tmp));
                                break;
                            case EGroup.RClick:
                                aTargetModel.SetRClick((tmp));
                                break;
                            case EGroup.RCtr:
                                aTargetModel.SetRCtr((tmp));
                                break;
                            case EGroup.RCpc:
                                aTargetModel.SetRCpc((tmp));
                                break;
                            // Column names that match no EGroup constant are read but not copied.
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
        /// 设置默认数据
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MGroup aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // Text fields become empty, the date becomes the current local time and every
                    // measure becomes 0; ID, PlanID and GroupID are left as they are.
                    aSource.PlanName = string.Empty;
                    aSource.GroupName = string.Empty;
                    aSource.RDate = DateTime.Now;
                    aSource.RType = 0;
                    aSource.RCost = 0;
                    aSource.RImpression = 0;
                    aSource.RClick = 0;
                    aSource.RCtr = 0;
                    aSource.RCpc = 0;
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 修改数据源
        /// </summary>
        /// <param name="aSource">数据源</param>
        /// <param name="aValue">修改的值</param>
        /// <param name="aValueColumns">修改的列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MGroup aSource, MGroup aValue, params string[] aValueColumns)
        {
            try
            {
                if (aSource != null && aValue != null)
                {
                    // Only the named columns are copied from the value to the source; ID has no
                    // case, so it is never copied, and names with no case are ignored.
                    foreach (string aColumn in aValueColumns)
                    {
                        switch (aColumn)
                        {
                            case EGroup.PlanID:
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case EGroup.PlanName:
                                aSource.PlanName = aValue.PlanName;
                                break;
                            case EGroup.GroupID:
                                aSource.GroupID = aValue.GroupID;
                                break;
                            case EGroup.GroupName:
                                aSource.GroupName = aValue.GroupName;
                                break;
                            case EGroup.RDate:
                                aSource.RDate = aValue.RDate;
                                break;
                            case EGroup.RType:
                                aSource.RType = aValue.RType;
                                break;
                            case EGroup.RCost:
                                aSource.RCost = aValue.RCost;
                                break;
                            case EGroup.RImpression:
                                aSource.RImpression = aValue.RImpression;
                                break;
                            case EGroup.RClick:
                                aSource.RClick = aValue.RClick;
                                break;
                            case EGroup.RCtr:
                                aSource.RCtr = aValue.RCtr;
                                break;
                            case EGroup.RCpc:
                                aSource.RCpc = aValue.RCpc;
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
        /// 更新到备份数据
        /// </summary>
        /// <param name="aSource">修改的源数据</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MGroup aSource)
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
        /// 恢复之前备份数据
        /// </summary>
        /// <param name="aSource">修改的源数据</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MGroup aSource)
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
        /// 按GridView DataGD.lineIndex排序,带坐位置滚动，绑定ReportGridViewLoader
        /// </summary>
        /// <param name="aKey">The a key.</param>
        /// <param name="aUUIDs">The a u uI ds.</param>
        /// <param name="aRecordReportFilter">The a record report filter.</param>
        /// <param name="aColumns">The a columns.</param>
        /// <returns>System.Collections.Generic.List&lt;System.Object&gt;.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, BaseReportFileFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            List<object> models = new List<object>();
            try
            {
                // A null or empty ID list returns an empty list without querying.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return models;
                }
                // Maps each ID to its index in the caller's list; for a repeated ID the last index
                // wins, e.g. [7, 3, 7] gives 7→2 and 3→1.
                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }
                List<VGroup> models_Src = new List<VGroup>();
                // The query returns rows in its own order, so they have to be sorted afterwards.
                models_Src = GetListData(aKey, aRecordReportFilter, aUUIDs, aColumns);
                if (models_Src != null && models_Src.Count > 0)
                {
                    // Example: IDs [30, 10, 20] give positions 30→0, 10→1, 20→2, so rows read as
                    // 10, 20, 30 are sorted into 30, 10, 20.
                    models_Src.Sort((xm, ym) => { return CompareByRowPosition(xm, ym, dicpost); });
                    //加载数据
                    foreach (VGroup model in models_Src)
                    {
                        models.Add(model);
                    }
                }
            }
            catch (Exception ex)
            {
                // This method logs through MyLog instead of BllLog and still returns the list,
                // empty if the failure came before any row was added.
                MyLog.Log.Print.Error(ex);
            }

            return models;
        }

        /// <summary>
        /// 按行位置比较两条数据
        /// </summary>
        /// <param name="xm">The xm.</param>
        /// <param name="ym">The ym.</param>
        /// <param name="dicpost">ID与行位置的对应表</param>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int CompareByRowPosition(VGroup xm, VGroup ym, ConcurrentDictionary<long, int> dicpost)
        {
            // IDs missing from the map keep position -1 and so sort ahead of every listed ID.
            int pos = -1;
            int xPos = pos;
            int yPos = pos;
            // Each view item is cast to MGroup to read its ID.
            if (dicpost.TryGetValue(((MGroup)xm).ID, out pos))
            {
                xPos = pos;
            }
            if (dicpost.TryGetValue(((MGroup)ym).ID, out pos))
            {
                yPos = pos;
            }
            // Ascending by position, so rows follow the order of the caller's ID list.
            if (xPos > yPos)
            {
                return 1;
            }
            if (xPos < yPos)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// 按GridView DataGD.lineIndex排序,带坐位置滚动，绑定ReportGridViewLoader
        /// </summary>
        /// <param name="aWheres">查询数据的条件集.</param>
        /// <param name="aSorts">数据排序的条件集</param>
        /// <param name="aIndexColumn">索引列,默认为UUID</param>
        /// <returns>DbCommand.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, BaseReportFileFilter fileFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                DbConnection dbConn = GetConn(aKey);
                // Builds a query that selects only the index column, with no ID restriction and no
                // grouping; the command is returned unexecuted, and null is returned on failure.
                return _BllSQL.GetSelectSingleCommand(dbConn, fileFilter, null, aWheres, aSorts, null, aIndexColumn);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="aWheres">查询数据的条件集.</param>
        /// <param name="aSorts">数据排序的条件集.</param>
        /// <param name="aColumns">查询的列</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MGroup> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups
            , params SqlColumn[] aColumns)
        {
            try
            {
                // A query that matches no rows returns an empty list; null means an exception was
                // logged.
                List<MGroup> models = new List<MGroup>();
                DbConnection dbConn = GetConn(aKey);
                DbCommand comm = _BllSQL.GetSelectCommand(dbConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader dbReader = _BllSQL.ExecuteReader(comm))
                {
                    if (dbReader != null)
                    {
                        while (dbReader.Read())
                        {
                            MGroup item = new MGroup();
                            // The same column list drives both the select and the mapping, so only
                            // the selected columns are filled.
                            ReaderToModel(dbReader, item, aColumns);
                            models.Add(item);
                        }
                    }
                }
                return models;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 查询组合数据
        /// </summary>
        /// <param name="fileFilter">The file filter.</param>
        /// <param name="IDs">The i ds.</param>
        /// <param name="aColumns">The params.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<VGroup> GetListAll(DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups
            , params SqlColumn[] aColumns)
        {
            try
            {
                List<VGroup> models = new List<VGroup>();
                DbConnection dbConn = GetConn(aKey);
                // Uses the filter-aware single-command builder with the ID list and the optional
                // where, sort and group lists.
                DbCommand comm = _BllSQL.GetSelectSingleCommand(dbConn, fileFilter, IDs, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader dbReader = _BllSQL.ExecuteReader(comm))
                {
                    if (dbReader != null)
                    {
                        while (dbReader.Read())
                        {
                            VGroup item = new VGroup();
                            MGroup model = new MGroup();
                            // A null column list means a full mapping, so the query must return
                            // all twelve columns whatever aColumns selects.
                            ReaderToModel(dbReader, model, null);
                            item.CopyNew(model);

                            // Each item is labelled with the filter's account name.
                            item.VAccountName = fileFilter.AccountName;
                            // The label is the filter's start and end dates in short date form,
                            // joined by " - ".
                            item.VDataRange = fileFilter.StartDate.ToShortDateString() + " - " + fileFilter.EndDate.ToShortDateString();

                            models.Add(item);
                        }
                    }
                }
                return models;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 按天或时间段统合查询
        /// </summary>
        /// <param name="fileFilter">The file filter.</param>
        /// <param name="IDs">The i ds.</param>
        /// <param name="aColumns">The params.</param>
        /// <returns>System.Collections.Generic.List&lt;VGroup&gt;.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<VGroup> GetListData(DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs, params SqlColumn[] aColumns)
        {
            try
            {
                // No IDs means no query and an empty list.
                if (IDs == null || IDs.Count == 0)
                {
                    return new List<VGroup>();
                }

                // Single-day filters go to GetListSingle, which labels each row with its own date;
                // other filters go to GetListAll, which labels rows with the filter's range. A
                // null returned by either is passed on unchanged.
                if (fileFilter.IsSingleDay)
                {
                    return GetListSingle(aKey,fileFilter, IDs,null,null,null,aColumns);
                }
                else
                {
                    return GetListAll(aKey,fileFilter, IDs, null, null, null, aColumns);
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 查询单天的统合数据
        /// </summary>
        /// <param name="fileFilter">The file filter.</param>
        /// <param name="IDs">The i ds.</param>
        /// <param name="aWheres">Select 条件</param>
        /// <param name="aSorts">数据排序</param>
        /// <param name="aGroups">数据分组列</param>
        /// <param name="aColumns">查询的列</param>
        /// <returns>System.Collections.Generic.List&lt;VGroup&gt;.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<VGroup> GetListSingle(DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups
            , params SqlColumn[] aColumns)
        {
            try
            {
                List<VGroup> models = new List<VGroup>();
                DbConnection dbConn = GetConn(aKey);
                DbCommand comm = _BllSQL.GetSelectSingleCommand(dbConn, fileFilter, IDs, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader dbReader = _BllSQL.ExecuteReader(comm))
                {
                    if (dbReader != null)
                    {
                        while (dbReader.Read())
                        {
                            VGroup item = new VGroup();
                            MGroup model = new MGroup();
                            // All columns are mapped first, then the five measures below are read
                            // again from the reader.
                            ReaderToModel(dbReader, model, null);

                            object tmp = null;

                            // Unboxing with (long) works only when the column holds a boxed Int64;
                            // any other type throws, and the catch then turns the whole call into
                            // a null result.
                            tmp = dbReader[EGroup.RCtr];
                            // A DBNull value is skipped, so the model keeps whatever ReaderToModel
                            // gave that field.
                            if (tmp != DBNull.Value)
                            {
                                model.RCtr = (long)tmp;
                            }


                            tmp = dbReader[EGroup.RImpression];
                            if (tmp != DBNull.Value)
                            {
                                model.RImpression = (long)tmp;
                            }

                            tmp = dbReader[EGroup.RClick];
                            if (tmp != DBNull.Value)
                            {
                                model.RClick = (long)tmp;
                            }

                            tmp = dbReader[EGroup.RCpc];
                            if (tmp != DBNull.Value)
                            {
                                model.RCpc =Pro.Common.MyConvert.ToDouble(tmp);
                            }

                            tmp = dbReader[EGroup.RCost];
                            if (tmp != DBNull.Value)
                            {
                                model.RCost =Pro.Common.MyConvert.ToDouble(tmp);
                            }

                            item.CopyNew(model);

                            item.VAccountName = fileFilter.AccountName;

                            // When the row's RDate equals the date MyConvert.ToDateTime gives for
                            // MGroup.V_Year, today's date is shown in place of the stored one.
                            if (((MGroup)item).RDate.Equals(Pro.Common.MyConvert.ToDateTime(Report.Model.ReportDB.MGroup.V_Year, "")))
                            {
                                // DateTime.Now gives the local current date, shown in the short
                                // date format of the current culture.
                                item.VDataRange = DateTime.Now.ToShortDateString();
                            }
                            else
                            {
                                // Otherwise the label is the row's own report date in short form.
                                item.VDataRange = model.RDate.ToShortDateString();
                            }
                            models.Add(item);
                        }
                    }
                }
                return models;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }
    }
}
