using Editor.Domain.EditorDB;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using Pro.Common;

using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.DalInterface.EditorDB;
using Editor.BLL.Factory;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级设置
    /// </summary>
    public partial class BSeniorAndroid
    {
        #region Fields

        static ISeniorAndroid mIDal = Editor.BLL.Factory.DalFactory.EditorDB.SeniorAndroid;

        #endregion

        #region Grid



        /// <summary>
        /// 获取DataTable，根据传入的索引(uuid)数组获取数据
        /// 例如根据客户端的排序方式，在客户端已经获取索引
        /// 该方法的作用是：再次根据索引获得对应的数据
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aShowReport"></param>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        /// <param name="aColumns"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs,
                                                GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {

            List<object> rList = new List<object>();
            try
            {
                // A null or empty index list returns an empty list without touching the database.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return rList;
                }
                // This maps each UUID to its position in the caller's list, so the comparison
                // below can look up a row's place in constant time.
                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    // When a UUID appears twice, the later position overwrites the earlier one, so
                    // the row sorts by its last position in aUUIDs.
                    dicpost[aUUIDs[i]] = i;
                }

                List<MSeniorAndroid> rListM = new List<MSeniorAndroid>();
                // Without the report filter, the joined plan and ad-group query is used. With it,
                // the query that also carries report figures is used, bounded by the filter's
                // StartDate and EndDate. aRecordReportFilter must not be null; if it is, the
                // exception is caught, logged, and an empty list is returned.
                if (!aRecordReportFilter.IsShowReport)
                {
                    rListM = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    // The five-argument call resolves to the UUID-list overload of GetListFull,
                    // which builds an equality filter for a single UUID and an IN filter for
                    // several.
                    rListM = GetListFull(aKey, aUUIDs,
                                                    aRecordReportFilter,
                                                    aColumns);
                }
                // The called loaders return null after logging a failure, so null is treated the
                // same as no rows and the result stays an empty list.
                if (rListM != null && rListM.Count > 0)
                {
                    // The sort puts the rows back into the order of aUUIDs, so the grid shows them
                    // as the caller ordered them; the query itself returns them in whatever order
                    // the database chooses. Example: aUUIDs = [30, 10, 20] gives dicpost {30:0,
                    // 10:1, 20:2}, and rows read back as 10, 20, 30 are sorted to 30, 10, 20.
                    rListM.Sort(new Comparison<MSeniorAndroid>((x, y) =>
                    {
                        int rCompareValue;
                        int rXIndex, rYIndex;
                        // The indexer throws KeyNotFoundException if a returned row has a UUID
                        // that is not in aUUIDs. The outer catch then logs it and the method
                        // returns an empty list, not a partial one.
                        rXIndex = dicpost[x.UUID];
                        rYIndex = dicpost[y.UUID];
                        rCompareValue = rXIndex.CompareTo(rYIndex);
                        return rCompareValue;
                    }));
                    foreach (var item in rListM)
                    {
                        rList.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed. The caller gets whatever rList held at that
                // point, which is empty because rows are added only after the sort completes.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return rList;
        }

        /// <summary>
        /// 返回所有项的UUID
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aColumns"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres,
                                                         List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                // The connection is taken from the helper and is not disposed of here; the
                // returned command still depends on it.
                DBHelper rDH = new DBHelper(aKey);
                DbCommand  rCmd = null;
                // This returns an unexecuted command that selects only aIndexColumn, so the grid
                // can fetch and order the full key list first and load row data later through
                // GridLoadData. The caller owns the command and must dispose of it. On failure
                // this returns null, so the caller has to check for it.
                if (!aRecordReportFilter.IsShowReport)
                {
                    rCmd = mIDal.GetSelectUnionCommand(rDH.Conn,
                                                aWheres,
                                                aSorts,
                                                null,
                                                aIndexColumn);
                }
                else
                {
                    rCmd = mIDal.GetSelectFullCommand(rDH.Conn,
                                                aRecordReportFilter.StartDate,
                                                aRecordReportFilter.EndDate,
                                                aWheres,
                                                aSorts,
                                                null,
                                                aIndexColumn);
                }
                return rCmd;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


        #endregion

        #region Methods





        /// <summary>
        /// 获取集合
        /// </summary>
        /// <param name="aParent"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorAndroid> GetList(DBKey aKey,
                                        List<SqlWhere> aWheres,
                                        List<SqlSort> aSorts,
                                        List<SqlGroup> aGroups,
                                        params SqlColumn[] aColumns)
        {

            try
            {
                // On any failure this returns null rather than an empty list, so callers must
                // handle both cases.
                List<MSeniorAndroid> rList = new List<MSeniorAndroid>();
                DBHelper rDH = new DBHelper(aKey);
                using (DbCommand rCmd = mIDal.GetSelectCommand(rDH.Conn,
                                                    aWheres,
                                                    aSorts,
                                                    aGroups,
                                                    aColumns))
                {
                    using (DbDataReader rReader = mIDal.ExecuteReader(rCmd))
                    {
                        if (rReader != null)
                        {
                            while (rReader.Read())
                            {
                                MSeniorAndroid rItem = new MSeniorAndroid();
                                // Only the columns in aColumns are copied from the reader; other
                                // properties keep their defaults.
                                ReaderToModel(rReader, rItem, aColumns);
                                // SetViewValue runs after the columns are copied, so any display
                                // values it sets reflect the data just read.
                                rItem.SetViewValue();
                                rList.Add(rItem);
                            }
                        }
                    }
                }
                return rList;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取集合，根据一个uuid集合
        /// 若集合有多个，则做in
        /// </summary>
        /// <param name="aParent"></param>
        /// <param name="aUUIDs"></param>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorAndroid> GetList(DBKey aKey,
                                       List<long> aUUIDs,
                                       params SqlColumn[] aColumns)
        {
            try
            {

                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorAndroid>();
                }
                List<SqlWhere> rWheres = new List<SqlWhere>();
                // A single UUID gets an equality condition and several get a contains (IN)
                // condition, following the rule in the summary.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere rWhereUuid = mIDal.GetWhereEqual(ESqlConnectionSign.And,
                                                        nameof(JW_SeniorAndroid.UUID),
                                                        aUUIDs[0]);
                    rWheres.Add(rWhereUuid);
                }
                else
                {
                    SqlWhere rWhereUuid = mIDal.GetWhereContain(ESqlConnectionSign.And,
                                                            nameof(JW_SeniorAndroid.UUID),
                                                            aUUIDs);
                    rWheres.Add(rWhereUuid);
                }
                return GetList(aKey, rWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 获取集合，根据id
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aID"></param>
        /// <param name="aColumns"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorAndroid GetModelByID(DBKey aKey,
                                                      long aID,
                                                      params SqlColumn[] aColumns)
        {
            try
            {
                // Zero is treated as "no ID" and returns null without a query.
                if (aID == 0)
                    return null;
                List<SqlWhere> rWheres = new List<SqlWhere>();
                SqlWhere rWhereUuid = mIDal.GetWhereEqual(ESqlConnectionSign.And,
                                                    nameof(JW_SeniorAndroid.ID),
                                                    aID);
                rWheres.Add(rWhereUuid);

                List<MSeniorAndroid> rLists = GetList(aKey, rWheres, null, null, aColumns);
                if (rLists != null && rLists.Count > 0)
                {
                    // Only the first matching row is returned; any further rows with the same ID
                    // are ignored.
                    return rLists[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("获取列表错误！", ex);
                return null;
            }
        }
        /// <summary>
        ///  二级菜单，联合计划，广告组表获取
        /// 获取集合
        /// </summary>
        /// <param name="aParent"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorAndroid> GetListUnion(DBKey aKey,
                                        List<SqlWhere> aWheres,
                                        List<SqlSort> aSorts,
                                        List<SqlGroup> aGroups,
                                        params SqlColumn[] aColumns)
        {

            try
            {
                List<MSeniorAndroid> rList = new List<MSeniorAndroid>();
                DBHelper rDH = new DBHelper(aKey);
                using (DbCommand rCmd = mIDal.GetSelectUnionCommand(rDH.Conn,
                                                    aWheres,
                                                    aSorts,
                                                    aGroups,
                                                    aColumns))
                {
                    using (DbDataReader rReader = mIDal.ExecuteReader(rCmd))
                    {
                        if (rReader != null)
                        {
                            while (rReader.Read())
                            {
                                MSeniorAndroid rItem = new MSeniorAndroid();
                                ReaderToModel(rReader, rItem, aColumns);

                            // The joined plan and ad-group columns are read by name, whatever
                            // aColumns contains, so the union query must always return them. A
                            // null column leaves the property at its default value.
                            object rdo=null;
                            rdo = rReader[nameof(MSeniorAndroid.PName)];
                            if (rdo != DBNull.Value)
                            {
                                rItem.PName=rdo.ToString();
                            }
                            rdo = rReader[nameof(MSeniorAndroid.PPause)];
                            if (rdo != DBNull.Value)
                            {
                                // Pause and online states are stored as small integers and cast
                                // straight to the enum, so an unknown stored value becomes an
                                // undefined enum member rather than an error.
                                rItem.PPause=(EPause)MyConvert.ToShort(rdo);
                            }
                            rdo = rReader[nameof(MSeniorAndroid.GName)];
                            if (rdo != DBNull.Value)
                            {
                                rItem.GName=rdo.ToString();
                            }
                            rdo = rReader[nameof(MSeniorAndroid.GPause)];
                            if (rdo != DBNull.Value)
                            {
                                rItem.GPause=(EPause)MyConvert.ToShort(rdo);
                            }
                            rdo = rReader[nameof(MSeniorAndroid.PPlanOnlineStatus)];
                            if (rdo != DBNull.Value)
                            {
                                rItem.PPlanOnlineStatus=(EOnlineStatus)MyConvert.ToShort(rdo);
                            }
                            rdo = rReader[nameof(MSeniorAndroid.GGroupOnlineStatus)];
                            if (rdo != DBNull.Value)
                            {
                                rItem.GGroupOnlineStatus=(EOnlineStatus)MyConvert.ToShort(rdo);
                            }
                                rItem.SetViewValue();
                                rList.Add(rItem);
                            }
                        }
                    }
                }
                return rList;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        ///  二级菜单，联合计划，广告组表获取
        /// 获取集合，根据一个uuid集合
        /// 若集合有多个，则做in
        /// </summary>
        /// <param name="aParent"></param>
        /// <param name="aUUIDs"></param>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorAndroid> GetListUnion(DBKey aKey,
                                       List<long> aUUIDs,
                                       params SqlColumn[] aColumns)
        {
            try
            {

                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorAndroid>();
                }
                List<SqlWhere> rWheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere rWhereUuid = mIDal.GetWhereEqual(ESqlConnectionSign.And,
                                                        nameof(JW_SeniorAndroid.UUID),
                                                        aUUIDs[0]);
                    rWheres.Add(rWhereUuid);
                }
                else
                {
                    SqlWhere rWhereUuid = mIDal.GetWhereContain(ESqlConnectionSign.And,
                                                            nameof(JW_SeniorAndroid.UUID),
                                                            aUUIDs);
                    rWheres.Add(rWhereUuid);
                }
                return GetListUnion(aKey, rWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorAndroid> GetListFull(DBKey aKey,
                                                       List<SqlWhere> aWheres,
                                                       GridReportFilter aRecordReportFilter,
                                                       List<SqlSort> aSorts,
                                                       List<SqlGroup> aGroups,
                                                       params SqlColumn[] aColumns)
        {

            try
            {
                List<MSeniorAndroid> rList = new List<MSeniorAndroid>();
                DBHelper rDH = new DBHelper(aKey);
                using (DbCommand rCmd = mIDal.GetSelectFullCommand(rDH.Conn,
                                                    aRecordReportFilter.StartDate,
                                                    aRecordReportFilter.EndDate,
                                                    aWheres,
                                                    aSorts,
                                                    aGroups,
                                                    aColumns))
                {
                    using (DbDataReader rReader = mIDal.ExecuteReader(rCmd))
                    {
                        if (rReader != null)
                        {
                            while (rReader.Read())
                            {
                                MSeniorAndroid rItem = new MSeniorAndroid();
                                ReaderToModel(rReader, rItem, aColumns);

                            object rdo=null;
                            rdo = rReader[nameof(MSeniorAndroid.PName)];
                            if (rdo != DBNull.Value)
                            {
                                rItem.PName=rdo.ToString();
                            }
                            rdo = rReader[nameof(MSeniorAndroid.PPause)];
                            if (rdo != DBNull.Value)
                            {
                                rItem.PPause=(EPause)MyConvert.ToShort(rdo);
                            }
                            rdo = rReader[nameof(MSeniorAndroid.GName)];
                            if (rdo != DBNull.Value)
                            {
                                rItem.GName=rdo.ToString();
                            }
                            rdo = rReader[nameof(MSeniorAndroid.GPause)];
                            if (rdo != DBNull.Value)
                            {
                                rItem.GPause=(EPause)MyConvert.ToShort(rdo);
                            }
                            rdo = rReader[nameof(MSeniorAndroid.PPlanOnlineStatus)];
                            if (rdo != DBNull.Value)
                            {
                                rItem.PPlanOnlineStatus=(EOnlineStatus)MyConvert.ToShort(rdo);
                            }
                            rdo = rReader[nameof(MSeniorAndroid.GGroupOnlineStatus)];
                            if (rdo != DBNull.Value)
                            {
                                rItem.GGroupOnlineStatus=(EOnlineStatus)MyConvert.ToShort(rdo);
                            }
                                // The report columns are also read by name regardless of aColumns.
                                // A null value, for example when there is no report row in the
                                // date range, leaves the figure at its default.
                                object rDataValue;
                                rDataValue = rReader[nameof(MSeniorAndroid.RCtr)];
                                if (rDataValue != DBNull.Value)
                                {
                                    rItem.RCtr = MyConvert.ToDouble(rDataValue);
                                }
                                rDataValue = rReader[nameof(MSeniorAndroid.RImpression)];
                                if (rDataValue != DBNull.Value)
                                {
                                    // Impressions and clicks use a direct unboxing cast rather
                                    // than MyConvert. If the provider returns any type other than
                                    // long for these columns, an InvalidCastException is raised;
                                    // it is logged, and the whole load returns null.
                                    rItem.RImpression = (long)rDataValue;
                                }
                                rDataValue = rReader[nameof(MSeniorAndroid.RClick)];
                                if (rDataValue != DBNull.Value)
                                {
                                    rItem.RClick = (long)rDataValue;
                                }
                                rDataValue = rReader[nameof(MSeniorAndroid.RCpc)];
                                if (rDataValue != DBNull.Value)
                                {
                                    rItem.RCpc = MyConvert.ToDouble(rDataValue);
                                }
                                rDataValue = rReader[nameof(MSeniorAndroid.RCost)];
                                if (rDataValue != DBNull.Value)
                                {
                                    rItem.RCost = MyConvert.ToDouble(rDataValue);
                                }
                                rItem.SetViewValue();
                                rList.Add(rItem);
                            }
                        }
                    }
                }
                return rList;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 获取集合，根据一个uuid集合
        /// 若集合有多个，则做in
        /// </summary>
        /// <param name="aParent"></param>
        /// <param name="aUUIDs"></param>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorAndroid> GetListFull(DBKey aKey,
                                       List<long> aUUIDs,
                                       GridReportFilter aRecordReportFilter,
                                       params SqlColumn[] aColumns)
        {
            try
            {

                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorAndroid>();
                }
                List<SqlWhere> rWheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere rWhereUuid = mIDal.GetWhereEqual(ESqlConnectionSign.And,
                                                        nameof(JW_SeniorAndroid.UUID),
                                                        aUUIDs[0]);
                    rWheres.Add(rWhereUuid);
                }
                else 
                {
                    SqlWhere rWhereUuid = mIDal.GetWhereContain(ESqlConnectionSign.And,
                                                            nameof(JW_SeniorAndroid.UUID),
                                                            aUUIDs);
                    rWheres.Add(rWhereUuid);
                }
                // Both sort and group are passed as null, so ordering is left to the caller;
                // GridLoadData does this by re-sorting.
                return GetListFull(aKey,
                                        rWheres,
                                        aRecordReportFilter,
                                        null,
                                        null,
                                        aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 根据条件获取DataReader
        /// </summary>
        /// <param name="aParent"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aColumns"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey,
                                          List<SqlWhere> aWheres,
                                          List<SqlSort> aSorts,
                                          List<SqlGroup> aGroups,
                                          IDbDataReaderCallBack aCallback,
                                          params SqlColumn[] aColumns)
        {

            try
            {
                DBHelper rDH = new DBHelper(aKey);
                using (DbCommand rCmd = mIDal.GetSelectCommand(rDH.Conn,
                                                    aWheres,
                                                    aSorts,
                                                    aGroups,
                                                    aColumns))
                {
                    // The command is disposed of after the callback overload returns, so the
                    // callback must finish reading within that call.
                    GetDataReader(rCmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 二级菜单使用，根据条件获取DataReader
        /// </summary>
        /// <param name="aParent"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aColumns"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey,
                                          List<SqlWhere> aWheres,
                                          List<SqlSort> aSorts,
                                          List<SqlGroup> aGroups,
                                          IDbDataReaderCallBack aCallback,
                                          params SqlColumn[] aColumns)
        {

            try
            {
                DBHelper rDH = new DBHelper(aKey);
                using (DbCommand rCmd = mIDal.GetSelectUnionCommand(rDH.Conn,
                                                    aWheres,
                                                    aSorts,
                                                    aGroups,
                                                    aColumns))
                {
                    GetDataReader(rCmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 报表使用，根据条件获取DataReader
        /// </summary>
        /// <param name="aParent"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aColumns"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey,
                                          List<SqlWhere> aWheres,
                                          GridReportFilter aRecordReportFilter,
                                          List<SqlSort> aSorts,
                                          List<SqlGroup> aGroups,
                                          IDbDataReaderCallBack aCallback,
                                          params SqlColumn[] aColumns)
        {

            try
            {
                DBHelper rDH = new DBHelper(aKey);
                using (DbCommand rCmd = mIDal.GetSelectFullCommand(rDH.Conn,
                                                    aRecordReportFilter.StartDate,
                                                    aRecordReportFilter.EndDate,
                                                    aWheres,
                                                    aSorts,
                                                    aGroups,
                                                    aColumns))
                {
                    GetDataReader(rCmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion








        #region 专用索引继承方法

        /// <summary>
        /// 获取 用ViewIndex查到的对象 
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aSource"></param>
        /// <param name="aColumns">在引发重复校验的字段中，随机选一个字段当做排列列</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorAndroid GetByIndex(DBKey aKey,
                                                long aUUID,
                                                params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper rDH = new DBHelper(aKey);
                // The connection comes from the helper for this key; the work is done by the
                // connection-based overload.
                return GetByIndex(rDH.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


        #endregion

        #region 保存校验

        /// <summary>
        /// 判断是否需要做重复校验
        /// </summary>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            // This always returns false, so duplicate checking never runs for this table.
            return false;
        }
        /// <summary>
        /// 重复部分的默认值处理
        /// </summary>
        /// <param name="aSource"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorAndroid aSource)
        {
        }


        /// <summary>
        /// 做数据校验
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aItem"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorAndroid aItem)
        {
            // With no column list, all default columns are validated, and aValidAll is true.
            return ToValid(aKey, aItem, null, true);
        }

        /// <summary>
        /// 做数据校验
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aItem"></param>
        /// <param name="aColumns"></param>
        /// <param name="aValidAll">
        /// 是否校验所有列
        /// true会校验，空行，重复行</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorAndroid aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> ValidationResultList = new List<ValidResult>();
            try
            {
                //每次保存前都需要进行判断
                if (EditorConfig.IgnoreValidate == 1)//有特定需求才打开
                {
                    //不做校验
                    return ValidationResultList;
                }
                // Rows marked for deletion are not validated.
                if (aItem == null || aItem.Tag == ETagType.Delete)
                {
                    return ValidationResultList;
                }

                //检验每个属性
                if (aColumns == null || aColumns.Count == 0)
                {
                    aColumns = new List<string>()
                    {
                            nameof(MSeniorAndroid.PName),
                            nameof(MSeniorAndroid.PPause),
                            nameof(MSeniorAndroid.GName),
                            nameof(MSeniorAndroid.GPause),
                            nameof(MSeniorAndroid.PPlanOnlineStatus),
                            nameof(MSeniorAndroid.GGroupOnlineStatus),
                            nameof(MSeniorAndroid.UUID)
                    };
                }
                bool needBreak = false;

                // The columns are validated in parallel, and each validator adds to the same list
                // through ref. The order of results is therefore not fixed between runs.
                Parallel.ForEach(aColumns, (item) =>
                {
                    try
                    {
                        switch (item)
                        {
                            case nameof(MSeniorAndroid.PName):
                                ValidPName(ref ValidationResultList, aItem, aItem.PName, aValidAll);
                                break;
                            case nameof(MSeniorAndroid.PPause):
                                ValidPPause(ref ValidationResultList, aItem, aItem.PPause, aValidAll);
                                break;
                            case nameof(MSeniorAndroid.GName):
                                ValidGName(ref ValidationResultList, aItem, aItem.GName, aValidAll);
                                break;
                            case nameof(MSeniorAndroid.GPause):
                                ValidGPause(ref ValidationResultList, aItem, aItem.GPause, aValidAll);
                                break;
                            case nameof(MSeniorAndroid.PPlanOnlineStatus):
                                ValidPPlanOnlineStatus(ref ValidationResultList, aItem, aItem.PPlanOnlineStatus, aValidAll);
                                break;
                            case nameof(MSeniorAndroid.GGroupOnlineStatus):
                                ValidGGroupOnlineStatus(ref ValidationResultList, aItem, aItem.GGroupOnlineStatus, aValidAll);
                                break;
                            case nameof(MSeniorAndroid.UUID):
                                ValidUUID(ref ValidationResultList, aItem, aItem.UUID, aValidAll);
                                break;
                            // Column names with no matching validator are skipped silently.
                            default:
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                        // A failure in one column's validator is logged, and the other columns
                        // still run.
                        needBreak = true;
                    }
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return ValidationResultList;
        }

        /// <summary>
        /// 验证基础数据类中的重复性，比如设备类
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUuids"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn,List<long> aParentUuids)
        {

        }

        // ConflictValid reads a table JW_SeniorAndroid_Editor (its UUID column through JW_SeniorAndroid_EditorItem) into
        // models JW_SeniorAndroid_EditorZs/Sb/Wz through ISeniorAndroid.Factory/ReaderToZModel/ReaderToSbModel/ReaderToWzModel,
        // which no part holds under any name; nothing calls it.
#if BSENIORANDROID_CONFLICTVALID
        /// <summary>
        /// 验证基础数据类中的冲突性,比如设备类
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUuids"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                // The same IgnoreValidate switch also skips the conflict checks.
                if (EditorConfig.IgnoreValidate == 1)//有特定需求才打开
                {
                    //不做校验
                    return ;
                }
                if (aParentUuids == null || aParentUuids.Count == 0)
                {
                    return ;
                }

                // Each parent UUID is processed in parallel, and every query shares aConn.
                Parallel.ForEach(aParentUuids, (parentUUID) =>
                {
                    string rSql;
                    // The UUID is formatted directly into the SQL text, quoted as a string
                    // literal; it is not passed as a parameter.
                    rSql = string.Format(@"SELECT * From {0} WHERE {1} = '{2}'", nameof(JW_SeniorAndroid_Editor), JW_SeniorAndroid_EditorItem._UUID, parentUUID);
                    using (DbCommand rCmd = mIDal.Factory.CreateCommand(aConn))
                    {
                        using (DbDataReader rReader = mIDal.ExecuteReader(rCmd, rSql))
                        {
                            if (rReader != null)
                            {
                                while (rReader.Read())
                                {
                                    JW_SeniorAndroid_EditorZs rZItem = mIDal.ReaderToZModel(rReader);
                                }
                            }
                        }
                    }


                    //验证所选项不系统自建项

                    rSql = string.Format(@"SELECT * From {0} WHERE {1} = '{2}'", nameof(JW_SeniorAndroid_Editor), JW_SeniorAndroid_EditorItem._UUID, parentUUID);
                    using (DbCommand rCmd = mIDal.Factory.CreateCommand(aConn))
                    {
                        using (DbDataReader rReader = mIDal.ExecuteReader(rCmd, rSql))
                        {
                            if (rReader != null)
                            {
                                while (rReader.Read())
                                {
                                    JW_SeniorAndroid_EditorZs rLzItem = mIDal.ReaderToZModel(rReader);
                                }
                            }
                        }
                    }


                    rSql = string.Format(@"SELECT * From {0} WHERE {1} = '{2}'", nameof(JW_SeniorAndroid_Editor), JW_SeniorAndroid_EditorItem._UUID, parentUUID);
                    using (DbCommand rCmd = mIDal.Factory.CreateCommand(aConn))
                    {
                        using (DbDataReader rReader = mIDal.ExecuteReader(rCmd, rSql))
                        {
                            if (rReader != null)
                            {
                                while (rReader.Read())
                                {
                                    JW_SeniorAndroid_EditorSb rSbItem = mIDal.ReaderToSbModel(rReader);
                                }
                            }
                        }
                    }


                    rSql = string.Format(@"SELECT * From {0} WHERE {1} = '{2}'", nameof(JW_SeniorAndroid_Editor), JW_SeniorAndroid_EditorItem._UUID, parentUUID);
                    using (DbCommand rCmd = mIDal.Factory.CreateCommand(aConn))
                    {
                        using (DbDataReader rReader = mIDal.ExecuteReader(rCmd, rSql))
                        {
                            if (rReader != null)
                            {
                                while (rReader.Read())
                                {
                                    JW_SeniorAndroid_EditorWz rWzItem = mIDal.ReaderToWzModel(rReader);
                                }
                            }
                        }
                    }


                });
                
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif
        #endregion


    }
}
