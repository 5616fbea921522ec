/*
 * Reads and writes account region report rows (MAccountRegion) and builds the region report grid
 * rows (VRegion) from them. Every database step goes through the shared static _Data object: it
 * builds the command, binds parameters and executes, while GetConn supplies the connection for a
 * DBKey. Write methods build one command, rebind it for each item and add up the affected row
 * counts. Read methods turn reader rows into MAccountRegion through ReaderToModel. The report
 * methods wrap each row in a VRegion with the account name, a date range text and a province name,
 * and GridLoadData puts them in the order of a caller-supplied ID list. Errors are caught and
 * logged, and the caller sees -1, null or nothing instead of an exception.
 */
using System;
using Report.Model.Log;
using System.Collections.Generic;
using System.Data.Common;
using Report.Model.Common;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;
using Report.Bll.Log;
using Report.Bll.BLLManager;
using Report.Model.ReportDB;
using Pro.Common;
using Editor.Domain.SQL.Enum;
using Report.Bll.BReportFactory;
using System.Collections.Concurrent;
using RegionItem = Editor.Domain.Common.RegionItem;

namespace Report.Bll.RegionReport
{
    /// <summary>
    /// 类名:BAccountRegion
    /// 描述: 地域报表
    /// 版本:J8.0.0   
    /// 创建时间:2016-03-20 16:52:39
    /// </summary>
    public class BAccountRegion
    {
        /// <summary>
        /// One data-access object, assigned once when the type is first used and shared by every
        /// static method here and every caller thread; no locking is done in this class.
        /// </summary>
        private static Report.DataInterface.ReportDB.Basic.IAccountRegion _Data=BLLFactory.AccountRegion;
        /// <summary>
        /// The constructor does nothing, because the class keeps no instance state and all its
        /// working members are static.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BAccountRegion()
        {
        }

        /// <summary>
        /// 获取数据库连接
        /// </summary>
        /// <param name="aKey">数据库访问标识</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static DbConnection GetConn(DBKey aKey)
        {
            // The connection comes from the shared DBManager; nothing in this class closes or
            // disposes it, so its lifetime belongs to DbCon.
            return BLLFactory.DBManager.DbCon.GetConn(aKey);
        }

#region 数据库基础操作
        /// <summary>
        /// 增加操作接口,受影响的行数,小于0为失败
        /// </summary>
        /// <param name="aKey">数据库访问标识</param>
        /// <param name="aList">数据集</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Insert(DBKey aKey, List<Report.Model.ReportDB.MAccountRegion> aList)
        {
            // The insert command is built once and reused for every item, and the counts are
            // summed. Three items that each insert one row return 3. An empty list returns 0
            // without running any statement. A null list throws in the foreach, which is caught
            // and gives -1.
            try
            {
                int _Result = 0;
                DbConnection _Conn = GetConn(aKey);
                DbCommand _Comm = _Data.GetInsertCommand(_Conn);

                // Items are executed one by one. If item 3 of 5 fails, the method returns -1, but
                // no transaction is opened here, so items 1 and 2 stay written.
                foreach (var item in aList)
                {
                    // SetParameter overwrites the values on the same command, so each pass sends
                    // only the current item's data.
                    _Data.SetParameter(_Comm, item);
                    int _Num = _Data.ExecuteNonQuery(_Comm);
                    _Result = _Result + _Num;
                }

                return _Result;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 增加或更新操作接口,受影响的行数,小于0为失败
        /// </summary>
        /// <param name="aKey">数据库访问标识</param>
        /// <param name="aList">数据集</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Replace(DBKey aKey, List<Report.Model.ReportDB.MAccountRegion> aList)
        {
            // Follows the same pattern as Insert, using the replace command that _Data builds. The
            // sum is whatever count each execution reports, and -1 means an exception was caught
            // part way through.
            try
            {
                int _Result = 0;
                DbConnection _Conn = GetConn(aKey);
                DbCommand _Comm = _Data.GetReplaceCommand(_Conn);

                // Each item runs as its own statement on the shared command. Items before a
                // failing one are not undone here.
                foreach (var item in aList)
                {
                    _Data.SetParameter(_Comm, item);
                    int _Num = _Data.ExecuteNonQuery(_Comm);
                    _Result = _Result + _Num;
                }

                return _Result;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 删除操作接口,受影响的行数,小于0为失败
        /// </summary>
        /// <param name="aKey">数据库访问标识</param>
        /// <param name="aWheres">条件</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Delete(DBKey aKey, List<SqlWhere> aWheres)
        {
            // A single statement covers every row that matches aWheres. The result is the count
            // that _Data reports, or -1 on an exception.
            try
            {
                DbConnection _Conn = GetConn(aKey);
                DbCommand _Comm = _Data.GetDeleteCommand(_Conn, aWheres);
                return _Data.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 更新操作接口,受影响的行数,小于0为失败
        /// </summary>
        /// <param name="aKey">数据库访问标识</param>
        /// <param name="aWheres">条件</param>
        /// <param name="aValueList">更新的值列表</param>
        /// <param name="aValueColumns">更新列</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, List<Report.Model.ReportDB.MAccountRegion> aValueList
            , params string[] aValueColumns)
        {
            // The where conditions and the column list are fixed when the command is built. Each
            // item in aValueList is then run against those same conditions, with only the
            // aValueColumns values rebound.
            try
            {
                int _Result = 0;
                DbConnection _Conn = GetConn(aKey);
                DbCommand _Comm = _Data.GetUpdateCommand(_Conn, aWheres, aValueColumns);

                foreach (var item in aValueList)
                {
                    // Only the columns named in aValueColumns are bound from the item, so other
                    // fields of the item are not sent.
                    _Data.SetParameter(_Comm, item, aValueColumns);
                    int _Num = _Data.ExecuteNonQuery(_Comm);
                    _Result = _Result + _Num;
                }

                return _Result;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 更新操作接口,受影响的行数,小于0为失败
        /// </summary>
        /// <param name="aKey">数据库访问标识</param>
        /// <param name="aWheres">条件</param>
        /// <param name="aValue">更新的值列表</param>
        /// <param name="aValueColumn">更新列</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            // Updates one column to one value for all rows matching aWheres, and returns the
            // affected count or -1.
            try
            {
                DbConnection _Conn = GetConn(aKey);
                DbCommand _Comm = _Data.GetUpdateCommand(_Conn, aWheres,aValueColumn);
                // The value is bound by column name, so it must match the aValueColumn used to
                // build the command.
                _Data.SetParameter(_Comm, aValueColumn, aValue);
                return _Data.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 索引查询
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aRegionID"></param>
        /// <param name="aPlanID"></param>
        /// <param name="aGroupID"></param>
        /// <param name="aRDate"></param>
        /// <param name="aRType"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MAccountRegion GetByIndex(DbConnection aConn, long aRegionID, long aPlanID, long aGroupID, DateTime aRDate
            , short aRType, params SqlColumn[] aColumns)
        {
            // Unlike most methods here, this one uses a connection the caller passes in instead of
            // a DBKey. It matches the five key fields with equality conditions and returns the
            // first row only. It returns null both when no row matches and when an exception
            // occurs, so a caller cannot tell the two apart.
            try
            {
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                // Every condition uses the And sign, so a row must match all five of RegionID,
                // PlanID, GroupID, RDate and RType.
                SqlWhere _Where = _Data.GetWhereEqual(ESqlConnectionSign.And, "RegionID", aRegionID);
                _Wheres.Add(_Where);
                _Where = _Data.GetWhereEqual(ESqlConnectionSign.And, "PlanID", aPlanID);
                _Wheres.Add(_Where);
                _Where = _Data.GetWhereEqual(ESqlConnectionSign.And, "GroupID", aGroupID);
                _Wheres.Add(_Where);
                _Where = _Data.GetWhereEqual(ESqlConnectionSign.And, "RDate", aRDate);
                _Wheres.Add(_Where);
                _Where = _Data.GetWhereEqual(ESqlConnectionSign.And, "RType", aRType);
                _Wheres.Add(_Where);

                List<MAccountRegion> _Result = new List<MAccountRegion>();
                // No sorting or grouping is passed, so when several rows match, which row comes
                // first depends on the database.
                DbCommand _Comm = _Data.GetSelectCommand(aConn, _Wheres, null, null, aColumns);
                using (DbDataReader _Reader = _Data.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            Report.Model.ReportDB.MAccountRegion _Model = new Report.Model.ReportDB.MAccountRegion();
                            // aColumns is also passed to the mapper, so only those fields are
                            // filled, or all fourteen fields when aColumns is empty.
                            ReaderToModel(_Reader, _Model, aColumns);
                            _Result.Add(_Model);
                            // The break stops after the first row, so _Result holds at most one
                            // model.
                            break;
                        }
                    }
                }

                if (_Result.Count == 0)
                {
                    return null;
                }
                else
                {
                    return _Result[0];
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 标量查询
        /// </summary>
        /// <param name="aKey">数据库访问标识</param>
        /// <param name="aWheres">条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">查询列,为空时查询全部列，否则，按查询列顺序读取</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object GetScalar(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // The command is built from the same where, sort, group and column arguments as
            // GetList. The single value that _Data.ExecuteScalar returns is passed straight back,
            // and null means an exception was logged.
            try
            {
                DbConnection _Conn = GetConn(aKey);
                DbCommand _Comm = _Data.GetSelectCommand(_Conn, aWheres, aSorts, aGroups, aColumns);
                return _Data.ExecuteScalar(_Comm);
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 采用回调方式执行DataReader查询
        /// </summary>
        /// <param name="aKey">数据库访问标识</param>
        /// <param name="aWheres">条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aCallback">回调接口类</param>
        /// <param name="aColumns">查询列,为空时查询全部列，否则，按查询列顺序读取</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups,
            IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            // The callback runs once with the open reader and must read everything before it
            // returns. The using block then disposes the reader, so holding on to it afterwards
            // gives a closed reader. Exceptions thrown inside the callback are caught and logged
            // here and do not reach the caller.
            try
            {
                DbConnection _Conn = GetConn(aKey);
                DbCommand _Comm = _Data.GetSelectCommand(_Conn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader _Reader = _Data.ExecuteReader(_Comm))
                {
                    // When _Data returns no reader, the callback is never called, and the caller
                    // gets no signal of this.
                    if (_Reader != null)
                    {
                        aCallback(_Reader);
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }
        /// <summary>
        /// 采用回调方式执行DataReader查询
        /// </summary>
        /// <param name="_Comm">sql执行命令</param>
        /// <param name="aCallback">回调接口类</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm,
            IDbDataReaderCallBack aCallback)
        {
            // Takes a ready-made command, for example one from GridSelectIndexCommand. The reader
            // lifetime and error handling are the same as in the other overload.
            try
            {
                using (DbDataReader _Reader = _Data.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        aCallback(_Reader);
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 设置实体类
        /// </summary>
        /// <param name="aReader">查询结果</param>
        /// <param name="aTargetModel">更新的实体类，为空时不处理</param>
        /// <param name="aColumns">查询列,为空时查询全部列，否则，按查询列顺序读取</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, Report.Model.ReportDB.MAccountRegion aTargetModel
            , params SqlColumn[] aColumns)
        {
            // Works in two modes. With no columns, all fourteen named columns are read, so the
            // result set must contain each one. With columns, only the listed ones are set, in the
            // given order; for example, {RegionID, RClick} calls only SetRegionID and SetRClick.
            // An exception part way through is logged, and the model keeps only the fields set
            // before it.
            try
            {
                // A null target returns at once, before any column is read.
                if (aTargetModel == null) return;
                // Both null and an empty array mean every column, which also covers callers that
                // pass null on purpose, such as GetListAll.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // The setters receive raw reader objects, which may be DBNull; turning them
                    // into field values is left to the MAccountRegion setters.
                    aTargetModel.SetID(aReader["ID"]);
                    aTargetModel.SetRegionID(aReader["RegionID"]);
                    aTargetModel.SetRegionName(aReader["RegionName"]);
                    aTargetModel.SetPlanID(aReader["PlanID"]);
                    aTargetModel.SetPlanName(aReader["PlanName"]);
                    aTargetModel.SetGroupID(aReader["GroupID"]);
                    aTargetModel.SetGroupName(aReader["GroupName"]);
                    aTargetModel.SetRDate(aReader["RDate"]);
                    aTargetModel.SetRType(aReader["RType"]);
                    aTargetModel.SetRCost(aReader["RCost"]);
                    aTargetModel.SetRImpression(aReader["RImpression"]);
                    aTargetModel.SetRClick(aReader["RClick"]);
                    aTargetModel.SetRCtr(aReader["RCtr"]);
                    aTargetModel.SetRCpc(aReader["RCpc"]);
                }
                else
                {
                    foreach (SqlColumn item in aColumns)
                    {
                        object _Value = null;
                        // The column is read from the reader before the switch is checked. A name
                        // not in the result set therefore throws even though no case would handle
                        // it, and a name that is in the result set but has no case is read and
                        // then ignored.
                        _Value = aReader[item.ColumnName];
                        switch (item.ColumnName)
                        {
                            case "ID":
                                aTargetModel.SetID(_Value);
                                // In a switch inside a foreach, continue moves on to the next
                                // column; no case falls through.
                                continue;
                            case "RegionID":
                                aTargetModel.SetRegionID(_Value);
                                continue;
                            case "RegionName":
                                aTargetModel.SetRegionName(_Value);
                                continue;
                            case "PlanID":
                                aTargetModel.SetPlanID(_Value);
                                continue;
                            case "PlanName":
                                aTargetModel.SetPlanName(_Value);
                                continue;
                            case "GroupID":
                                aTargetModel.SetGroupID(_Value);
                                continue;
                            case "GroupName":
                                aTargetModel.SetGroupName(_Value);
                                continue;
                            case "RDate":
                                aTargetModel.SetRDate(_Value);
                                continue;
                            case "RType":
                                aTargetModel.SetRType(_Value);
                                continue;
                            case "RCost":
                                aTargetModel.SetRCost(_Value);
                                continue;
                            case "RImpression":
                                aTargetModel.SetRImpression(_Value);
                                continue;
                            case "RClick":
                                aTargetModel.SetRClick(_Value);
                                continue;
                            case "RCtr":
                                aTargetModel.SetRCtr(_Value);
                                continue;
                            case "RCpc":
                                aTargetModel.SetRCpc(_Value);
                                continue;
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
        /// 增加数据
        /// </summary>
        /// <param name="aKey">数据库访问标识</param>
        /// <param name="aSource">原始实体类，设置默认值</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, Report.Model.ReportDB.MAccountRegion aSource)
        {
            // Resets a model before it is added: IDs to 0, names to empty strings, metrics to 0,
            // and RDate to the current local time. PlanID, GroupID and ID are not touched, so they
            // keep whatever the caller set.
            try
            {
                // A null source returns without changes, and no exception is raised.
                if (aSource == null) return;
                aSource.RegionID=0;
                aSource.RegionName=string.Empty;
                aSource.PlanName=string.Empty;
                aSource.GroupName=string.Empty;
                // DateTime.Now gives local machine time, so the default date depends on the
                // server's time zone.
                aSource.RDate=DateTime.Now;
                aSource.RType=0;
                aSource.RCost=0;
                aSource.RImpression=0;
                aSource.RClick=0;
                aSource.RCtr=0;
                aSource.RCpc=0;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 编辑数据
        /// </summary>
        /// <param name="aSource">原始实体类</param>
        /// <param name="aValue">值实体类</param>
        /// <param name="aValueColumns">更新的列</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Edit(Report.Model.ReportDB.MAccountRegion aSource, Report.Model.ReportDB.MAccountRegion aValue, params string[] aValueColumns)
        {
            try
            {
                // Copies only the named fields from aValue into aSource. ID has no case, so it is
                // never copied, and unknown names are skipped. A null aValueColumns throws in the
                // foreach, which is caught and logged, and leaves aSource unchanged.
                if (aSource == null || aValue == null) return;
                // Names are compared exactly, case included, so "regionid" matches no case.
                foreach (var item in aValueColumns)
                {
                    switch (item)
                    {
                        case "RegionID":
                            aSource.RegionID = aValue.RegionID;
                            continue;
                        case "RegionName":
                            aSource.RegionName = aValue.RegionName;
                            continue;
                        case "PlanID":
                            aSource.PlanID = aValue.PlanID;
                            continue;
                        case "PlanName":
                            aSource.PlanName = aValue.PlanName;
                            continue;
                        case "GroupID":
                            aSource.GroupID = aValue.GroupID;
                            continue;
                        case "GroupName":
                            aSource.GroupName = aValue.GroupName;
                            continue;
                        case "RDate":
                            aSource.RDate = aValue.RDate;
                            continue;
                        case "RType":
                            aSource.RType = aValue.RType;
                            continue;
                        case "RCost":
                            aSource.RCost = aValue.RCost;
                            continue;
                        case "RImpression":
                            aSource.RImpression = aValue.RImpression;
                            continue;
                        case "RClick":
                            aSource.RClick = aValue.RClick;
                            continue;
                        case "RCtr":
                            aSource.RCtr = aValue.RCtr;
                            continue;
                        case "RCpc":
                            aSource.RCpc = aValue.RCpc;
                            continue;
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 保存更改前的实体类副本
        /// </summary>
        /// <param name="aSource">实体类</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateBak(Report.Model.ReportDB.MAccountRegion aSource)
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
        /// 恢复更改前的实体类副本
        /// </summary>
        /// <param name="aSource">实体类</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RestoreBak(Report.Model.ReportDB.MAccountRegion aSource)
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

#region 报表基础操作
        /// <summary>
        /// 表格数据加载
        /// </summary>
        /// <param name="aKey">数据库访问标识</param>
        /// <param name="aUUIDs">排列顺序</param>
        /// <param name="aRecordReportFilter">需要显示的数据</param>
        /// <param name="aColumns">查询列</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, BaseReportFileFilter aRecordReportFilter
            , SqlColumn[] aColumns)
        {
            // Returns the report rows in the order of aUUIDs. Example: for aUUIDs [30, 10, 20],
            // the map is 30→0, 10→1, 20→2, so rows fetched as IDs 10, 20, 30 come back as 30, 10,
            // 20. An empty or null aUUIDs gives an empty list without querying, and any failure
            // gives whatever was collected, which is usually empty.
            List<object> _DataList = new List<object>();
            try
            {

                //排序
                if (aUUIDs == null || aUUIDs.Count == 0) return _DataList;
                
               // Maps each ID to its position in aUUIDs. If an ID appears twice, the later
               // position overwrites the earlier one.
               var dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                } 
                //数据源
                List<Report.Model.ReportDB.VRegion> ListData = new List<Report.Model.ReportDB.VRegion>();
                // The same aUUIDs limit the query. A null result from GetListData, meaning an
                // error, is handled by the count check below and leaves _DataList empty.
                ListData = GetListData(aKey, aRecordReportFilter, aUUIDs, aColumns);

                if (ListData != null && ListData.Count > 0)
                {
                    // List.Sort is not stable, so rows with the same position, such as duplicates
                    // or IDs missing from the map, may come out in any order among themselves.
                    ListData.Sort((xm, ym) =>
                    {
                        // -1 is the position given to rows whose ID is not in aUUIDs, so such rows
                        // sort ahead of every listed one. xv is reused as the out target for both
                        // lookups.
                        int xv = -1;
                        int xIndex = xv;
                        int yIndex = xv;
                        // The ID is read through a cast to MAccountRegion, so every VRegion here
                        // must be an MAccountRegion at run time or the sort throws.
                        if (dicpost.TryGetValue(((MAccountRegion)xm).ID, out xv))
                            xIndex = xv;
                        if (dicpost.TryGetValue(((MAccountRegion)ym).ID, out xv))
                            yIndex = xv;
                        if (xIndex > yIndex)
                        {
                            return 1;
                        }
                        if (xIndex < yIndex)
                        {
                            return -1;
                        }
                        return 0;
                    });

                    foreach (var item in ListData)
                    {
                        _DataList.Add(item);
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors in the grid path go to MyLog, not to BllLog as in the data methods above.
                MyLog.Log.Print.Error(ex);
            }

            return _DataList;
        }

        /// <summary>
        /// 返回sql命令
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="fileFilter"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aIndexColumn"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, BaseReportFileFilter fileFilter, List<SqlWhere> aWheres, 
            List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                DbConnection _Conn = GetConn(aKey);
                // Builds the grid query with no ID list and no grouping, and returns the command
                // without running it. The caller runs it, for example through the DbCommand
                // overload of GetDataReader. Null means building the command failed.
                return _Data.GetSelectSingleCommand(_Conn, fileFilter, null, aWheres, aSorts, null, aIndexColumn);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }
        #endregion

        #region MAccountRegionBLL
        /// <summary>
        /// 查询获取列表
        /// </summary>
        /// <param name="aKey">数据库访问标识</param>
        /// <param name="aWheres">条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">查询列,为空时查询全部列，否则，按查询列顺序读取</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<Report.Model.ReportDB.MAccountRegion> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts
            , List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Returns an empty list when no row matches and null only after an exception, so
            // callers can tell the two apart.
            try
            {
                List<Report.Model.ReportDB.MAccountRegion> _Result = new List<Report.Model.ReportDB.MAccountRegion>();
                DbConnection _Conn = GetConn(aKey);
                DbCommand _Comm = _Data.GetSelectCommand(_Conn, aWheres, aSorts, aGroups, aColumns);

                using (DbDataReader _Reader = _Data.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            Report.Model.ReportDB.MAccountRegion _Model = new Report.Model.ReportDB.MAccountRegion();
                            // Each row gets its own new model, and aColumns decides which fields
                            // are filled, as described in ReaderToModel.
                            ReaderToModel(_Reader, _Model, aColumns);
                            _Result.Add(_Model);
                        }
                    }
                }
                return _Result;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }
        #endregion

        #region 地域型报表


        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="aKey"></param> 
        /// <param name="fileFilter"></param>
        /// <param name="aWheres">条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">查询列,为空时查询全部列，否则，按查询列顺序读取</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<VRegion> GetListAll(DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs, 
            List<SqlWhere> aWheres, List<SqlSort> aSorts
            , List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Used by GetListData for ranges longer than one day. Each row is turned into a
            // VRegion that carries the filter's account name, the filter's start and end dates,
            // and a province name looked up by RegionID. Null means the query or the mapping of
            // some row threw, and all rows read so far are dropped.
            try
            {
                List<VRegion> _Result = new List<VRegion>();
                DbConnection _Conn = GetConn(aKey);
                DbCommand _Comm = _Data.GetSelectSingleCommand(_Conn, fileFilter, IDs, aWheres, aSorts, aGroups, aColumns);

                using (DbDataReader _Reader = _Data.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            VRegion _Model = new VRegion();
                            Report.Model.ReportDB.MAccountRegion _MAccountRegion
                                = new Report.Model.ReportDB.MAccountRegion();
                            // null columns means all fourteen fields are read, whatever aColumns
                            // was given to the command, so the select must still return every one
                            // of those columns.
                            ReaderToModel(_Reader, _MAccountRegion, null);

                            // The view row is filled from the mapped row through CopyNew before
                            // the view-only fields are set.
                            _Model.CopyNew(_MAccountRegion);

                            _Model.VAccountName = fileFilter.AccountName;
                            // Every row gets the same text, "start--end", using the current
                            // culture's short date format.
                            _Model.VDateRange = fileFilter.StartDate.ToShortDateString() + "--" +
                                                fileFilter.EndDate.ToShortDateString();
                            // RegionID is used as the area code. When no region is found,
                            // VProvinceName is left at its default.
                            RegionItem region = BReportFactory.RegionFactory.GetRegionByAreaCode(_MAccountRegion.RegionID);
                            if (region != null)
                            {
                                _Model.VProvinceName = region.areaname;
                            }
                            _Result.Add(_Model);
                        }
                    }
                }
                return _Result;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 查询获取列表
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="fileFilter"></param>
        /// <param name="IDs"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<VRegion> GetListData(DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs,  params SqlColumn[] aColumns)
        {
            // An empty or null ID list returns an empty list without a query. Otherwise
            // IsSingleDay picks GetListSingle or GetListAll. A null fileFilter throws here, and
            // that is caught and returned as null.
            try
            {
                if (IDs == null || IDs.Count == 0)
                {
                    return new List<VRegion>();
                }

                if (!fileFilter.IsSingleDay)
                {
                    return GetListAll(aKey,fileFilter,IDs, null, null, null, aColumns);
                }
                else
                {
                    return GetListSingle(aKey, fileFilter, IDs, null, null, null, aColumns);
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="aKey"></param> 
        /// <param name="fileFilter"></param>
        /// <param name="aWheres">条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">查询列,为空时查询全部列，否则，按查询列顺序读取</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<VRegion> GetListSingle(DBKey aKey, BaseReportFileFilter fileFilter, List<long> IDs,
            List<SqlWhere> aWheres, List<SqlSort> aSorts
            , List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Works like GetListAll, but reads the five metric columns a second time and takes the
            // date text from each row's own RDate. Because the whole loop sits in one try, a
            // single bad row makes the method return null instead of a partial list.
            try
            {
                List<VRegion> _Result = new List<VRegion>();
                DbConnection _Conn = GetConn(aKey);
                DbCommand _Comm = _Data.GetSelectSingleCommand(_Conn, fileFilter,IDs, aWheres, aSorts, aGroups, aColumns);

                using (DbDataReader _Reader = _Data.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            VRegion _Model = new VRegion();
                            Report.Model.ReportDB.MAccountRegion _MAccountRegion = new Report.Model.ReportDB.MAccountRegion();
                            // The full mapping runs first. The metric reads below then overwrite
                            // RCtr, RImpression, RClick, RCpc and RCost whenever the column is not
                            // DBNull.
                            ReaderToModel(_Reader, _MAccountRegion, null);

                            #region 单天取天数据
                            object obj = null;
                            //CTR
                            obj = _Reader["RCtr"];
                            if (obj != System.DBNull.Value)
                            {
                                // The value is unboxed straight to long, so the RCtr, RImpression
                                // and RClick columns must come back as 64-bit integers. Any other
                                // type, such as an int, throws InvalidCastException and the method
                                // returns null.
                                _MAccountRegion.RCtr = (long)obj;
                            }

                            //曝光数
                            obj = _Reader["RImpression"];
                            if (obj != System.DBNull.Value)
                            {
                                _MAccountRegion.RImpression = (long)obj;
                            }

                            //点击
                            obj = _Reader["RClick"];
                            if (obj != System.DBNull.Value)
                            {
                                _MAccountRegion.RClick = (long)obj;
                            }
                            //ACP
                            obj = _Reader["RCpc"];
                            if (obj != System.DBNull.Value)
                            {
                                _MAccountRegion.RCpc = MyConvert.ToDouble(obj);
                            }
                            //消费
                            obj = _Reader["RCost"];
                            if (obj != System.DBNull.Value)
                            {
                                _MAccountRegion.RCost = MyConvert.ToDouble(obj);
                            }
                            #endregion

                            _Model.CopyNew(_MAccountRegion);

                            _Model.VAccountName = fileFilter.AccountName;
                            
                            // The comparison uses _Model.RDate after CopyNew. When it equals the
                            // placeholder date parsed from this literal, the row shows today's
                            // short date instead of its own.
                            if (_Model.RDate.Equals(MyConvert.ToDateTime("1000-01-01", "")))
                            {
                                _Model.VDateRange = DateTime.Now.ToShortDateString();
                            }
                            else
                            {
                                // Otherwise each row shows only its own single day, unlike the
                                // start--end text in GetListAll.
                                _Model.VDateRange = _MAccountRegion.RDate.ToShortDateString() ;
                            }
                            RegionItem region = BReportFactory.RegionFactory.GetRegionByAreaCode(_MAccountRegion.RegionID);
                            if (region != null)
                            {
                                _Model.VProvinceName = region.areaname;
                            }
                            _Result.Add(_Model);
                        }
                    }
                }
                // Rows keep the order the reader returned them in. Reordering by ID happens only
                // in GridLoadData.
                return _Result;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }

        #endregion
    }
}
