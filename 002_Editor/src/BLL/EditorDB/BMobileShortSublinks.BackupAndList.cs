/*
 * Helpers for MMobileShortSublinks records that snapshot and restore a model's editable fields,
 * and load records from the database for grid display. Every load goes through
 * mobileShortSublinksDal, which builds a DbCommand on a DBHelper connection; each row becomes a
 * new model via ReaderToModel and is finished with SetViewValue. The report filter's IsShowReport
 * flag picks the query. The union query also fills the P- and G-prefixed columns. The full query
 * also takes the filter's StartDate, EndDate and DeviceType and fills the R-prefixed report
 * values. GridSelectIndexCommand yields a command that selects only an index column, and
 * GridLoadData fetches the rows for a list of UUIDs and reorders them to that list's order.
 */
using Editor.DalInterface.EditorDB;
using Editor.BLL.Factory;
using System;
using Editor.Domain.EditorDB;
using System.Collections.Generic;
using Pro.Common;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using System.Data.Common;
using Editor.Domain.Common.Report;
using System.Collections.Concurrent;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinks
    {
        #region 备份信息
        /// <summary>
        /// Copies Tag, Pause, Repeat and the ten Text/Url pairs into their matching Bak properties,
        /// 23 assignments in all, so the model holds a snapshot that RestoreBak can later copy
        /// back; no other property is touched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateBak(MMobileShortSublinks aSource)
        {
            try
            {
                // A null model is silently ignored, so callers need no null check of their own.
                if (aSource != null)
                {
                    aSource.TagBak = aSource.Tag;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    aSource.Text1Bak = aSource.Text1;
                    aSource.Url1Bak = aSource.Url1;
                    aSource.Text2Bak = aSource.Text2;
                    aSource.Url2Bak = aSource.Url2;
                    aSource.Text3Bak = aSource.Text3;
                    aSource.Url3Bak = aSource.Url3;
                    aSource.Text4Bak = aSource.Text4;
                    aSource.Url4Bak = aSource.Url4;
                    aSource.Text5Bak = aSource.Text5;
                    aSource.Url5Bak = aSource.Url5;
                    aSource.Text6Bak = aSource.Text6;
                    aSource.Url6Bak = aSource.Url6;
                    aSource.Text7Bak = aSource.Text7;
                    aSource.Url7Bak = aSource.Url7;
                    aSource.Text8Bak = aSource.Text8;
                    aSource.Url8Bak = aSource.Url8;
                    aSource.Text9Bak = aSource.Text9;
                    aSource.Url9Bak = aSource.Url9;
                    aSource.Text10Bak = aSource.Text10;
                    aSource.Url10Bak = aSource.Url10;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged and never rethrown, so the caller cannot tell whether
                // the snapshot was taken.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Inverse of UpdateBak: writes each Bak property back over its live property for the same
        /// 23 fields, so edits made after UpdateBak are undone; if UpdateBak was never called, the
        /// live values become whatever the Bak properties held.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RestoreBak(MMobileShortSublinks aSource)
        {
            try
            {
                // A null model is a no-op, matching UpdateBak.
                if (aSource != null)
                {
                    aSource.Tag = aSource.TagBak;
                    aSource.Pause = aSource.PauseBak;
                    aSource.Repeat = aSource.RepeatBak;
                    aSource.Text1 = aSource.Text1Bak;
                    aSource.Url1 = aSource.Url1Bak;
                    aSource.Text2 = aSource.Text2Bak;
                    aSource.Url2 = aSource.Url2Bak;
                    aSource.Text3 = aSource.Text3Bak;
                    aSource.Url3 = aSource.Url3Bak;
                    aSource.Text4 = aSource.Text4Bak;
                    aSource.Url4 = aSource.Url4Bak;
                    aSource.Text5 = aSource.Text5Bak;
                    aSource.Url5 = aSource.Url5Bak;
                    aSource.Text6 = aSource.Text6Bak;
                    aSource.Url6 = aSource.Url6Bak;
                    aSource.Text7 = aSource.Text7Bak;
                    aSource.Url7 = aSource.Url7Bak;
                    aSource.Text8 = aSource.Text8Bak;
                    aSource.Url8 = aSource.Url8Bak;
                    aSource.Text9 = aSource.Text9Bak;
                    aSource.Url9 = aSource.Url9Bak;
                    aSource.Text10 = aSource.Text10Bak;
                    aSource.Url10 = aSource.Url10Bak;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region Grid数据加载

#region 通用
/// <summary>
/// Fetches the records for the given UUIDs and returns them as objects in the order of aUUIDs,
/// using the union or full query according to the report filter; rows the database returns for
/// UUIDs outside the list are kept but placed after the listed ones.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs
            , GridReportFilter aRecordReportFilter
            , SqlColumn[] aColumns)
        {
            List<object> items = new List<object>();
            try
            {
                #region 变量定义
                // Returns the empty list before aRecordReportFilter is read, so a null filter is
                // harmless only in this case.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return items;
                }
                #endregion
                // 初始化存放UUID顺序的字典
                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                // Maps each UUID to its position in the request, e.g. [30, 10, 20] gives {30:0,
                // 10:1, 20:2}; if a UUID appears twice, the later position overwrites the earlier
                // one.
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }

                List<MMobileShortSublinks> sources = new List<MMobileShortSublinks>();
                // The same IsShowReport test is used in GridSelectIndexCommand, so the rows loaded
                // here come from the same kind of query that produced the index list.
                if (!aRecordReportFilter.IsShowReport)
                {
                    // Both fetch methods return null on failure, which the null check below turns
                    // into an empty result.
                    sources = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    sources = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }

                // 按照UUIDs的顺序进行数据排序
                if (sources != null && sources.Count > 0)
                {
                    // Restores the requested order, because the fetch methods build their own
                    // conditions with no sort. With the map above, rows returned as 10, 20, 30
                    // compare by positions 1, 2, 0 and end up as 30, 10, 20.
                    sources.Sort(delegate (MMobileShortSublinks x, MMobileShortSublinks y)
                    {
                        // Models in the Empty state are pushed toward the end before any UUID
                        // lookup is done.
                        if (x.CurrentState == EModelCreateState.Empty)
                        {
                            return 1;
                        }
                        if (y.CurrentState == EModelCreateState.Empty)
                        {
                            return -1;
                        }

                        // 检查字典中是否存在对应属性值作为键的条目   
                        bool xExists = dicpost.TryGetValue(x.UUID, out int xDataIndex);
                        // A missing UUID is only logged; the comparison still goes on and uses the
                        // existence flags below.
                        if (!xExists)
                        {
                            LogContext.GetLogger().Print.Error("检查字典中是否存在对应属性值作为键的条目xp 属性不存在字典" + x.ToString() + "；Dic长度：" + dicpost.Count);
                        }
                        // 检查字典中是否存在对应属性值作为键的条目
                        bool yExists = dicpost.TryGetValue(y.UUID, out int yDataIndex);
                        if (!yExists)
                        {
                            LogContext.GetLogger().Print.Error("检查字典中是否存在对应属性值作为键的条目yp 属性不存在字典" + y.ToString() + "；Dic长度：" + dicpost.Count);
                        }

                        // 字典中不存在对应属性值作为键的条目项则排序到最后
                        if (!yExists && !xExists)
                        {
                            return 0;
                        }
                        else if (!xExists)
                        {
                            // A row whose UUID is not in the map sorts after one whose UUID is, so
                            // the requested records come first.
                            return 1;
                        }
                        else if (!yExists)
                        {
                            return -1;
                        }

                        // 返回数据索引顺序
                        return xDataIndex.CompareTo(yDataIndex);
                    });
                    // Each model is added one by one to convert the typed list into the
                    // List<object> the grid expects.
                    foreach (MMobileShortSublinks source in sources)
                    {
                        items.Add(source);
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the list is returned as filled so far, which is empty if the
                // fetch or the sort threw, since items are added only after sorting.
                LogContext.GetLogger().Print.Error(ex);
            }
            return items;
        }

        /// <summary>
        /// Builds, but does not run, a select command that returns only aIndexColumn, filtered by
        /// aWheres and ordered by aSorts, with no grouping. The caller owns the returned command
        /// and must dispose it. Returns null on failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Data.Common.DbCommand GridSelectIndexCommand(DBKey aKey
            , GridReportFilter aRecordReportFilter
            , List<SqlWhere> aWheres, List<SqlSort> aSorts
            , SqlColumn aIndexColumn)
        {
            DbCommand rResult = null;
            try
            {
                DBHelper tDbHelper = new DBHelper(aKey);
                if (!aRecordReportFilter.IsShowReport)
                {
                    // Passing a single-column array limits the select list to the index column;
                    // the null argument is the grouping list.
                    rResult = mobileShortSublinksDal.GetSelectUnionCommand(tDbHelper.Conn, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                else
                {
                    // In report mode the filter's date range and device type are also passed to
                    // the full command builder.
                    rResult = mobileShortSublinksDal.GetSelectFullCommand(tDbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Any exception, including a null filter, yields null, so callers must check
                // before executing.
                rResult = null;
            }
            return rResult;
        }
        #endregion

        #region 策略组+策划
        /// <summary>
        /// 通过条件获取多项ID的记录列表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MMobileShortSublinks> GetList(DBKey aKey, List<SqlWhere> aWheres
            , List<SqlSort> aSorts
            , List<SqlGroup> aGroups
            , params SqlColumn[] aColumns)
        {
            // Runs the plain select built from the conditions, sorts and groups. It returns one
            // model per row, an empty list when nothing matches, and null when anything throws, so
            // null and empty mean different things to the caller.
            try
            {
                List<MMobileShortSublinks> rResult = new List<MMobileShortSublinks>();
                DBHelper tDbHelper = new DBHelper(aKey);
                // The command is disposed when the block ends, after the reader, so the reader is
                // fully consumed inside.
                using (DbCommand lCmd = mobileShortSublinksDal.GetSelectCommand(tDbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = mobileShortSublinksDal.ExecuteReader(lCmd))
                    {
                        // A null reader from ExecuteReader produces an empty list rather than an
                        // exception.
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MMobileShortSublinks temp = new MMobileShortSublinks();
                                // Only the columns in aColumns are mapped, so other properties
                                // keep their defaults on the new model.
                                ReaderToModel(reader, temp, aColumns);
                                // Called after mapping so the view values are computed from the
                                // loaded data.
                                temp.SetViewValue();
                                rResult.Add(temp);
                            }
                        }
                    }
                }
                return rResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 通过条件获取多项ID的记录列表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MMobileShortSublinks> GetList(DBKey aKey, List<long> aUUIDs
            , params SqlColumn[] aColumns)
        {
            // Turns a UUID list into a single UUID condition and delegates to the conditional
            // GetList with no sort or grouping, so rows come back in database order.
            try
            {
                #region 变量定义
                // An empty or null list returns an empty list without touching the database.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MMobileShortSublinks>();
                }

                List<SqlWhere> tWheres = new List<SqlWhere>();
                // One UUID uses an equality condition; two or more use the DAL's containment
                // condition on the same UUID column.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere lWhere = mobileShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, nameof(MMobileShortSublinks.UUID), aUUIDs[0]);
                    tWheres.Add(lWhere);
                }
                else
                {
                    SqlWhere lWhere = mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, nameof(MMobileShortSublinks.UUID), aUUIDs);
                    tWheres.Add(lWhere);
                }
                #endregion
                // Null from the callee, meaning failure, passes straight through to the caller.
                return GetList(aKey, tWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 通过条件获取多项ID的记录列表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MMobileShortSublinks> GetListUnion(DBKey aKey, List<SqlWhere> aWheres
            , List<SqlSort> aSorts
            , List<SqlGroup> aGroups
            , params SqlColumn[] aColumns)
        {
            // Same loop as GetList, but on the union command. After ReaderToModel it also reads
            // the PName, PPause, GName, GPause, PPlanOnlineStatus and GGroupOnlineStatus columns
            // by name. DBNull leaves the model's existing value in place.
            try
            {
                List<MMobileShortSublinks> rResult = new List<MMobileShortSublinks>();
                DBHelper tDbHelper = new DBHelper(aKey);
                using (DbCommand lCmd = mobileShortSublinksDal.GetSelectUnionCommand(tDbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = mobileShortSublinksDal.ExecuteReader(lCmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MMobileShortSublinks temp = new MMobileShortSublinks();
                                ReaderToModel(reader, temp, aColumns);
                                Object tValue = null;
                                // These columns are read by name regardless of aColumns, so the
                                // union query must always return them; a missing column makes the
                                // indexer throw, and the method then returns null.
                                tValue = reader[nameof(MMobileShortSublinks.PName)];
                                //策划
                                if (tValue != DBNull.Value)
                                {
                                    temp.PName = tValue.ToString();
                                }
                                tValue = reader[nameof(MMobileShortSublinks.PPause)];
                                //策划
                                if (tValue != DBNull.Value)
                                {
                                    // Pause and online-status values are converted to short before
                                    // the enum cast, so the stored value must fit a short.
                                    temp.PPause = (Domain.CommEnum.EPause)MyConvert.ToShort(tValue);
                                }
                                tValue = reader[nameof(MMobileShortSublinks.GName)];
                                //策略组
                                if (tValue != DBNull.Value)
                                {
                                    temp.GName = tValue.ToString();
                                }
                                tValue = reader[nameof(MMobileShortSublinks.GPause)];
                                //策略组
                                if (tValue != DBNull.Value)
                                {
                                    temp.GPause = (Domain.CommEnum.EPause)MyConvert.ToShort(tValue);
                                }
                                tValue = reader[nameof(MMobileShortSublinks.PPlanOnlineStatus)];
                                //策划
                                if (tValue != DBNull.Value)
                                {
                                    temp.PPlanOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(tValue);
                                }
                                tValue = reader[nameof(MMobileShortSublinks.GGroupOnlineStatus)];
                                //策略组
                                if (tValue != DBNull.Value)
                                {
                                    temp.GGroupOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(tValue);
                                }
                                temp.SetViewValue();
                                rResult.Add(temp);
                            }
                        }
                    }
                }
                return rResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 通过条件获取多项ID的记录列表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MMobileShortSublinks> GetListUnion(DBKey aKey, List<long> aUUIDs
            , params SqlColumn[] aColumns)
        {
            // Builds a single UUID condition as in GetList(aKey, aUUIDs) and delegates to the
            // conditional GetListUnion; empty input returns an empty list without a query.
            try
            {
                #region 变量定义
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MMobileShortSublinks>();
                }

                List<SqlWhere> tWheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere lWhere = mobileShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, nameof(MMobileShortSublinks.UUID), aUUIDs[0]);
                    tWheres.Add(lWhere);
                }
                else
                {
                    SqlWhere lWhere = mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, nameof(MMobileShortSublinks.UUID), aUUIDs);
                    tWheres.Add(lWhere);
                }
                #endregion
                // No sort is passed, so GridLoadData reorders the result itself.
                return GetListUnion(aKey, tWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// 通过条件获取多项ID的记录列表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MMobileShortSublinks> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter
            , List<SqlSort> aSorts
            , List<SqlGroup> aGroups
            , params SqlColumn[] aColumns)
        {
            // Like GetListUnion, but on the full command, which also receives the filter's start
            // date, end date and device type. Besides the P and G columns it fills RCtr,
            // RImpression, RClick, RCpc and RCost from the columns named in DReportAlias. A null
            // filter throws here and yields null.
            try
            {
                List<MMobileShortSublinks> rResult = new List<MMobileShortSublinks>();
                DBHelper tDbHelper = new DBHelper(aKey);
                // The filter's dates and device type go only to the command builder; they are not
                // applied to the model.
                using (DbCommand lCmd = mobileShortSublinksDal.GetSelectFullCommand(tDbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = mobileShortSublinksDal.ExecuteReader(lCmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MMobileShortSublinks temp = new MMobileShortSublinks();
                                ReaderToModel(reader, temp, aColumns);
                                Object tValue = null;
                                tValue = reader[nameof(MMobileShortSublinks.PName)];
                                //策划
                                if (tValue != DBNull.Value)
                                {
                                    temp.PName = tValue.ToString();
                                }
                                tValue = reader[nameof(MMobileShortSublinks.PPause)];
                                //策划
                                if (tValue != DBNull.Value)
                                {
                                    temp.PPause = (Domain.CommEnum.EPause)MyConvert.ToShort(tValue);
                                }
                                tValue = reader[nameof(MMobileShortSublinks.GName)];
                                //策略组
                                if (tValue != DBNull.Value)
                                {
                                    temp.GName = tValue.ToString();
                                }
                                tValue = reader[nameof(MMobileShortSublinks.GPause)];
                                //策略组
                                if (tValue != DBNull.Value)
                                {
                                    temp.GPause = (Domain.CommEnum.EPause)MyConvert.ToShort(tValue);
                                }
                                tValue = reader[nameof(MMobileShortSublinks.PPlanOnlineStatus)];
                                //策划
                                if (tValue != DBNull.Value)
                                {
                                    temp.PPlanOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(tValue);
                                }
                                tValue = reader[nameof(MMobileShortSublinks.GGroupOnlineStatus)];
                                //策略组
                                if (tValue != DBNull.Value)
                                {
                                    temp.GGroupOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(tValue);
                                }
                                // Report columns are looked up through the DReportAlias names
                                // rather than model property names, so they must match the aliases
                                // the full command uses.
                                tValue = reader[EditorDB.DReportAlias.RCtr];
                                if (tValue != DBNull.Value)
                                {
                                    temp.RCtr = MyConvert.ToDouble(tValue);
                                }
                                tValue = reader[EditorDB.DReportAlias.RImpression];
                                if (tValue != DBNull.Value)
                                {
                                    // Impressions and clicks are unboxed directly as long, so the
                                    // column must arrive as a 64-bit integer; any other type
                                    // throws InvalidCastException and the whole call returns null.
                                    temp.RImpression = (long)tValue;
                                }
                                tValue = reader[EditorDB.DReportAlias.RClick];
                                if (tValue != DBNull.Value)
                                {
                                    temp.RClick = (long)tValue;
                                }
                                tValue = reader[EditorDB.DReportAlias.RCpc];
                                if (tValue != DBNull.Value)
                                {
                                    temp.RCpc = MyConvert.ToDouble(tValue);
                                }
                                tValue = reader[EditorDB.DReportAlias.RCost];
                                if (tValue != DBNull.Value)
                                {
                                    temp.RCost = MyConvert.ToDouble(tValue);
                                }
                                temp.SetViewValue();
                                rResult.Add(temp);
                            }
                        }
                    }
                }
                return rResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 通过条件获取多项ID的记录列表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MMobileShortSublinks> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter
            , params SqlColumn[] aColumns)
        {
            // Builds the UUID condition as the other list overloads do and delegates to the
            // conditional GetListFull with the same report filter; empty input returns an empty
            // list without a query.
            try
            {
                #region 变量定义
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MMobileShortSublinks>();
                }

                List<SqlWhere> tWheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere lWhere = mobileShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, nameof(MMobileShortSublinks.UUID), aUUIDs[0]);
                    tWheres.Add(lWhere);
                }
                else
                {
                    SqlWhere lWhere = mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, nameof(MMobileShortSublinks.UUID), aUUIDs);
                    tWheres.Add(lWhere);
                }
                #endregion
                // Sorts and groups are null here, so row order depends on the database.
                return GetListFull(aKey, tWheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 通过条件获取多项ID的记录列表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres
            , List<SqlSort> aSorts
            , List<SqlGroup> aGroups
            , IDbDataReaderCallBack aCallback
            , params SqlColumn[] aColumns)
        {
            // Builds the plain select command and passes it to the GetDataReader overload that
            // takes a command and a callback. The command is disposed as soon as that call
            // returns, so the callback must finish its work inside it. Exceptions are logged, and
            // the caller gets no result or status.
            try
            {
                DBHelper tDbHelper = new DBHelper(aKey);
                using (DbCommand lCmd = mobileShortSublinksDal.GetSelectCommand(tDbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(lCmd, aCallback);
                }


            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }


        #endregion

        #endregion

    }
}
