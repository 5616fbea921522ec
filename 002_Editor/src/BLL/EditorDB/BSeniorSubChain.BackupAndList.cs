/*
 * Copies an MSeniorSubChain's editable fields into their Bak counterparts and back, and reads
 * lists of these records from the database for plain, union and report views. The UUID-list
 * overloads turn the IDs into one equality or contains condition and pass it to the
 * condition-based overloads. Those build a command through mData, read it, fill a new model per
 * row with ReaderToModel and then call SetViewValue. GridLoadData picks the union or report read
 * from the filter's IsShowReport and puts the rows back into the order of the requested IDs, and
 * GridSelectIndexCommand builds the matching command that selects only one index column. Every
 * method catches and logs its exceptions; the list readers other than GridLoadData return an empty
 * list for empty input but null on failure, so callers must handle both.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.BLL.Factory;
using Editor.Domain.EditorDB;
using System.Collections.Concurrent;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using System.Threading;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorSubChain
    {
        #region 函数_上一次数据

        /// <summary>
        /// 将当前数据保存为上一次数据。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MSeniorSubChain aSource)
        {
            // Takes a snapshot of the current values so that RestoreBak can later undo edits;
            // RestoreBak only brings back what the last call here stored.
            try
            {
                // A null source is a no-op rather than an error, so callers need not check it.
                if (aSource != null)
                {
                    aSource.TagBak = aSource.Tag;
                    aSource.TitleBak = aSource.Title;
                    aSource.DescTextBak = aSource.DescText;
                    aSource.ShowUrlBak = aSource.ShowUrl;
                    aSource.TargetUrlBak = aSource.TargetUrl;
                    aSource.H11Bak = aSource.H11;
                    aSource.Text1Bak = aSource.Text1;
                    aSource.Target1Bak = aSource.Target1;
                    aSource.H21Bak = aSource.H21;
                    aSource.Text2Bak = aSource.Text2;
                    aSource.Target2Bak = aSource.Target2;
                    aSource.H31Bak = aSource.H31;
                    aSource.Text3Bak = aSource.Text3;
                    aSource.Target3Bak = aSource.Target3;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    // The three library relation values are assigned directly, so the Bak property
                    // receives the same value the current property holds at this moment.
                    aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                    aSource.AppLibRelationsBak = aSource.AppLibRelations;
                    aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 将当前数据恢复为上一次数据。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MSeniorSubChain aSource)
        {
            // Reverses UpdateBak field by field; if UpdateBak never ran on this instance, the
            // current values are overwritten with whatever the Bak properties held from
            // construction or loading.
            try
            {
                // A null source is ignored, as in UpdateBak.
                if (aSource != null)
                {
                    // The field set matches UpdateBak one to one, so a property added to one
                    // method must be added to the other or it will not survive a backup and
                    // restore.
                    aSource.Tag = aSource.TagBak;
                    aSource.Title = aSource.TitleBak;
                    aSource.DescText = aSource.DescTextBak;
                    aSource.ShowUrl = aSource.ShowUrlBak;
                    aSource.TargetUrl = aSource.TargetUrlBak;
                    aSource.H11 = aSource.H11Bak;
                    aSource.Text1 = aSource.Text1Bak;
                    aSource.Target1 = aSource.Target1Bak;
                    aSource.H21 = aSource.H21Bak;
                    aSource.Text2 = aSource.Text2Bak;
                    aSource.Target2 = aSource.Target2Bak;
                    aSource.H31 = aSource.H31Bak;
                    aSource.Text3 = aSource.Text3Bak;
                    aSource.Target3 = aSource.Target3Bak;
                    aSource.Pause = aSource.PauseBak;
                    aSource.Repeat = aSource.RepeatBak;
                    aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
                    aSource.AppLibRelations = aSource.AppLibRelationsBak;
                    aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region Grid

        /// <summary>
        /// Grid专用
        /// 类型转换
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // Unlike the other list readers this one never returns null: empty input, a null read
            // result or a caught exception all yield an empty list.
            var list = new List<object>();
            try
            {
                // Nothing to load, so no query is made.
                if (aUUIDs == null || aUUIDs.Count == 0)
                    return list;

                // Maps each requested UUID to its position so the database rows, which can come
                // back in any order, can be put back into the caller's order. For a duplicated
                // UUID the later position wins.
                var dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    // Example: aUUIDs [30, 10, 20] gives 30→0, 10→1, 20→2.
                    dicpost[aUUIDs[i]] = i;
                }

                var MObjs = new List<MSeniorSubChain>();
                // Report mode also reads the summed report columns for the filter's date range;
                // otherwise only the union (plan and group) columns are read.
                if (!aRecordReportFilter.IsShowReport)
                {
                    MObjs = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    MObjs = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }
                if (MObjs != null && MObjs.Count > 0)
                {
                    // Sorting by the stored positions restores the request order: rows read as 10,
                    // 20, 30 get keys 1, 2, 0 and end up as 30, 10, 20. UUIDs with no matching row
                    // are simply absent from the result.
                    MObjs.Sort((x, y) =>
                    {
                        var nxResult = dicpost.TryGetValue(x.UUID, out var nxInt);
                        var nyResult = dicpost.TryGetValue(y.UUID, out var nyInt);
                        for (; !nxResult || !nyResult;)
                        {
                            Thread.Sleep(30);
                            nxResult = dicpost.TryGetValue(x.UUID, out nxInt);
                            nyResult = dicpost.TryGetValue(y.UUID, out nyInt);
                        }
                        return nxInt.CompareTo(nyInt);
                    });
                    // Copied into a List<object> because the grid takes untyped rows.
                    foreach (var item in MObjs)
                    {
                        list.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            // Returned even after a caught exception, so callers see an empty or partial list,
            // never null.
            return list;
        }

        /// <summary>
        /// Grid专用
        /// 读取SqlCommand
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            // Builds the command without running it; the caller executes it and owns its disposal.
            // Only aIndexColumn is selected, so the result is a list of index values that can
            // later be fed to GridLoadData.
            try
            {
                var helper = new DBHelper(aKey);
                DbCommand command = null;
                if (!aRecordReportFilter.IsShowReport)
                {
                    // Union form: no grouping, same wheres and sorts the grid uses.
                    command = mData.GetSelectUnionCommand(helper.Conn, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                else
                {
                    // Report form: the filter's start and end dates bound the report window,
                    // keeping the index order consistent with what GridLoadData later loads in
                    // report mode.
                    command = mData.GetSelectFullCommand(helper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                return command;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Null tells the caller that no command could be built; the error is already
                // logged.
                return null;
            }
        }

        #endregion

        #region 基本接口

        /// <summary>
        /// 创建Command
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorSubChain> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // The base reader for plain records: one new model per row, filled only from the
            // requested columns.
            try
            {
                var list = new List<MSeniorSubChain>();
                var helper = new DBHelper(aKey);
                // The using blocks dispose the reader and the command even when mapping a row
                // throws.
                using (DbCommand command = mData.GetSelectCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (var reader = mData.ExecuteReader(command))
                    {
                        // A null reader is treated as no rows, giving an empty list rather than
                        // null.
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorSubChain c1 = new MSeniorSubChain();
                                // ReaderToModel is given aColumns so it maps only the selected
                                // columns; unselected properties keep their constructor values.
                                ReaderToModel(reader, c1, aColumns);
                                // Derived display values are computed after all columns are set,
                                // since they may depend on several of them.
                                c1.SetViewValue();
                                list.Add(c1);
                            }
                        }
                    }
                }
                // An empty list means the query ran and matched nothing.
                return list;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Null here means the read failed; callers should not treat it as no rows.
                return null;
            }
        }

        /// <summary>
        /// 从数据库读取相关数据
        /// 主键为索引并且纯等于查询条件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorSubChain> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            // Converts a list of primary keys into one condition and reuses the condition-based
            // GetList.
            try
            {
                // Empty input returns an empty list without touching the database.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorSubChain>();
                }

                var wheres = new List<SqlWhere>();
                // A single ID uses a plain equality; two or more use a contains condition over the
                // whole list, e.g. [5] becomes UUID = 5 while [5, 7] becomes UUID in (5, 7).
                if (aUUIDs.Count == 1)
                {
                    SqlWhere there1 = mData.GetWhereEqual(ESqlConnectionSign.And, nameof(MSeniorSubChain.UUID), aUUIDs[0]);
                    wheres.Add(there1);
                }
                else
                {
                    SqlWhere there2 = mData.GetWhereContain(ESqlConnectionSign.And, nameof(MSeniorSubChain.UUID), aUUIDs);
                    wheres.Add(there2);
                }

                // No sorts or groups, so row order is whatever the database returns.
                return GetList(aKey, wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 从数据库读取相关数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorSubChain GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            // Looks up one record by primary key through the condition-based GetList.
            try
            {
                // Zero is not treated as a real ID: it returns null without a query.
                if (aID == 0)
                {
                    return null;
                }
                var wheres = new List<SqlWhere>();
                SqlWhere there1 = mData.GetWhereEqual(ESqlConnectionSign.And, nameof(MSeniorSubChain.UUID), aID);
                wheres.Add(there1);
                // Only the first row is used; with an equality on the key at most one is expected.
                var list = GetList(aKey, wheres, null, null, aColumns);
                if (list != null && list.Count > 0)
                {
                    // Null is returned both when the ID is not found and when the read fails, so
                    // the two cases cannot be told apart here.
                    return list[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("GetModelByID 没能查找到相关ID数据。", ex);
                return null;
            }
        }

        /// <summary>
        /// 读取流量分组数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorSubChain> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Reads records joined with their parent plan and group, adding the plan and group
            // names, pause states and online statuses to each model.
            try
            {
                var list = new List<MSeniorSubChain>();
                var helper = new DBHelper(aKey);
                // GetSelectUnionCommand must yield the PName, PPause, GName, GPause,
                // PPlanOnlineStatus and GGroupOnlineStatus columns, since they are read by name
                // below whatever aColumns holds.
                using (DbCommand command = mData.GetSelectUnionCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (var reader = mData.ExecuteReader(command))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorSubChain c1 = new MSeniorSubChain();
                                ReaderToModel(reader, c1, aColumns);
                                object obj = null;
                                // Looking up a column the command does not return raises an
                                // exception, which the catch turns into a null result for the
                                // whole list.
                                obj = reader["PName"];
                                // A database null leaves the property at its constructor value
                                // instead of setting it.
                                if (obj != System.DBNull.Value)
                                {
                                    c1.PName = obj.ToString();
                                }
                                obj = reader["PPause"];
                                if (obj != System.DBNull.Value)
                                {
                                    // The stored value is converted to short and then cast to the
                                    // enum, so any short converts, even one that matches no named
                                    // EPause member.
                                    c1.PPause = (EPause)Pro.Common.MyConvert.ToShort(obj);
                                }
                                obj = reader["GName"];
                                if (obj != System.DBNull.Value)
                                {
                                    c1.GName = obj.ToString();
                                }
                                obj = reader["GPause"];
                                if (obj != System.DBNull.Value)
                                {
                                    c1.GPause = (EPause)Pro.Common.MyConvert.ToShort(obj);
                                }
                                obj = reader["PPlanOnlineStatus"];
                                if (obj != System.DBNull.Value)
                                {
                                    c1.PPlanOnlineStatus = (EOnlineStatus)Pro.Common.MyConvert.ToShort(obj);
                                }
                                obj = reader["GGroupOnlineStatus"];
                                if (obj != System.DBNull.Value)
                                {
                                    c1.GGroupOnlineStatus = (EOnlineStatus)Pro.Common.MyConvert.ToShort(obj);
                                }
                                // Called after the joined columns are set, so display values can
                                // use the plan and group data too.
                                c1.SetViewValue();
                                list.Add(c1);
                            }
                        }
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Failure gives null, unlike the empty list for empty input in the UUID overload.
                return null;
            }
        }

        /// <summary>
        /// 从数据库读取相关数据
        /// 主键为索引并且纯等于查询条件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorSubChain> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            // Same key-to-condition conversion as the plain GetList overload, but routed to the
            // union read.
            try
            {
                // Empty input short-circuits to an empty list.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorSubChain>();
                }
                var wheres = new List<SqlWhere>();
                // One ID gives an equality, several give a contains condition.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere there1 = mData.GetWhereEqual(ESqlConnectionSign.And, nameof(MSeniorSubChain.UUID), aUUIDs[0]);
                    wheres.Add(there1);
                }
                else
                {
                    SqlWhere there2 = mData.GetWhereContain(ESqlConnectionSign.And, nameof(MSeniorSubChain.UUID), aUUIDs);
                    wheres.Add(there2);
                }

                // No sorts or groups, so the caller should not rely on row order; GridLoadData
                // reorders rows itself.
                return GetListUnion(aKey, wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 读取数据分页数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorSubChain> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Report read: the union columns plus summed report values, limited to the filter's
            // date range.
            try
            {
                var list = new List<MSeniorSubChain>();
                var helper = new DBHelper(aKey);
                // aRecordReportFilter must not be null; its StartDate and EndDate set the range
                // the report sums cover.
                using (DbCommand command = mData.GetSelectFullCommand(helper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (var reader = mData.ExecuteReader(command))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorSubChain c1 = new MSeniorSubChain();
                                ReaderToModel(reader, c1, aColumns);
                                object obj = null;
                                // The joined plan and group columns are read the same way as in
                                // GetListUnion.
                                obj = reader["PName"];
                                if (obj != System.DBNull.Value)
                                {
                                    c1.PName = obj.ToString();
                                }
                                obj = reader["PPause"];
                                if (obj != System.DBNull.Value)
                                {
                                    c1.PPause = (EPause)Pro.Common.MyConvert.ToShort(obj);
                                }
                                obj = reader["GName"];
                                if (obj != System.DBNull.Value)
                                {
                                    c1.GName = obj.ToString();
                                }
                                obj = reader["GPause"];
                                if (obj != System.DBNull.Value)
                                {
                                    c1.GPause = (EPause)Pro.Common.MyConvert.ToShort(obj);
                                }
                                obj = reader["PPlanOnlineStatus"];
                                if (obj != System.DBNull.Value)
                                {
                                    c1.PPlanOnlineStatus = (EOnlineStatus)Pro.Common.MyConvert.ToShort(obj);
                                }
                                obj = reader["GGroupOnlineStatus"];
                                if (obj != System.DBNull.Value)
                                {
                                    c1.GGroupOnlineStatus = (EOnlineStatus)Pro.Common.MyConvert.ToShort(obj);
                                }
                                // The report sums come back under the properties' own names
                                // (RCtr, RImpression, RClick, RCpc, RCost).
                                obj = reader["RCtr"];
                                if (obj != System.DBNull.Value)
                                {
                                    c1.RCtr = Pro.Common.MyConvert.ToDouble(obj);
                                }
                                obj = reader["RImpression"];
                                if (obj != System.DBNull.Value)
                                {
                                    // This is an unboxing cast, so the value must come back boxed
                                    // as a long; any other type throws and the catch returns null
                                    // for the whole list.
                                    c1.RImpression = (long)obj;
                                }
                                obj = reader["RClick"];
                                if (obj != System.DBNull.Value)
                                {
                                    c1.RClick = (long)obj;
                                }
                                obj = reader["RCpc"];
                                if (obj != System.DBNull.Value)
                                {
                                    c1.RCpc = Pro.Common.MyConvert.ToDouble(obj);
                                }
                                obj = reader["RCost"];
                                if (obj != System.DBNull.Value)
                                {
                                    c1.RCost = Pro.Common.MyConvert.ToDouble(obj);
                                }

                                // Display values are computed only after the report sums are set.
                                c1.SetViewValue();
                                list.Add(c1);
                            }
                        }
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Failure gives null; an empty date range with no rows gives an empty list
                // instead.
                return null;
            }
        }

        /// <summary>
        /// 从数据库读取相关数据
        /// 主键为索引并且纯等于查询条件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorSubChain> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            // Same key-to-condition conversion as the other UUID overloads, passing the report
            // filter on to the condition-based GetListFull.
            try
            {
                // Empty input returns an empty list without a query.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorSubChain>();
                }
                var wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere there1 = mData.GetWhereEqual(ESqlConnectionSign.And, nameof(MSeniorSubChain.UUID), aUUIDs[0]);
                    wheres.Add(there1);
                }
                else
                {
                    SqlWhere there2 = mData.GetWhereContain(ESqlConnectionSign.And, nameof(MSeniorSubChain.UUID), aUUIDs);
                    wheres.Add(there2);
                }

                // No sorts or groups; order is restored by the caller when needed.
                return GetListFull(aKey, wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 读取IDataReader执行回调函数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            // Streams rows to a callback instead of building models, so the caller decides how
            // each row is handled.
            try
            {
                var helper = new DBHelper(aKey);
                using (DbCommand command = mData.GetSelectCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    // The using disposes the command once the inner overload returns, so the
                    // callback must finish with the reader within that call.
                    GetDataReader(command, aCallback);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the caller gets no signal that the callback was not run
                // or stopped early.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
    }
}
